// --------------------------------------------------------------------------------------------------------------------
// <summary>
//   Log level for Photon LoadBalancing client library
// </summary>
// --------------------------------------------------------------------------------------------------------------------

/// <summary>
/// Log level for Photon client libraries.
/// </summary> 
/// <remarks>
/// Logging mostly affects the Debug level of the logging. 
/// Info and higher levels are less likely to be changed by logging setup.
/// </remarks>
/// 
public enum PhotonLogLevel
{
    /// <summary>
    /// Only show errors.
    /// </summary>
    ErrorsOnly,

    /// <summary>
    /// Only show errors and informational messages. 
    /// </summary>
    Informational,

    /// <summary>
    /// Show all messages.
    /// </summary>
    Full
}

// ----------------------------------------------------------------------------
// <summary>
// Simple states the application / client can be in.
// </summary>
// ----------------------------------------------------------------------------

/// <summary>
/// High level connection state of the client. Review the individual values to find out which are final.
/// Categories are: Disconnected, Connecting, Connected, Disconnecting, InitializingApplication.
/// </summary>
public enum ConnectionState
{
    /// <summary>
    /// The connection to the server is not available, a connect call is necessary and the PUN client is neither connecting nor connected.
    /// </summary>
    Disconnected,

    /// <summary>
    /// Transition from disconnected to a connected state. This state includes several steps that might fail, so it can end up "Disconnected" if so.
    /// </summary>
    Connecting,

    /// <summary>
    /// The client is connected. Actual usage depends on which server it connected to.
    /// </summary>
    Connected,

    /// <summary>
    /// Transition to Disconnected state. Usually a process that's quick but can fail, too.
    /// </summary>
    Disconnecting,

    /// <summary>Internal use only.</summary>
    InitializingApplication,
}

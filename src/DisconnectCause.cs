// --------------------------------------------------------------------------------------------------------------------
// <summary>
//   Reasons for a disconnect. Most of these are client-side states, i.e.
//   when the client lost the connection or concluded that no stable connection is available, etc.
//   Some of the causes are triggered by the server.
// </summary>
// --------------------------------------------------------------------------------------------------------------------


/// <summary>
/// Reasons for a disconnect. Most of these are client-side states, i.e.
/// when the client lost the connection or concluded that no stable connection is available, etc.
/// Some of the causes are triggered by the server.
/// </summary>
public enum DisconnectCause
{
    /// <summary>An exception happened, when this client tried to connect.</summary>
    ExceptionOnConnect = 1023,

    /// <summary>A SecurityException happened, when this client tried to connect.</summary>
    SecurityExceptionOnConnect = 1022,

    /// <summary>Once connected, this client failed to send for some reason (no connection?).</summary>
    [System.Obsolete("Replaced by clearer: DisconnectByClientTimeout")]
    TimeoutDisconnect = 1040,

    /// <summary>Once connected, this client failed to send for some reason (no connection?).</summary>
    DisconnectByClientTimeout = 1040,

    /// <summary>We lost the connection to the server and the receive routine failed.</summary>
    InternalReceiveException = 1039,

    /// <summary>The server disconnected this client.</summary>
    [System.Obsolete("Replaced by clearer: DisconnectByServerTimeout")]
    DisconnectByServer = 1041,

    /// <summary>The server disconnected this client.</summary>
    DisconnectByServerTimeout = 1041,

    /// <summary>The server disconnected this client.</summary>
    DisconnectByServerLogic = 1043,

    /// <summary>The server disconnected this client, because the user limit (per app) is reached.</summary>
    DisconnectByServerUserLimit = 1042,

    /// <summary>
    /// Values are not in numeric order. 1040 and 1041 each belong to two names, so a switch can
    /// list only one name per value, and ToString on those values may give either name.
    /// </summary>
    Exception = 1026,

    /// <summary>
    /// Authorization on the photon cloud failed because the app's subscription does not allow to use a particular region's server.
    /// </summary>
    InvalidRegion = 0x7FFC,

    /// <summary>
    /// Authorization on the photon cloud failed because the concurrent users (CCU) limit of the app's subscription is reached.
    /// </summary>
    MaxCcuReached = 0x7FFD
}

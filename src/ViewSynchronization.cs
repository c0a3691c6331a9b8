// --------------------------------------------------------------------------------------------------------------------
// <summary>
//   Options of synchronization that impact quality and amount of messages sent when Observing a PhotonView</summary>
// --------------------------------------------------------------------------------------------------------------------

/// <summary>
/// Options of synchronization that impact quality and amount of messages sent when Observing a PhotonView.
/// </summary>
public enum ViewSynchronization
{
    /// <summary>
    /// Off is 0 and so the default value. Members are numbered by position, so adding one mid-list
    /// renumbers those after it.
    /// </summary>
    Off,

    ReliableDeltaCompressed,

    Unreliable,

    UnreliableOnChange
}

// ----------------------------------------------------------------------------
// <summary>
// Actual PUN client network states (low level).
// </summary>
// ----------------------------------------------------------------------------

/// <summary>
/// Actual (low level) high-level connection and game states. This includes the "normal" transitions for
/// establishing a connection between client and server.
/// 
/// It also contains error states, which are set when connections (to master or game server) fails.
/// 
/// In the Photon client, multiple high-level states can be active at any time.
/// There are 2 main trees of states: connection based, room based.
/// The client can't be connected to a master and a game server at the same time, for example.
/// </summary>
public enum PeerState
{
    /// <summary>
    /// (0) Peer is created but not used yet.
    /// </summary>
    Uninitialized,

    /// <summary>
    /// (1) Peer has been created. Low level networking is being initialized. No connection established yet.
    /// </summary>
    PeerCreated,

    /// <summary>
    /// (2) Client connecting to designated server (mainly the Photon Master Server).
    /// </summary>
    Connecting,

    /// <summary>
    /// (3) The connection is established, authentication is done. Low level code is setting up communication.
    /// </summary>
    Connected,

    /// <summary>
    /// (4) connected but waiting for a response from the server.
    /// </summary>
    Queued,

    /// <summary>
    /// (5) Client connected to the Photon Master Server. Communication with the server possible.
    /// </summary>
    Authenticated,

    /// <summary>
    /// (6) The client entered a lobby and does now get room listings updates.
    /// </summary>
    JoinedLobby,

    /// <summary>
    /// (7) Disconnecting from the Photon Master Server. Could be this application decision or other events.
    /// </summary>
    DisconnectingFromMasterserver,

    /// <summary>
    /// (8) Client connecting to a Photon Game Server. Areas: Lobby, GameRoom. Could be initial or after a redirect from a Master Server.
    /// </summary>
    ConnectingToGameserver,

    /// <summary>
    /// (9) The client reached a Photon Game Server. Areas: Lobby, GameRoom. Not all operations are allowed. Wait for connected state.
    /// </summary>
    ConnectedToGameserver,

    /// <summary>
    /// (10) Client is entering a room. Once entered, the state becomes Joined.
    /// </summary>
    Joining,

    /// <summary>
    /// (11) Client entered a room. It will now get in-room updates and may send in-room events.
    /// </summary>
    Joined,

    /// <summary>
    /// (12) Client is leaving a room. Once left, the state becomes ConnectedToGameserver.
    /// This state is not necessary and might be skipped in case of leaving via disconnect.
    /// </summary>
    Leaving,

    /// <summary>
    /// (13) Disconnecting from the Photon Game Server. Could be overall disconnect or only for this game room.
    /// The client will either reconnect or return to the Master Server.
    /// </summary>
    DisconnectingFromGameserver,

    /// <summary>
    /// (14) Client connecting (back) to Photon Master Server. Happens after applications call Connect(), even if they might still be connected to a game server.
    /// 
    /// </summary>
    ConnectingToMasterserver,

    /// <summary>
    /// (15) client is on a game server connection and did trigger a disconnect (so now disconnecting from game server without connecting to GS)
    /// </summary>
    ConnectedComingFromGameserver,

    /// <summary>
    /// (16) obsolete name - replace with DisconnectingFromGameserver
    /// </summary>
    QueuedComingFromGameserver,

    /// <summary>
    /// (17) This client disconnects (due to a timeout, by error or intentionally.
    /// </summary>
    Disconnecting,

    /// <summary>
    /// (18) The client disconnected completely. This is the local state when DisconnectReason notifications are sent or a loadbalancing peer reaches steady state.
    /// </summary>
    Disconnected,

    /// <summary>
    /// (19) The client is connected to the Photon Master Server.
    /// </summary>
    ConnectedToMaster
}

// --------------------------------------------------------------------------------------------------------------------
// <summary>
//   This enum controls which clients get a RPC. It's available in all Photon multiplayer enabled frameworks.
// </summary>
// --------------------------------------------------------------------------------------------------------------------

/// <summary>
/// This enum controls which clients get a RPC. It's available in all Photon multiplayer enabled frameworks.
/// </summary>
/// <remarks>Besides targeting all players in a room, the MasterClient can also send RPCs to all "OthersBuffered".</remarks>
public enum PhotonTargets
{
    /// <summary>Sends the RPC to everyone else and executes it immediately on this client. Player who join later will not execute this RPC.</summary>
    All,

    /// <summary>Sends the RPC to everyone else. This client does not execute the RPC. Player who join later will not execute this RPC.</summary>
    Others,

    /// <summary>Sends the RPC to MasterClient only. Careful: The MasterClient might disconnect before it executes the RPC and that might cause dropped RPCs.</summary>
    MasterClient,

    /// <summary>Sends the RPC to everyone (including this client) through the server and buffers it for players joining later. Local execution by the server-update. Use PhotonNetwork.RemoveRPCs to remove buffered RPC calls.</summary>
    AllBuffered,

    /// <summary>Sends the RPC to everyone (excepting this client) through the server and buffers it for players joining later. Local execution by the server-update, not the calling client. Use PhotonNetwork.RemoveRPCs to remove buffered RPC calls.</summary>
    OthersBuffered,
}

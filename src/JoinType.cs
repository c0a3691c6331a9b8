// --------------------------------------------------------------------------------------------------------------------
// <summary>
//   The operation modes for room joining/creation on the server.
// </summary>
// --------------------------------------------------------------------------------------------------------------------


/// <summary>
/// Used internally to define if this client wants to create a room,
/// join any available one (via matchmaking) or join a specific room.
/// </summary>
/// <remarks>Used internally to know how to react on room-not-found or room-full errors.</remarks>
internal enum JoinType : int
{
    /// <summary>A room will be created if none matching the join parameters exist.</summary>
    CreateGame = 0,

    /// <summary>Join a room, it will be lost if this room doesn't exist.</summary>
    JoinGame = 1,

    /// <summary>Join a random room.</summary>
    JoinRandomGame = 2,

    /// <summary>Either rejoin a room or create it, based on room name and member actorNumber.</summary>
    JoinOrCreateOnDemand = 3,
}

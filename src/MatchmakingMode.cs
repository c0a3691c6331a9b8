/*
 * Three matchmaking modes stored as a byte, numbered 0 to 2.
 */
using UnityEngine;


public enum MatchmakingMode: byte
{
    FillRoom,
    SerialMatching,
    RandomMatching
}

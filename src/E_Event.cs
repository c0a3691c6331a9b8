/// <summary>
/// Eleven event identifiers, numbered 0 through 10 in declaration order.
/// </summary>
internal enum E_Event
{
    showReStart = 0,
    addScore = 1,
    die = 2,
    inBigFishColider = 3,
    AllowCtrl = 4,
    NUM = 5,
    audio = 6,
    setGamingAudioVolume = 7,
    EnterRegion = 8,
    OutRegion = 9,
    ReflushObject = 10,
}

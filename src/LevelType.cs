/// <summary>
/// Three level kinds: edit is 0, random is 1, boss is 2.
/// </summary>
public enum LevelType
{
    edit = 0,
    random = 1,
    boss = 2,
}

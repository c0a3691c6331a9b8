/// <summary>
/// Ownership state; buy_it casts a stored 0 or 1 straight to it.
/// </summary>
public enum E_IsHasIt
{
    dont = 0,
    has = 1,
}

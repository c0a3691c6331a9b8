/// <summary>
/// Three jump directions: up is 0, left is 1, right is 2.
/// </summary>
public enum E_Jump_Direction
{
    up = 0,
    left = 1,
    right = 2,
}

/// <summary>
/// Eight tween kinds, from all at 0 through look at 7.
/// </summary>
public enum iTweenFSMType
{
	all,
    move,
    rotate,
    scale,
    shake,
    position,
    value,
    look
}

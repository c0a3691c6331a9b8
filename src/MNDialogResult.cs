/// <summary>
/// Six dialog outcomes, YES through CLOSED, numbered 0 to 5.
/// </summary>
public enum MNDialogResult
{
    YES = 0,
    NO = 1,
    RATED = 2,
    REMIND = 3,
    DECLINED = 4,
    CLOSED = 5,
}

/// <summary>
/// Event ids as the game's files name them. Each takes the value of the E_Event member that names the same event,
/// so a sender and a listener that use different holders still meet.
/// </summary>
public class ELobbyEvent
{
	public const int EVENT_CHECK_BIGFISH = 3;
	public const int EVENT_VALUME_CHANGED = 7;
	public const int EVENT_CHECK_BIGFISH_OUT = 9;
}

public class tEventType
{
	/// <summary>Play starts and the player gets control: E_Event.AllowCtrl.</summary>
	public const int On_TD_Loaded = 4;
}

public class Game_Event
{
	/// <summary>The title screen is left and play starts: E_Event.AllowCtrl.</summary>
	public const int Event_MainUI_Exit = 4;
}

public enum TnEventConst
{
	E_角色死亡 = 2,
	E_电压改变 = 10,
}

/// <summary>The language codes GUtil.GetLanguageString switches on.</summary>
public enum ELanguageType
{
	En = 1,
	Cn = 2,
	Fr = 3,
	Tw = 8,
}

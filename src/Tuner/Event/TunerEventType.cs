namespace Tuner.Event
{
	/// <summary>
	/// Ids that name one event share the value of E_Event: PlayerStart is AllowCtrl, and StyleChanged is
	/// ReflushObject, the id TnEventConst.E_电压改变 holds too.
	/// </summary>
	public enum TunerEventType
	{
		PlayerStart = 4,
		StyleChanged = 10,
	}
}

/*
 * Holds an id, a value and a trigger time for an event.
 */
namespace Tuner.Event
{
	class DelayEvent
	{
		public int Id;
		public object Value;
		public float TriggerTime;
	}
}

/*
 * Restart button that stays hidden until the first player-start event, then records a new top
 * score before reloading the game.
 */
using UnityEngine;
using Tuner;
using Tuner.Event;

public class ReStartButton : MonoBehaviour
{

	public void Awake ()
	{
		// Hides the button right after subscribing; Show makes it visible again.
		TunerEventMgr.Instance.addEventCallBack ((int)TunerEventType.PlayerStart, Show, true);
		gameObject.SetActive (false);
	}

	public void Show (int id, object value)
	{
		// Unsubscribes on the first event, so later player-start events do not call Show again.
		TunerEventMgr.Instance.removeEventListener ((int)TunerEventType.PlayerStart, Show);
		gameObject.SetActive (true);
	}


	void Start ()
	{

	}

	void Update ()
	{

	}

	public void ReStart ()
	{
        // The top score is saved before Score is reset; in the reverse order the record would be
        // lost.
        if (Tuner.Singleton<DataPool>.Instance.Score > Tuner.Singleton<DataPool>.Instance.Top)
        {
            Tuner.Singleton<DataPool>.Instance.SetTopAndRoport(Tuner.Singleton<DataPool>.Instance.Score);
        }
		Tuner.Singleton<DataPool>.Instance.Score = 0;
		Tuner.Singleton<DataPool>.Instance.Score = 0;
		gameObject.SetActive (false);
		Tuner.Event.TunerEventMgr.Instance.Clear ();
		StartUp.Instance.clearingUI.gameObject.SetActive (false);
		Tuner.Event.TunerEventMgr.Instance.Clear ();
        StartUp.Instance.StartLoadingGame();               
	}
}

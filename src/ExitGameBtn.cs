/*
 * Button handler that forwards a restart request to StartUp.
 */
using UnityEngine;
                               
public class ExitGameBtn : MonoBehaviour
{

	public void ReStart()
	{
		StartUp.Instance.ReStart();
	}
}

/*
 * In-game HUD whose only behaviour is calling the gold display's MoveToPos1 when it is disabled.
 */
using UnityEngine;

public class GamingUI : MonoBehaviour
{

	void Start ()
	{
	
	}

    void Update()
    {

    }

	public void OnDisable ()
	{
        StartUp.Instance.GoldUI.MoveToPos1();
	}

	public void OnEnable ()
	{  
	}

}

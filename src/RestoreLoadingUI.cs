using UnityEngine;

/// <summary>
/// Loading overlay that closes when CloseThis is called.
/// </summary>
public class RestoreLoadingUI : MonoBehaviour
{

    void Start()
    {
    
    }

    void Update()
    {
    
    }
	public void CloseThis()
	{
		gameObject.SetActive(false);
	}
}

/*
 * Toast that shows a text for one second, then hides itself.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class MessageUI : MonoBehaviour
{

    public Text txt;
    public void setInfo(string str)
    {
        txt.text = str;
    }

    void Awake()
    {
        txt = GetComponentInChildren<Text>();
    }

    void Start()
    {
    
    }

    public void OnEnable() {
        // Hides the toast one second after each activation.
        Invoke("Hide",1);
    }

    public void OnDisable() {
        // Cancels a pending Hide so that a re-shown toast gets a full second instead of closing
        // early.
        CancelInvoke();
    }

    public void Hide() {
        gameObject.SetActive(false);
    }

    void Update()
    {
    
    }
}

/*
 * Shows a smoothed frame rate in a UI text, refreshed once per interval.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 显示FPS 每秒刷新一次
/// </summary>
public class FPS : MonoBehaviour
{

    public Text txt;      //这里要将UI上的fps 拖入，或者直接cs获取
    private int fps;        //refresh fps
    private float lastupdate;   //last update
    private float lastdeltaTime = 1f;
    private float interval = 1.0f; //Interval

    void Start()
    {
        fps = (int)(1 / Time.deltaTime);
    }


    void Update()
    {
        // Halves the gap to this frame's rate: 60 then a 30 fps frame gives 45.
        fps = ((int)(1 / Time.deltaTime) + fps) / 2;

        if (Time.time > lastupdate + interval)
        {
            txt.text = fps.ToString();
            fps = (int)(1 / Time.deltaTime);
            lastupdate = Time.time;
        }

    }

}

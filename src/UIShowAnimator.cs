/*
 * Fades collected UI images and texts from transparent to opaque over a set span after a delay,
 * then destroys its own object. Either Show overload gathers the targets, sets every alpha to 0
 * and schedules DoShow; DoShow stamps the start time, and Update drives the alpha from it each
 * frame. A startTime of 0 means no fade is running.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class UIShowAnimator : MonoBehaviour
{

    private float a;
    private float startTime = 0;
    private GameObject target;
    private List<Image> imgs = new List<Image>();
    private List<Text> texts = new List<Text>();
    private float time = 1f;
    private float spantime = 1f;
    private List<Image> imgarr = new List<Image>(); 
    void Start()
    {
        
    }

    public void SetA(float a)
    {
        this.a = a;
        for (int i = 0; i < imgs.Count; i++)
        {
            Color color = imgs[i].color;
            color.a = a;
            imgs[i].color = color;
        }

        for (int i = 0; i < texts.Count; i++)
        {
            Color color = texts[i].color;
            color.a = a;
            texts[i].color = color;
        }

    }

    public void Show(float spantime, float delaytime)
    {
        Image[] canvasImages = GameObject.Find("Canvas").GetComponentsInChildren<Image>();
      for (int i = 0; i < canvasImages.Length; i++)
      {
          // Images on objects named "bg" are left out, so their alpha is never touched.
          if (canvasImages[i].gameObject.name != "bg")
          {
              imgs.Add(canvasImages[i]);
          }
      }
        texts.AddRange(GameObject.Find("Canvas").GetComponentsInChildren<Text>());
        this.spantime = spantime;
        SetA(0);
        Invoke("DoShow", delaytime);
    }

    public void Show(float spantime, float delaytime, List<string> dolist, List<string> expectlist)
    {
        // For each named object, its child images whose names are not in expectlist are faded
        // along with all its child texts; names Find cannot resolve are skipped.
        for (int i = 0; i < dolist.Count; i++)
        {
            // imgarr is scratch space, emptied for each name so only that object's images are
            // filtered.
            imgarr.Clear();
            target = GameObject.Find(dolist[i]);
            if(target!= null)
            {
                imgarr.AddRange(target.GetComponentsInChildren<Image>());
                for (int j = 0; j < imgarr.Count; j++)
                {
                    if (!expectlist.Contains(imgarr[j].gameObject.name))
                    {
                        imgs.Add(imgarr[j]);
                    }
                }
                
                texts.AddRange(GameObject.Find(dolist[i]).GetComponentsInChildren<Text>());
            }
            
        }
        this.spantime = spantime;
        SetA(0);
        Invoke("DoShow", delaytime);
    }


    public void DoShow()
    {
        time = spantime;
        
        startTime = Time.time;
    }


    // Update is called once per frame
    void Update()
    {
        if (startTime != 0)
        {
            // Once the span has passed, alpha is forced to exactly 1 before destroying, so no
            // target is left partly faded.
            if (Time.time > startTime + time)
            {
                startTime = 0;
                SetA(1);
                Destroy(gameObject);
            }
            else
            {
                // With a 2 second span, 0.5 seconds after the start gives alpha 0.25.
                float a = (Time.time - startTime) / time;
                SetA(a);
            }
        }
    }
}

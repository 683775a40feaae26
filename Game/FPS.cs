/*
 * Shows a frames-per-second reading on the attached GUIText. Each frame adds its instant rate to a
 * running sum, and every updateInterval seconds the average is displayed and the counters are
 * reset.
 */
using System;
using UnityEngine;

[Serializable]
public class FPS : MonoBehaviour
{
    public float updateInterval = 0.500F;
    
    private float accum = 0;
    
    private int frames = 0;
    
    private float timeleft;
    
    public virtual void Start()
    {
        if (!GetComponent(typeof(GUIText)))
        {
            print("FramesPerSecond needs a GUIText component!");
            enabled = false;
            return;
        }
        Debug.Log("FPS called");
        Application.targetFrameRate = 60;
        timeleft = updateInterval;
    }
    
    public virtual void Update()
    {
        timeleft = timeleft - Time.deltaTime;
        // At 60 fps and timeScale 1, each frame adds about 60; 30 frames in 0.5 s give 1800 / 30,
        // shown as "FPS = 60.00".
        accum = accum + (Time.timeScale / Time.deltaTime);
        ++frames;
        if (!(timeleft > 0))
        {
            GetComponent<GUIText>().text = "FPS = " + ((accum / frames).ToString("f2"));
            timeleft = updateInterval;
            accum = 0.0F;
            frames = 0;
        }
    }
    
    public void Main()
    {
    }
}

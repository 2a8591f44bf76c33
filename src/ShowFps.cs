/*
 * Counts frames and, roughly once per real-time second, sends the average frame rate, formatted to
 * two decimals, to the UI script.
 */
using UnityEngine;

[ExecuteInEditMode]
[System.Serializable]
public class ShowFps : MonoBehaviour {
    private float updateInterval = 1.0f;

    private double lastInterval; // Last interval end time
    private int frames = 0; // Frames over current interval
    
	public UIScript uiScript ;
	
    public void Start() {
        lastInterval = Time.realtimeSinceStartup;
        frames  = 0;
    }

    public void OnDisable() {   
    }

    public void Update() {
        ++frames;
        float timeNow = Time.realtimeSinceStartup;

        // Unscaled real time keeps the count working when the time scale changes or is zero.
        if( timeNow <= lastInterval + updateInterval )return  ;
      	
         // Example: 62 frames over 1.03 seconds gives 60.19.
         float fps = (float)(frames / (timeNow - lastInterval)) ;
         uiScript.setFps( fps.ToString("f2") );
         frames = 0;
         lastInterval = timeNow;
        
    }
   
    
}

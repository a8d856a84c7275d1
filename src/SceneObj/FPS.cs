/*
 * Shows a frame-rate label in a 100 by 30 pixel box at the bottom-right corner and refreshes it
 * about once per second of real time.
 */
using UnityEngine;

public class FPS : MonoBehaviour {
    private float updateInterval = 1;
    private float lastInterval = 0;
    private int frames = 0;
    private float fps = 0;
    private string fpsString = string.Empty;
    private Rect rect;
    private int _checkCount = 0;
    private int m_cameraIndex;
	// Use this for initialization
	void Start () {
        lastInterval = Time.realtimeSinceStartup;
        frames = 0;
        _checkCount = 0;
        rect = new Rect(Screen.width - 100 + 1, Screen.height - 30 + 1, 100, 30);
	}
	
	void OnGUI() 
    {
        GUI.Label(rect, fpsString);
    }
	// Update is called once per frame
	void Update () {
        ++frames;
        float timeNow = Time.realtimeSinceStartup;
        // Real time ignores Time.timeScale; for example, 61 frames over 1.02 s gives "fps:59.80",
        // and then the count restarts.
        if (timeNow > lastInterval + updateInterval)
        {
            fps = (float)frames / (timeNow - lastInterval);
            fpsString = "fps:" + fps.ToString("f2");
            frames = 0;
            lastInterval = timeNow;
        }
	}
}

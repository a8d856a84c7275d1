/*
 * Forwards the object's OnPress events to two callbacks: a press calls mSpeedUp and a release
 * calls mSpeedDown, so both must be assigned first.
 */
using UnityEngine;
using FrameBase;

public class SpeedControll : MonoBehaviour {

    public delegate void SpeedUp();
    public delegate void UnSpeed();

    public SpeedUp mSpeedUp = null;
    public UnSpeed mSpeedDown = null;

    void OnPress(bool isPress)
    {
        if (isPress)
        {
            mSpeedUp();
        }
        else
        {
            mSpeedDown();
        }
    }

}

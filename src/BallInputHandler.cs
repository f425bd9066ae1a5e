/*
 * Turns mouse or touch drags into per-frame horizontal and vertical deltas in viewport units,
 * scaled by the sensitivity stored in PlayerPrefs, for BallController to read.
 */
using UnityEngine;
using UnityEngine.UI;

public class BallInputHandler : MonoBehaviour
{
    #region//PRIVATE
    private Vector3 lastTouchPos;
    private Vector3 currTouchPos;
    private bool isTouchRunning;
    [HideInInspector]
    public float horizontalInput, verticalInput;
    public float smoothnessValue;
    public Slider sensitivity ; 
    #endregion
    #region//PUBLIC
    #endregion
    public BallInputHandler()
    {

    }
    void Update()
    {
        // Read every frame so a changed setting applies at once; a missing key gives 0, and so no
        // input.
        smoothnessValue = PlayerPrefs.GetInt("sensitive");
        if (Input.GetMouseButtonDown(0))
        {
            lastTouchPos = Camera.main.ScreenToViewportPoint(Input.mousePosition);
            isTouchRunning = true;
        }
        else if (Input.GetMouseButtonUp(0))
        {
            isTouchRunning = false;
        }

        if (isTouchRunning)
        {
            currTouchPos = Camera.main.ScreenToViewportPoint(Input.mousePosition);
            horizontalInput = (currTouchPos.x - lastTouchPos.x) *smoothnessValue;
            verticalInput = (currTouchPos.y - lastTouchPos.y) * smoothnessValue;
            // Each frame measures only the movement since the last one: a drag of 0.02 of the
            // screen width with sensitivity 5 gives 0.1.
            lastTouchPos = currTouchPos;
        }
        else
        {
            verticalInput = 0;
            horizontalInput = 0;
        }
    }
}

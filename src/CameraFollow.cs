/*
 * Moves the camera each frame, after movement, smoothly toward the player plus an offset. It
 * narrows sideways travel and keeps the height within one unit above the start.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    #region Private Fields
    private Vector3 newPos;
    private Vector3 initialPosition;
    #endregion
    #region Public Fields
    public Transform player;
    public Vector3 offSet;
    #endregion
    void Awake()
    {
        initialPosition = transform.position;
    }
    void LateUpdate()
    {
        if (!player)
            return;
        newPos = player.position + offSet;
        newPos.x = ReMap(newPos.x, -4, 4, -2.5f, 2.5f);
        newPos.y = Mathf.Clamp(newPos.y, initialPosition.y, initialPosition.y + 1);
        // A factor of 10 times the frame time closes about a sixth of the gap per frame at 60
        // frames per second.
        transform.position = Vector3.Lerp(transform.position, newPos, 10 * Time.deltaTime);
    }
    public void FollowPlayer(Transform target)
    {
        player = target;
        ResetCamera();
    }
    public float ReMap(float value, float from1 = -4, float to1 = 4, float from2 = -2.5f, float to2 = 2.5f)
    {
        // Linear and not clamped: x 2 maps to (2 + 4) / 8 * 5 - 2.5 = 1.25, and x 8 maps to 5.
        return (value - from1) / (to1 - from1) * (to2 - from2) + from2;
    }
    public void ResetCamera()
    {
        transform.position = initialPosition;
    }
}

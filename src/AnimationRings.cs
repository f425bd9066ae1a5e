/*
 * Plays this ring's animation once the player ball comes near, and hides the ring once the object
 * tagged cubeoff reaches it, checking both distances from the ring's position each frame.
 */
using UnityEngine;

public class AnimationRings : MonoBehaviour
{
    GameObject playerballObj;
    GameObject cubeOffObj;
    Transform PlayerBall;
    Transform CubeOff;

	// Use this for initialization
	void Start () {
        playerballObj = GameObject.FindGameObjectWithTag("Player");
        cubeOffObj = GameObject.FindGameObjectWithTag("cubeoff");
        PlayerBall = playerballObj.transform;
        CubeOff = cubeOffObj.transform;
	}
	
	// Update is called once per frame
	void Update () {

        float distance = Vector3.Distance(PlayerBall.position, transform.position);

        // The animator is only ever switched on here, so after the first approach it keeps playing
        // even if the ball moves away.
        if (distance< 26.34352f)
        {
            gameObject.GetComponent<Animator>().enabled = true;

        }

        float cubeOffDistance = Vector3.Distance(CubeOff.position, transform.position);

        if (cubeOffDistance < 0.5738686f)
        {
            gameObject.SetActive(false);

        }

    }
}

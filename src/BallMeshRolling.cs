using UnityEngine;

public class BallMeshRolling : MonoBehaviour
{

    Vector3 ballLastPosition;

    // Use this for initialization
    void Start()
    {

        ballLastPosition = transform.parent.position;
    }

    // Update is called once per frame
    void Update ()
	{
		// Spins 30 degrees per unit the parent travelled, so the rolling follows the actual
		// movement.
		float distance = Vector3.Distance(transform.parent.position, ballLastPosition) * 30;
        transform.RotateAround(transform.position, Vector3.right, distance);

        ballLastPosition = transform.parent.position;
		
	}
}

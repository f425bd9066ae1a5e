using UnityEngine;

public class Booster : MonoBehaviour {

    int positionIndex, distanceSteps;

    public Vector3[] positions;
    public GameObject booster,ball;
    public int distance;
    bool spawnedNext;
    GameObject particleHandler;

    // Use this for initialization
    void Start () {
        spawnedNext = false;
        ball = GameObject.FindGameObjectWithTag("Player");
        particleHandler = GameObject.FindGameObjectWithTag("particles");


    }

    // Update is called once per frame
    void Update () {
     if (!spawnedNext)
        {
            // Once the ball passes this booster, one more is placed ahead; spawnedNext stops it
            // from spawning again before this one is destroyed.
            if( ball.transform.position.z > gameObject.transform.position.z)
            {
                positionIndex = Random.Range(0, positions.Length);
                // The integer maximum is exclusive, so distanceSteps is 10 to 14; with distance 20
                // the next booster lands 200 to 280 units ahead.
                distanceSteps = Random.Range(10, 15);            
                GameObject clone =  Instantiate(booster, new Vector3(positions[positionIndex].x, positions[positionIndex].y, gameObject.transform.position.z + (distance * distanceSteps)), Quaternion.Euler(0, 0, 0));
                // The renderer is enabled explicitly in case the source object has it off.
                clone.GetComponent<MeshRenderer>().enabled = true;
                spawnedNext = true;
                Destroy( gameObject, 2);
            }
        }
	}
    void OnTriggerEnter(Collider col)
    {
       if (col.gameObject.tag =="Player")
        {
            Vibration.Vibrate(15);
            Genral.BOOSTSPEED = true;
            Genral.IMMUNE = true;
            // Only hidden here; the object stays two more seconds.
            gameObject.GetComponent<MeshRenderer>().enabled = false;
            particleHandler.GetComponent<BallParticlesHandler>().gemParticle.SetActive(true);
            Destroy(gameObject, 2);

        }
    }
}

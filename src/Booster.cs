using UnityEngine;

public class Booster : MonoBehaviour {

    int r,rr;

    public Vector3[] positions;
    public GameObject booster,ball;
    public int distance;
    bool ins;
    GameObject particleHandler;

    // Use this for initialization
    void Start () {
        ins = false;
        ball = GameObject.FindGameObjectWithTag("Player");
        particleHandler = GameObject.FindGameObjectWithTag("particles");


    }

    // Update is called once per frame
    void Update () {
     if (!ins)
        {
            // Once the ball passes this booster, one more is placed ahead; ins stops it from
            // spawning again before this one is destroyed.
            if( ball.transform.position.z > gameObject.transform.position.z)
            {
                r = Random.Range(0, positions.Length);
                // The integer maximum is exclusive, so rr is 10 to 14; with distance 20 the next
                // booster lands 200 to 280 units ahead.
                rr = Random.Range(10, 15);            
                GameObject clone =  Instantiate(booster, new Vector3(positions[r].x, positions[r].y, gameObject.transform.position.z + (distance * rr)), Quaternion.Euler(0, 0, 0));
                // The renderer is enabled explicitly in case the source object has it off.
                clone.GetComponent<MeshRenderer>().enabled = true;
                ins = true;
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

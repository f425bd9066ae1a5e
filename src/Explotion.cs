/*
 * Makes a numbered brick that drains the shared score while the player ball rests on it, and
 * bursts into pieces once its number reaches zero. Awake attaches a label prefab chosen by the
 * object's name. Start then reads that label's TextMesh and picks the number, and the collision
 * callbacks toggle the contact flag that Update acts on.
 */
using UnityEngine;
public class Explotion : MonoBehaviour {

    float cubesPivotDistance;
    Vector3 cubesPivot;

    GameObject PiecParent;
    TextMesh BrickScore;
    int BrickNewScoree;

    public static bool PlayerScoringbool;

 

    bool playertouch;

    public GameObject[] Prefabstxt;

    public float cubeSize = 0.2f;
    public int cubesInRow = 5;

    public float explosionForce = 50f;
    public float explosionRadius = 4f;
    public float explosionUpward = 0.4f;

    // Use this for initialization

    public void Awake()
    {

        

        // Each of the four names takes its own prefab and its own corner offset within the ring.
        if (gameObject.name == "ring1")
        {

            GameObject label = Instantiate(Prefabstxt[0]);
            label.transform.parent = gameObject.transform;
            label.transform.localPosition = new Vector3(-0.176f, -0.151f, 0);


        }

        else if (gameObject.name == "ring2")
        {
            GameObject label = Instantiate(Prefabstxt[1]);
            label.transform.parent = gameObject.transform;
            label.transform.localPosition = new Vector3(0.176f, -0.151f, 0);

        }

        else if (gameObject.name == "ring3")
        {
            GameObject label = Instantiate(Prefabstxt[2]);
            label.transform.parent = gameObject.transform;
            label.transform.localPosition = new Vector3(-0.165f, 0.135f, 0);



        }

        else if (gameObject.name == "ring4")
        {
            GameObject label = Instantiate(Prefabstxt[3]);
            label.transform.parent = gameObject.transform;
            label.transform.localPosition = new Vector3(0.165f, 0.135f, 0);



        }
    }
    void Start()
    {


        playertouch = false;
        PlayerScoringbool = false;

        // The integer maximum is exclusive, so the number is 1 to 9.
        BrickNewScoree = Random.Range(1, 10);
        // For a ring with no other children, the label added in Awake is the first child.
        BrickScore = gameObject.transform.GetChild(0).GetComponent<TextMesh>();

        BrickScore.text = BrickNewScoree.ToString();

        // With the defaults, 0.2 * 5 / 2 = 0.5, so on each axis the pieces span -0.5 to 0.3 around
        // the brick.
        cubesPivotDistance = cubeSize * cubesInRow / 2;
        cubesPivot = new Vector3(cubesPivotDistance, cubesPivotDistance, cubesPivotDistance);


    }

    // Update is called once per frame
    void Update()
    {


        BrickScore.text = BrickNewScoree.ToString();



        if (playertouch)
        {
                // Each frame of contact moves one point from the brick and one from
                // BarPoint.score: a brick of 3 with a score of 20 reaches 0 after three frames,
                // leaves 17, and explodes on the next frame. The countdown stops once the score is
                // below zero.
                if (BrickNewScoree == 0)
                {
                    PlayerScoringbool = false;
                    explode();
                    // explode deactivates this object, which stops Update, so the burst happens
                    // once; destroying PiecParent after 2 seconds removes every piece with it.
                    Destroy(PiecParent, 2f);

            }

            else if (!Genral.boolgamover && BarPoint.score >= 0)
                {
                    BrickNewScoree--;

                    BarPoint.score--;


                }



            

        }







    }

    public void OnCollisionStay(Collision other)
    {

        if (other.gameObject.tag == "Player")
        {
            PlayerScoringbool = true;


        }


    }
    public void OnCollisionEnter(Collision other)
    {


        if (other.gameObject.tag == "Player")
        {
            PlayerScoringbool = true;
            playertouch = true;


            // This sphere becomes the parent of all pieces, so it already exists before explode
            // can run.
            PiecParent = GameObject.CreatePrimitive(PrimitiveType.Sphere);

            


        }

       

    }

    public void OnCollisionExit(Collision other)

    {

        if (other.gameObject.tag == "Player")
        {
            PlayerScoringbool = false;
            playertouch = false;
            Destroy(PiecParent, 2f);
        }


    }




    public void explode()

    {
        gameObject.SetActive(false);





        // The loops make cubesInRow cubed pieces, which is 125 with the default of 5.
        for (int x = 0; x < cubesInRow; x++)
        {
            for (int y = 0; y < cubesInRow; y++)
            {
                for (int z = 0; z < cubesInRow; z++)
                {
                    createPiece(x, y, z);
                }
            }
        }

        Vector3 explosionPos = transform.position;
        // Every Rigidbody whose collider lies inside the radius is pushed away from the brick.
        Collider[] colliders = Physics.OverlapSphere(explosionPos, explosionRadius);
        foreach (Collider hit in colliders)
        {
            Rigidbody rb = hit.GetComponent<Rigidbody>();

            if (rb != null)
                rb.AddExplosionForce(explosionForce, transform.position, explosionRadius, explosionUpward);
        }
    }

    void createPiece(int x, int y, int z)
    {
        GameObject piece;
        piece = GameObject.CreatePrimitive(PrimitiveType.Sphere);

        piece.GetComponent<Renderer>().material = gameObject.GetComponent<Renderer>().material;

        piece.transform.position = transform.position + new Vector3(cubeSize * x, cubeSize * y, cubeSize * z) - cubesPivot;
        piece.transform.localScale = new Vector3(cubeSize, cubeSize, cubeSize);

        piece.AddComponent<Rigidbody>();
        // Each piece's mass equals its size, 0.2 by default.
        piece.GetComponent<Rigidbody>().mass = cubeSize;

        piece.transform.parent = PiecParent.transform;
    }
}

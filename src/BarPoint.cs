/*
 * Scores a ring when the player ball hits it: a ring whose color matches Materialblack costs 10
 * points unless immunity is on, and one that matches MatrialBlue adds 10. Either kind is destroyed
 * after showing its effect. It also times the shared immunity a booster switches on, and tracks
 * contact in a flag shared by all rings.
 */
using UnityEngine;

public class BarPoint : MonoBehaviour {

    float cubesPivotDistance;
    Vector3 cubesPivot;

    GameObject PiecParent;
    GameObject particles;

    /// <summary>
    /// Shared by every ring, and also drained by Explotion while the ball rests on a brick.
    /// </summary>
    public  static float score;

    public Material Materialblack;
    public Material MatrialBlue;

    public float cubeSize = 0.2f;
    public int cubesInRow = 5;

    public float explosionForce = 50f;
    public float explosionRadius = 4f;
    public float explosionUpward = 0.4f;

    public static bool PlayerScoringbool;

    public float immunityTimeLimit=5, IMMUNITY_TIMER;

  
    // Use this for initialization
    void Start () {
      
        particles = GameObject.FindGameObjectWithTag("particles");

    

    }

    public void Awake()
    {
       
        // Each ring clears the shared contact flag when it wakes, so loading new rings resets it.
        PlayerScoringbool = false;

    }

    // Update is called once per frame
    void Update () {

        // Genral.IMMUNE is shared, so the first ring whose timer passes 10 seconds ends immunity
        // for all of them.
        if (Genral.IMMUNE)
        {
            IMMUNITY_TIMER = IMMUNITY_TIMER + Time.deltaTime;

            // After 10 seconds immunity ends, and the timer restarts from zero.
            if (IMMUNITY_TIMER > 10)
            {
                Genral.IMMUNE = false;

                gameObject.GetComponent<MeshCollider>().enabled = true;

                IMMUNITY_TIMER = 0;
            }

        }
        else
        {
            // Every ring starts the next immunity from zero, not only the one that ended the last.
            IMMUNITY_TIMER = 0;
        }

	}



    public void OnCollisionExit(Collision other)
    {

        if (other.gameObject.tag == "Player")
        {
            PlayerScoringbool = false;
        }
    }

    public void OnCollisionStay(Collision other)
    {

        if (other.gameObject.tag =="Player")
        {
            PlayerScoringbool = true;
         }
    }

    public void OnCollisionEnter(Collision other)
    {

        

        if (other.gameObject.tag == "Player")
        {
            Vibration.Vibrate(20);

            // Every feedback object is switched off first, so only the one for this hit shows.
            particles.GetComponent<BallParticlesHandler>().BlackPArticle.SetActive(false);
            particles.GetComponent<BallParticlesHandler>().PinkParticle.SetActive(false);
            particles.GetComponent<BallParticlesHandler>().minusimg.SetActive(false);
            particles.GetComponent<BallParticlesHandler>().PerefectImg.SetActive(false);
            particles.GetComponent<BallParticlesHandler>().plusimg.SetActive(false);


            if (gameObject.GetComponent<Renderer>().material.color == Materialblack.color)

            {

                // A perfect count of exactly 3 survives a black hit; any other value starts again
                // from zero.
                if (Perfct.perefectcounter != 3)
                {
                    Perfct.perefectcounter = 0;
                }
                particles.GetComponent<BallParticlesHandler>().BlackPArticle.SetActive(true);

                if (!Genral.IMMUNE)
                {
                    particles.GetComponent<BallParticlesHandler>().minusimg.SetActive(true);

                    score -= 10;
                }

                // Destroy takes effect at the end of the frame, so the blue check below still runs
                // on this hit.
                Destroy(gameObject);

                

            }
            if (gameObject.GetComponent<Renderer>().material.color == MatrialBlue.color)
            {
                particles.GetComponent<BallParticlesHandler>().PinkParticle.SetActive(true);
                particles.GetComponent<BallParticlesHandler>().plusimg.SetActive(true);
                score += 10;

                Destroy(gameObject);

            }
        }
    }
}

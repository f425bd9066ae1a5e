/*
 * Whenever the static activeAll flag is raised, reactivates every ring found at wake-up and then
 * lowers the flag.
 */
using UnityEngine;

public class EnableRingsScript : MonoBehaviour
{

    public GameObject[] rings;
   

    public EnableRingsScript()
    {
      
        
       
    }
    
    // Use this for initialization
    void Awake () {

        // This search finds only active objects, so rings already hidden at wake-up are never
        // re-enabled.
        rings = GameObject.FindGameObjectsWithTag("rings");

    }
	
	// Update is called once per frame
	void Update () {

        if (activeAll)
        {

            for (int i = 0; i < rings.Length; i++)
            {

                rings[i].SetActive(true);
            }
            activeAll = false;
        }
    }
    public static bool activeAllChild;

    public static bool activeAll = false;
}

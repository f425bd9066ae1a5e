/*
 * At start, leaves one random object active in each of two arrays and hides the rest.
 */
using UnityEngine;

public class FisrtTwoRings : MonoBehaviour
{
    public GameObject[] firstRings;
    public GameObject[] secondRing;

    // Use this for initialization
    void Start()
    {
        // Each array needs at least one element, because the chosen index is used directly.
        int ran = Random.Range(0, firstRings.Length);                      
        for (int i = 0; i < firstRings.Length; i++) {

            firstRings[i].SetActive(false);

        }

        firstRings[ran].SetActive(true);

        ran = Random.Range(0, secondRing.Length);
        for (int i = 0; i < secondRing.Length; i++)
        {

            secondRing[i].SetActive(false);

        }

        secondRing[ran].SetActive(true);


    }

}

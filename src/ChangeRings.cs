/*
 * Acts on static flags set from elsewhere: it moves a randomly chosen pipe ahead of activePipe,
 * and shows or hides one random comment object.
 */
using UnityEngine;

public class ChangeRings : MonoBehaviour {

    public static bool changePipe =false, enableComment, hideComment;
    bool changeRing;

    public GameObject[] pipes;
    public  GameObject activePipe;
    public GameObject Ball;

    int counterr = 1;

    int prevnum;


    public GameObject[] commentsArr;

    int commentIndex;

	// Update is called once per frame
	void Update () {
        if (changePipe)
        {
            int ran = Random.Range(0, pipes.Length);

            // A repeat of the last index leaves changePipe set, so the next frame tries again;
            // since prevnum starts at 0, the first pipe placed is never index 0.
            if(ran == prevnum)
            {
                ran = Random.Range(0, pipes.Length);
            }
            else
            {
                pipes[ran].SetActive(true);
                // Each placement lands 450 units further than the last: 450, then 900, then 1350
                // beyond activePipe.
                pipes[ran].transform.position = new Vector3(pipes[ran].transform.position.x, pipes[ran].transform.position.y, (activePipe.transform.position.z + (450 * counterr)));
                counterr++;
                prevnum = ran;
                changePipe = false;
            }
            
        }
        if (enableComment)
        {
            // commentIndex is kept so hideComment hides the same comment that was shown.
            commentIndex = Random.Range(0, commentsArr.Length);
            commentsArr[commentIndex].SetActive(true);
            enableComment = false;
        }
        if (hideComment)
        {
            commentsArr[commentIndex].SetActive(false);
            hideComment = false;
        }

    }
}

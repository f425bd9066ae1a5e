using UnityEngine;

public class GameController : MonoBehaviour
{
    static GameController instance;
    /// <summary>
    /// Set in Awake, so it is null until then, and the last controller to wake wins.
    /// </summary>
    public static GameController Instance
    {
        get
        {
            return instance;
        }
    }

    bool lastScoreWallPlaced = false;
    bool bestScoreWallPlaced = false;

    [Header("Game Platforms")]
    public GameObject[] plateformPrefs;

    /// <summary>
    /// Each piece is 398.1 units long, so spawns go at 398.1, 796.2, 1194.3 and onward.
    /// </summary>
    float posZ = 398.1f;

    int lastSelectedTrackIndex = -1;

    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        Init();
    }

    void Init()
    {
        AndroidPermissionsUsage.Instance.InitiatePermissionsUsage();
    }
    
    public void SpawnPlateform() //this function is going to call when the player has completly passed a few track and is very near to end of current one.
    {
        //select random track index and if same index is selected we create unique number
        int trackIndex = -1;
        // Rerolls until the pick differs from the last one, so it needs at least two prefabs or it
        // never exits.
        do
        {
            trackIndex = Random.Range(0, plateformPrefs.Length);
        } while (lastSelectedTrackIndex == trackIndex);

        lastSelectedTrackIndex = trackIndex;

        Vector3 spawnPos = Vector3.zero;
        spawnPos.z = posZ;

        //create game track
        GameObject track = Instantiate(plateformPrefs[trackIndex], spawnPos, Quaternion.identity);
        track.SetActive(true);

        posZ += 398.1f;      
    }
}

/*
 * Chooses which train prefab to spawn on which route spawner and marks map access for the current
 * route. Awake fills the static currentPrefab from the playerTrain preference and currentSpawner
 * from NumRouteLevel. Start, which runs later, uses them as indexes into mainPrefab and spawners
 * before loading the skin.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrainSpawnManager : MonoBehaviour {
    [Header("Routes from 0 to 3:")]
    [Range(0, 3)]
    public int NumRouteLevel;
    public bool TestSelect;
    [Header("Routes from 0 to 3:")]
    [Range(0, 3)]
    public int testTrain;

    public List<TrainSpawner> spawners;
    public List<Train> mainPrefab;



    public static int currentSpawner=-1;
    public static int currentPrefab=-1;

	void Awake ()
    {
            currentPrefab = PlayerPrefs.GetInt("playerTrain", 0);
        
            currentSpawner = NumRouteLevel;

            // Route 0 sets nothing; routes 1 to 3 set MapAccess2 to MapAccess4 respectively.
            switch (NumRouteLevel)
            {
                case 0:
                    break;
                case 1:
                    Stats.MapAccess2 = 1;
                    break;
                case 2:
                    Stats.MapAccess3 = 1;
                    break;
                case 3:
                    Stats.MapAccess4 = 1;
                    break;
            }
        }
    void Start()
    {
        // Both indexes must fit their lists; a stored playerTrain of 2 needs at least three
        // prefabs.
        if (currentSpawner != -1 && currentPrefab != -1)
        {
            spawners[currentSpawner].trainPrefab = mainPrefab[currentPrefab];
            spawners[currentSpawner].SpawnTrain();
        }
        else
        {
            spawners[0].trainPrefab = mainPrefab[0];
            spawners[0].SpawnTrain();
        }
        SkinLoader.Instance.LoadSkin();
    }
}

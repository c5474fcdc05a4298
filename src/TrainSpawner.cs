/*
 * Places the player's train at a spawn point and prepares the route around it. SpawnTrain
 * instantiates a fresh train and hands it to the respawn, game and depot controllers. RespawnTrain
 * instead moves the first registered train back to the spawn point. Both toggle the listed scene
 * objects and run SetFirstSettings. The static reverse flag is shared by all spawners; each Start
 * clears it and a respawn sets it.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrainSpawner : MonoBehaviour
{
    public Transform RootGame;
    public Transform PlayerPoint;
    public static bool reverse;
    public bool active;
    public bool forward;
    public Transform spawnPoint;
    public Transform firstPoint;
    public Train trainPrefab;
    public Station initOnStation;

    public List<TTrigger> triggers;
    public TrainSpawner nextSpawner;

    public List<GameObject> gObjectsToActivate;
    public List<GameObject> gObjectsToDeactivate;
    public Train newTrain;

    void Start(){
        reverse = false;
    }

    /// <summary>
    /// Enters the start station if one is set, zeroes the throttle and enables only this spawner's
    /// triggers, marking each one as activated.
    /// </summary>
    void SetFirstSettings()
    {
        if (initOnStation)
        {
            initOnStation.OnStationEnter(Train.player);
        }

        Train.player.trainUserController.vertical = 0;
        TTriggerManager.Instance.EnableTriggersOnly(triggers);
        foreach (TTrigger t in triggers)
        {
            t.activated = true;
        }
    }

    public void SpawnTrain()
    {
        newTrain=(Train) Instantiate(trainPrefab, spawnPoint.position, spawnPoint.rotation);
        RespawnController.Instance.Train =newTrain.transform;
        GameController.Instance.AddTrains(newTrain);
        // PlayerPoint follows the new train, and the train is then placed under RootGame.
        PlayerPoint.SetParent(newTrain.transform);
        newTrain.transform.SetParent(RootGame);
        DepoDestroyer.Instance.Player = newTrain.transform;
        if (gObjectsToActivate.Count > 0)
        {
            foreach (GameObject o in gObjectsToActivate)
            {
                o.SetActive(true);
            }
        }
        if (gObjectsToDeactivate.Count > 0)
        {
            foreach (GameObject o in gObjectsToDeactivate)
            {
                o.SetActive(false);
            }
        }
        // Holders are refreshed and the first settings applied before StartTrain, then the doors
        // are updated for the new train.
        GameController.Instance.UpdateHolders();
        SetFirstSettings();
        GameController.Instance.StartTrain();
        DoorsController.Instance.UpdateDoors();
    }
    public void RespawnTrain()
    {
        reverse = true;

        GameController.Instance.StartTrain();
        // Only trains[0] is repositioned, so a train must already have been spawned and
        // registered.
        GameController.Instance.trains[0].transform.position = spawnPoint.position;
        GameController.Instance.trains[0].transform.rotation = spawnPoint.rotation;
        SetFirstSettings();

        GameController.Instance.StartTrain();
        if (gObjectsToActivate.Count > 0)
        {
            foreach (GameObject o in gObjectsToActivate)
            {
                o.SetActive(true);
            }
        }
        if (gObjectsToDeactivate.Count > 0)
        {
            foreach (GameObject o in gObjectsToDeactivate)
            {
                o.SetActive(false);
            }
        }

        GameController.Instance.StartTrain();
    }

}

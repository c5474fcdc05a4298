/*
 * Tracks the passengers riding a train and sends them off at stations. Passengers join through
 * OnPassangerComes, which reparents them and bumps the GameController counters.
 * MarkPassangersForRelease picks those bound elsewhere. While the train is stopped with its doors
 * open, Update calls ReleasePassangers every frame to walk them out through an exit node or a
 * station spawn point. Exit nodes are cached from the train's children in Start.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrainPassangersHolder : MonoBehaviour {

    public int capacity;
    private Train train;
    public List<Transform> targets;

    public List<PassangerController> passangers;
    public List<PassangerController> passangersForRelease;
    public int count
    {
        get
        {
            return passangers.Count;
        }
    }

    void Start()
    {
        train = GetComponentInParent<Train>();
        // Inactive target transforms are dropped once at start and are not restored by this code
        // if activated later.
        if (targets.Count > 0)
        {
            RemoveInActiveTargets();
        }

        tcm =new List<ExitNode>(train.GetComponentsInChildren<ExitNode>());

    }
    private List<ExitNode> tcm;

    /// <summary>
    /// Inactive entries are collected first and removed afterwards, because removing from targets
    /// inside its own foreach would throw.
    /// </summary>
    void RemoveInActiveTargets()
    {
        List<Transform> list = new List<Transform>();
        foreach (Transform t in targets)
        {
            if (!t.gameObject.activeSelf)
            {
                list.Add(t);
            }
        }

        foreach (Transform t in list)
        {
            targets.Remove(t);
        }
    }

    /// <summary>
    /// Sorts targets in place with a comparer built around pos and returns the first; an empty list
    /// throws ArgumentOutOfRangeException.
    /// </summary>
    public Transform GetTarget(Vector3 pos)
    {
      
        Utils.TransformDistanceCompararer compararer = new Utils.TransformDistanceCompararer(pos);
        targets.Sort(compararer);
        return targets[0];
    }

    public void OnPassangerComes(PassangerController passanger)
    {
       
        // Reparenting happens before the duplicate check, so a duplicate arrival is still moved
        // under this holder before the exception.
        passanger.transform.parent = transform;
        if (!passangers.Contains(passanger))
        {
           
            passangers.Add(passanger);
            GameController.Instance.passangersTransfered++;
            GameController.Instance.passangersInTrain++;

        }
        else
        {
            throw new UnityException("Passanger already inside");
        }
    }

    void Update()
    {
        // In the editor, pressing K runs a release regardless of train or door state.
        if (Application.isEditor)
            if (Input.GetKeyDown(KeyCode.K))
                ReleasePassangers();

        if (GameController.Instance.IsTrainStopped)
        {
            if (DoorsController.Instance.isOpenDoors())
            {
                ReleasePassangers();
            }
        }
    }

    /// <summary>
    /// Rebuilds the list from scratch, so earlier marks are dropped; only passengers whose station
    /// differs from the train's current station are kept.
    /// </summary>
    public void MarkPassangersForRelease()
    {
        int temp=0;
        if (passangers.Count != 0)
        {
            temp = passangers.Count;
        }
        else
        {
            temp = 0;
        }

        passangersForRelease = new List<PassangerController>();
        if (temp > 0)
        {
            foreach (PassangerController passanger in passangers)
            {
                if (passangersForRelease.Count < temp && passanger.station != train.currentStation)
                {
                    passangersForRelease.Add(passanger);
                }
            }
        }
    }

    /// <summary>
    /// Repeated calls each frame do not resend a passenger: each one sent is switched to
    /// goindOutside and given the current station, and both fail the check next time.
    /// </summary>
    void ReleasePassangers()
    {
        List<PassangerController> forRelease = new List<PassangerController>();
        foreach (PassangerController p in passangersForRelease)
        {
            Transform t = GetNearestExitNode(p.transform.position);
                if (p.state == PassangerController.PState.idleInside && p.station != train.currentStation)
                {
                    p.state = PassangerController.PState.goindOutside;
                    p.station = train.currentStation;
                    forRelease.Add(p);
                    p.transform.parent = train.currentStation.transform;

                    if (t != null)
                    {

                        p.StartCoroutine("GoAway", t);
                       
                    }
                    else
                    {
                        // Random.Range with int bounds excludes the upper bound, so any index of
                        // spawnPoints can be picked.
                        p.StartCoroutine("GoAway", train.currentStation.spawnPoints[UnityEngine.Random.Range(0,train.currentStation.spawnPoints.Length)]);
                }
                }
        }
        // Passengers leave the passangers list only after the loop. passangersForRelease keeps
        // them, and the state check skips them later.
        if (forRelease.Count > 0)
        {
            foreach (PassangerController p in forRelease)
            {
                passangers.Remove(p);
                if (GameController.Instance.passangersInTrain < 0)
                {
                    GameController.Instance.passangersInTrain = 0;

                }
            }
        }
    }

    /// <summary>
    /// With doors on both station sides, every cached node is a candidate. Otherwise left nodes are
    /// used when the left doors are open (checked first), then right nodes. No station or no open
    /// side yields null, and a side with no matching node makes t[0] throw.
    /// </summary>
    Transform GetNearestExitNode(Vector3 pos)
    {
        if (train.currentStation != null)
        {
            if (train.currentStation.leftDoors && train.currentStation.rightDoors)
            {
                List<Transform> t = new List<Transform>();
                foreach (var item in tcm)
                {
                    t.Add(item.transform);
                }
                Utils.TransformDistanceCompararer compararer = new Utils.TransformDistanceCompararer(pos);
                t.Sort(compararer);

                return t[0];
            }
            else
            {
                if (DoorsController.Instance.isLeftDoorsOpen())
                {
                    List<Transform> t = new List<Transform>();
                    foreach (var item in tcm)
                    {
                        if(item.left)
                        t.Add(item.transform);
                    }
                    Utils.TransformDistanceCompararer compararer = new Utils.TransformDistanceCompararer(pos);
                    t.Sort(compararer);

                    return t[0];
                }
                if (DoorsController.Instance.isRightDoorsOpen())
                {
                    List<Transform> t = new List<Transform>();
                    foreach (var item in tcm)
                    {
                        if(!item.left)
                        t.Add(item.transform);
                    }
                    Utils.TransformDistanceCompararer compararer = new Utils.TransformDistanceCompararer(pos);
                    t.Sort(compararer);

                    return t[0];
                }
            }
        }
        return null;
    }

    void OnTriggerEnter(Collider col)
    {
        // Any collider with a PassangerController on it or above it triggers that passenger's
        // OnReach.
        PassangerController p = col.GetComponentInParent<PassangerController>();
        if (p)
        {
            p.OnReach();
        }
    }
}

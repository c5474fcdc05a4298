/*
 * Debug shortcuts. At start, a build flag can add a large amount of experience. In the editor
 * only, keys toggle autobot mode, skip the tutorial and add experience. Holding W forces speed 100
 * and zero tickets, and releasing W restores speed 20.
 */
using UnityEngine;

public class Cheat : MonoBehaviour {

	// Use this for initialization
	void Start () {

        if(AMConfigsParser.AMBuildParamsInside.unlock)
        {
            Stats.Exp += 123499999;
        }
	
	}
	
	// Update is called once per frame
	void Update () {

        if(Application.isEditor)
        {
            if(Input.GetKeyDown(KeyCode.S))
            {
                UISpeedLeveler.autobotMode = !UISpeedLeveler.autobotMode;
            }

            if(Input.GetKeyDown(KeyCode.T))
            {
                Tutorial.isFirstTime = false;
            }

            if(Input.GetKeyDown(KeyCode.R))
            {
                Stats.Exp += 99999;
            }

            if(Input.GetKey(KeyCode.W))
            {
                Train.player.trainController.speed = 100;
                GameController.Instance.tickets = 0;
            }
            if(Input.GetKeyUp(KeyCode.W))
            {
                Train.player.trainController.speed = 20;
            }
        }
	}
}

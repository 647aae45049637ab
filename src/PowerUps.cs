/*
 * Hides the pickup's first child model, then after ShowAgainIn seconds shows it again at a random
 * waypoint from the player's WayPoints, alternating between its two lists each time.
 */
using UnityEngine;
using System.Collections;

public class PowerUps : MonoBehaviour {
    WayPoints wayPoints;
    /// <summary>
    /// Starts false, so the first placement picks from wayPointList2, the next from wayPointList,
    /// and so on.
    /// </summary>
    bool switchWayPoints;

    public float ShowAgainIn = 3;

	// Use this for initialization
	void Start () {
        wayPoints = GameObject.FindGameObjectWithTag("Player").GetComponent<WayPoints>();
        //disable the model
        transform.GetChild(0).gameObject.SetActive(false);
        StartCoroutine(SwitchPositionPowerUp());
    }

    /// <summary>
    /// Each call starts a new coroutine, and any earlier one still waiting keeps running alongside
    /// it.
    /// </summary>
    public void UsePowerUp()
    {
        //disable the model
        transform.GetChild(0).gameObject.SetActive(false);
        StartCoroutine(SwitchPositionPowerUp());
    }

    IEnumerator SwitchPositionPowerUp() {
        yield return new WaitForSeconds(ShowAgainIn);

        //Enable the model
        transform.GetChild(0).gameObject.SetActive(true);

        //Switch the position
        if (switchWayPoints)
        {
            transform.position = wayPoints.wayPointList[UnityEngine.Random.Range(0, wayPoints.wayPointList.Length)].position;
            switchWayPoints = false;
        
        }else
        {
            transform.position = wayPoints.wayPointList2[UnityEngine.Random.Range(0, wayPoints.wayPointList2.Length)].position;
            switchWayPoints = true;
        }

        
    }
}

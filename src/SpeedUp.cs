/*
 * Every changeSpeedIn seconds while the game runs, raises the sibling WayPoints speed by addSpeed,
 * unless that would pass maxSpeed.
 */
using UnityEngine;

public class SpeedUp : MonoBehaviour {
    WayPoints wayPoints;
    float startInterval;
    public float changeSpeedIn = 10;
    public float addSpeed = 2;
    private void Start()
    {
        wayPoints = transform.GetComponent<WayPoints>();
        startInterval = changeSpeedIn;
    }

    // Update is called once per frame
    void Update () {
	    if(!GameManager.Instance.GameIsOver)
        {
            changeSpeedIn -= Time.deltaTime;

            if(changeSpeedIn <=0)
            {
                changeSpeedIn = startInterval;

                float suggestSpeed = wayPoints.speed + addSpeed;

                // Example: speed 19, addSpeed 2 and maxSpeed 20 give 21, so speed stays 19 instead
                // of being clamped to 20.
                if (suggestSpeed <= wayPoints.maxSpeed)
                {
                    wayPoints.speed = suggestSpeed;
                }
            }
        }
	}
}

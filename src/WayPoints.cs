using UnityEngine;

/// <summary>
/// Drives towards one lane point at a time, by index. Both lanes share currentWayPoint, so
/// wayPointList2 needs at least as many points as wayPointList.
/// </summary>
public class WayPoints : MonoBehaviour {
    public Transform[] wayPointList;
    public Transform[] wayPointList2;

    public int currentWayPoint = 0;

    Transform targetWayPoint;

    public float speed = 4;
    public float maxSpeed = 20;
    public float turnSpeed = 8;

    public bool loop;

    public bool switchLine;
    public bool autoSwitchLines;

    public enum DirectionEnum {clockwise,antiClockwise};

    public DirectionEnum driveDirection;

    bool switchingAllowed = true;

    float timeToSwitch;

    // Use this for initialization
    void Start()
    {
        setCurrentWayPoint();
        // The first automatic lane switch comes after 5 to 20 seconds.
        timeToSwitch = Random.Range(5f, 20f);
    }

	// Update is called once per frame
	void Update () {

        if(!GameManager.Instance.GameIsOver)
        {
            timeToSwitch -= Time.deltaTime;
            //if Autoswitch is turned on and it's not too soon to switch
            if (timeToSwitch <= 0 && autoSwitchLines && switchingAllowed)
            {
                //time to swtich
                timeToSwitch = Random.Range(5f, 20f);
                //Then switch.
                switchLine = !switchLine;
            }

            //This is only for AI, we do not want a player switching away before starting
            if (tag != "Player")
            {
                //get all cars
                var cars = GameObject.FindGameObjectsWithTag("Enemy");
                if (cars.Length > 1)
                {
                    // One other enemy closer than 7 units is enough to refuse, so stop looking.
                    for (int i = 0; i < cars.Length; i++)
                    {
                        //If this carid is not this instance
                        if (gameObject.GetInstanceID() != cars[i].GetInstanceID())
                        {
                            //check if the other car is far enough away
                            if (Vector3.Distance(this.transform.position, cars[i].transform.position) > 7)
                            {
                                switchingAllowed = true;
                            }
                            else
                            {
                                switchingAllowed = false;
                                break;
                            }
                        }
                    }
                }
            }

            //Drive along the waypoints
            if (!loop)
            {
                // Without loop, the car stands still once the index has passed either end of the
                // list.
                if (currentWayPoint >= wayPointList.Length || currentWayPoint < 0)
                {
                    //Stop!
                }
                else
                {
                    // The target is chosen lazily on the first frame, from the index set in Start.
                    if (targetWayPoint == null)
                    {
                        targetWayPoint = switchLine == false ? wayPointList[currentWayPoint] : wayPointList2[currentWayPoint];
                    }

                    drive();
                }
            }
            else
            {
                if (targetWayPoint == null)
                {
                    targetWayPoint = switchLine == false ? wayPointList[currentWayPoint] : wayPointList2[currentWayPoint];
                }
                drive();
            }
        }
	}

    public void setCurrentWayPoint()
    {
        if(driveDirection == DirectionEnum.clockwise)
        {
            currentWayPoint = 0;
        }else if(driveDirection == DirectionEnum.antiClockwise)
        {
            currentWayPoint = wayPointList.Length - 1;
        }
    }

    void drive()
    {
       if(driveDirection == DirectionEnum.clockwise)
        {
            //Do we need to turn?
            transform.forward = Vector3.RotateTowards(transform.forward, targetWayPoint.position - transform.position, turnSpeed * Time.deltaTime, 0.0f);

            //Work out if we are close enough to the waypoint, if so move onto the next way point.
            transform.position = Vector3.MoveTowards(transform.position, targetWayPoint.position, speed * Time.deltaTime);

            // Exact equality works because MoveTowards returns the target itself once it is within
            // one step.
            if (transform.position == targetWayPoint.position)
            {
                currentWayPoint++;

                if (currentWayPoint < wayPointList.Length)
                {
                    targetWayPoint = switchLine == false ? wayPointList[currentWayPoint] : wayPointList2[currentWayPoint];
                }

                // Example with 5 points: reaching index 4 makes the index 5, so the car retargets
                // point 0 and the index resets to 0.
                if (currentWayPoint >= wayPointList.Length && loop)
                {
                    //Reset way point so that it loops round..
                    targetWayPoint = switchLine == false ? wayPointList[0] : wayPointList2[0];
                    setCurrentWayPoint();
                }
            }
        }

       if(driveDirection == DirectionEnum.antiClockwise)
        {
            //Do we need to turn?
            transform.forward = Vector3.RotateTowards(transform.forward, targetWayPoint.position - transform.position, turnSpeed * Time.deltaTime, 0.0f);

            //Work out if we are close enough to the waypoint, if so move onto the next way point.
            transform.position = Vector3.MoveTowards(transform.position, targetWayPoint.position, speed * Time.deltaTime);

            if (transform.position == targetWayPoint.position)
            {
                currentWayPoint--;

                // Example with 5 points: reaching index 0 makes the index -1, and with loop the car
                // retargets point 4.
                if (currentWayPoint >= 0)
                {
                    targetWayPoint = switchLine == false ? wayPointList[currentWayPoint] : wayPointList2[currentWayPoint];
                }

                // After a wrap, setCurrentWayPoint puts the index back at the last point.
                if (currentWayPoint < 0 && loop)
                {
                    //Reset way point so that it loops round..
                    targetWayPoint = switchLine == false ? wayPointList[wayPointList.Length - 1] : wayPointList2[wayPointList2.Length - 1];
                    setCurrentWayPoint();
                }
            }
        }
    }

    //Only used for visualising in editor
   void  OnDrawGizmos()
    {
        // Blue marks the first lane. Only consecutive points are joined, so no closing segment is
        // drawn.
        for (int i = 0; i < wayPointList.Length; i++)
        {
            Gizmos.color = Color.blue;
         
            if(i+1 < wayPointList.Length)
                Gizmos.DrawLine(wayPointList[i].position, wayPointList[i + 1].position);
        }

        for (int i = 0; i < wayPointList2.Length; i++)
        {
            // Red marks the second lane.
            Gizmos.color = Color.red;
            if (i + 1 < wayPointList2.Length)
                Gizmos.DrawLine(wayPointList2[i].position, wayPointList2[i + 1].position);
        }
    }
}

using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Pool of inactive enemy cars. Awake stores this in Instance, so the last pool to wake is the one
/// other scripts reach.
/// </summary>
public class EnemyPooling : MonoBehaviour {
    [HideInInspector]
    public static EnemyPooling Instance;
    public GameObject currentEnemy;
    public GameObject[] prefabEnemies;
    public int precreate = 3;

    public int maxOnStreet = 3;

    Stack<GameObject> enemyCars = new Stack<GameObject>();

    public Stack<GameObject> EnemyCars
    {
        get { return enemyCars; }
        set { enemyCars = value; }
    }

    void Awake()
    {
        Instance = this;
    }

	// Use this for initialization
	void Start () {
        if (!currentEnemy)
            Debug.LogError("Please set the Current enemy car..");

            
        CreateCars(precreate);
    }

    //This creates enemy cars into a pool
    public void CreateCars(int numof)
    {
        for (int k = 0; k < numof; k++)
        {
            // The int overload of Random.Range excludes the upper bound, so any prefab index can
            // be picked. An empty prefab array throws here.
            var rndnum = Random.Range(0, prefabEnemies.Length);
            GameObject car = Instantiate(prefabEnemies[rndnum]);
            // Every pooled car shares the lane arrays of currentEnemy. Start only logs when it is
            // missing, so a null currentEnemy throws here.
            car.GetComponent<WayPoints>().wayPointList = currentEnemy.GetComponent<WayPoints>().wayPointList;
            car.GetComponent<WayPoints>().wayPointList2 = currentEnemy.GetComponent<WayPoints>().wayPointList2;
            // Each car gets its own fixed starting speed between 1 and 7.
            car.GetComponent<WayPoints>().speed = Random.Range(1f, 7f);

            //Disable the car before we use it
            car.SetActive(false);
            
            //Add it into the stack
            enemyCars.Push(car);
        }
    }

    public void SpawnEnemy()
    {
        //Get the number of cars on the street
        int numOfCarsOnStreet = GameObject.FindGameObjectsWithTag("Enemy").Length;

        //make sure there's not too many cars on the street.
        if (numOfCarsOnStreet < maxOnStreet)
        {
            //Create more cars
            if (enemyCars.Count == 0)
            {
                // Refill before popping, because Pop on an empty stack throws.
                CreateCars(precreate);
            }
            
            StartCoroutine(activateCar(enemyCars.Pop()));
        }
    }


    IEnumerator activateCar(GameObject car)
    {
        //Create a little bit of breathing space between activated cars
        yield return new WaitForSeconds(0.5f);

        // The car stays inactive and this retries every 3 seconds until the spacing check passes.
        // It can wait indefinitely.
        while (!checkSpace())
        { 
            yield return new WaitForSeconds(3f);
        }
        car.SetActive(true);
    }

    //Create some spacing between cars
    bool checkSpace() {

        bool switchAllowed = true;
        var cars = GameObject.FindGameObjectsWithTag("Enemy");
        // With no enemy on the street, the spacing check always passes.
        if (cars.Length > 0)
        {
            for (int i = 0; i < cars.Length; i++)
            {
                //If this carid is not this instance
                if (GetInstanceID() != cars[i].GetInstanceID())
                {
                    //check if the car is far enough away
                    if (Vector3.Distance(this.transform.position, cars[i].transform.position) > 7)
                    {
                        switchAllowed = true;
                    }
                    else
                    {
                        switchAllowed = false;
                        // One enemy closer than 7 units is enough to refuse, so stop looking.
                        break;
                    }
                }
            }
        }
        return switchAllowed;
    }
}

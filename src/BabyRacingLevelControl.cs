using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The race's level control: the race starts with the level and is over when GameTime runs out.
/// It keeps coins and points on the HUD and puts a car that went into the water back on the track.
/// </summary>
public class BabyRacingLevelControl : GameManager
{
	public GameObject currentCar;

	public bool GameStartet;

	public bool underwater;

	public int CoinAmount;

	public int Points;

	public float GameTime = 120f;

	public int CoinPoints = 100;

	public Text PointsGUI;

	public Text CoinsGUI;

	public GameObject ArchivementPopup;

	public Transform[] RespawnPoints;

	public float RespawnDelay = 2f;

	private void Start()
	{
		this.GameStartet = true;
	}

	private void Update()
	{
		if (this.GameStartet && !this.GameIsOver)
		{
			this.GameTime -= Time.deltaTime;
			if (this.GameTime <= 0f)
			{
				this.GameTime = 0f;
				this.GameIsOver = true;
			}
		}
	}

	public void PointCollect()
	{
		this.Points += this.CoinPoints;
	}

	public void UpdatePoints()
	{
		this.PointsGUI.text = this.Points.ToString();
	}

	public void UpdateCoins()
	{
		this.CoinsGUI.text = this.CoinAmount.ToString();
	}

	public void ArchivementUnlocked()
	{
		this.ArchivementPopup.SetActive(true);
		this.UpdatePoints();
	}

	public void RespawnAtPosition(Transform car)
	{
		base.StartCoroutine(this.Respawn(car, car.position));
	}

	private IEnumerator Respawn(Transform car, Vector3 entry)
	{
		// Meanwhile the camera follows the splash.
		yield return new WaitForSeconds(this.RespawnDelay);
		Transform nearest = this.RespawnPoints[0];
		foreach (Transform point in this.RespawnPoints)
		{
			if (Vector3.Distance(point.position, entry) < Vector3.Distance(nearest.position, entry))
			{
				nearest = point;
			}
		}
		car.position = nearest.position;
		car.rotation = nearest.rotation;
		Rigidbody rigid = car.GetComponent<Rigidbody>();
		rigid.velocity = Vector3.zero;
		rigid.angularVelocity = Vector3.zero;
		this.underwater = false;
		Camera.main.GetComponent<RCCCarCamera>().playerCar = car;
	}
}

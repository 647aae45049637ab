/*
 * Handles what the player's car collects or hits through trigger contacts and keeps its boost
 * input in step. OnTriggerEnter sorts colliders by tag into coins, clocks, boosts, helmets,
 * catapults and water, and each handler updates counters on the GameManager, plays effects, shows
 * a floating text through SpawnPoints and destroys the pickup. UpdateMe holds
 * CarControl.boostInput at 3 while BoostOn lasts and otherwise eases it back to 1. Boosts either
 * fire at once or are stored and spent through UseBoost, depending on boostpickup.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class BabyRacingCoinManager : OverridableMonoBehaviour
{
	public BabyRacingLevelControl GameManager;

	public GameObject CoinPickUpEffect;

	public GameObject PointFeedBack;

	public Transform splashPrefab;

	public RCCCarCamera FollowScript;

	public bool BoostOn;

	public float BoostMultiplier;

	public int NormalMaxSpeed = 80;

	public int BoostMaxSpeed = 450;

	public float BoostEnabledTime;

	public float boosttimepassed;

	public RCCCarControllerV2 CarControl;

	public AudioClip CoinCollectSound;

	public AudioClip ClockCollectSound;

	public AudioClip BoostCollectSound;

	public AudioClip HelmetCollectSound;

	public AudioSource CollectAudio;

	public Rigidbody CarRigid;

	public Canvas canvas;

	public RectTransform coinTarget;

	public RectTransform timeTarget;

	public RectTransform boostTarget;

	public Camera cam;

	public GameObject BoostFire;

	public int boostplusamount = 3;

	public BabyRaceStuntManager stuntmanager;

	public StuntBoostContol boostcontrol;

	public bool boostpickup;

	public Text boostamountGUI;

	public int boostamount = 1;

	private void Start()
	{
		this.cam = Camera.main;
		this.FollowScript = this.cam.GetComponent<RCCCarCamera>();
		// Outside 2D mode the inspector speed caps are replaced by 200 and 400.
		if (!this.CarControl.TwoDMode)
		{
			this.NormalMaxSpeed = 200;
			this.BoostMaxSpeed = 400;
		}
		// Added at runtime, so the sounds below need no AudioSource set up on the object.
		this.CollectAudio = base.gameObject.AddComponent<AudioSource>();
		this.BoostFire.SetActive(false);
		if (this.boostpickup)
		{
			this.boostamountGUI.text = "x" + this.boostamount.ToString();
		}
	}

	public override void UpdateMe()
	{
		if (this.BoostOn)
		{
			if (this.CarControl.boostInput != 3f)
			{
				this.CarControl.boostInput = 3f;
			}
			// Counts seconds down; a boosttimepassed of 2 ends the boost after about 120 frames at
			// 60 fps.
			this.boosttimepassed -= Time.deltaTime;
			if (this.boosttimepassed <= 0f)
			{
				this.BoostOn = false;
				this.BoostFire.SetActive(false);
				return;
			}
		}
		else
		{
			// Eases back at 10 per second: from 3 it takes 0.2 s, and the first frame it is at or
			// below 1 it is pinned to exactly 1.
			if (this.CarControl.boostInput > 1f)
			{
				this.CarControl.boostInput -= Time.deltaTime * 10f;
				return;
			}
			this.CarControl.boostInput = 1f;
		}
	}

	public void SpawnPoints(string prefix, int amount, string text, Vector3 pos)
	{
		// Keeps one feedback text on screen: an existing TextFeedBack(Clone) is removed before a
		// new one is made.
		if (GameObject.Find("TextFeedBack(Clone)") != null)
		{
			UnityEngine.Object.Destroy(GameObject.Find("TextFeedBack(Clone)"));
		}
		GameObject feedback = UnityEngine.Object.Instantiate(this.PointFeedBack, Vector3.zero, this.canvas.transform.rotation);
		feedback.transform.parent = this.canvas.transform;
		Text feedbackText = feedback.GetComponentInChildren<Text>();
		// For example, prefix "+ ", amount 30 and text " sec!" give "+ 30 sec!".
		feedbackText.text = prefix + amount.ToString() + text;
		FollowTarget follow = feedback.GetComponent<FollowTarget>();
		follow.target = this.GameManager.currentCar.transform;
		follow.offset = new Vector3(0f, 7.5f, 0f);
		follow.endposition = pos;
		follow.canvas = this.canvas;
		follow.lookatcamera = this.cam;
		follow.SetPosition();
	}

	private void OnTriggerEnter(Collider other)
	{
		// Pickups and catapults count only after GameStartet; water is handled even before then.
		if (this.GameManager.GameStartet)
		{
			if (other.gameObject.CompareTag("Coin"))
			{
				this.CollectCoin(other);
			}
			if (other.gameObject.CompareTag("Clock"))
			{
				this.CollectTime(other);
			}
			if (other.gameObject.CompareTag("Boost"))
			{
				this.EnableBoost(other);
			}
			if (other.gameObject.CompareTag("Helmet"))
			{
				this.CollectHelemt(other);
			}
			if (other.CompareTag("catapult"))
			{
				other.GetComponent<Animator>().SetBool("Do", true);
			}
		}
		if (other.gameObject.CompareTag("Water"))
		{
			Transform splash = UnityEngine.Object.Instantiate(this.splashPrefab, base.transform.position, Quaternion.Euler(90f, 0f, 0f));
			this.GameManager.underwater = true;
			// The camera now follows the splash rather than the car.
			this.FollowScript.playerCar = splash;
			if (this.GameManager.GameStartet && !this.GameManager.GameIsOver)
			{
				this.WaterDive();
			}
		}
	}

	private void CollectCoin(Collider Coin)
	{
		this.stuntmanager.PlayRandomVoice();
		this.GameManager.CoinAmount++;
		UnityEngine.Object.Instantiate(this.CoinPickUpEffect, base.transform.position, base.transform.rotation);
		this.SpawnPoints("+ ", 1, string.Empty, this.coinTarget.localPosition);
		UnityEngine.Object.Destroy(Coin.gameObject);
		// Coins always count, but points are added only outside 2D mode.
		if (!this.CarControl.TwoDMode)
		{
			this.GameManager.PointCollect();
			this.GameManager.UpdatePoints();
		}
		this.GameManager.UpdateCoins();
	}

	private void CollectTime(Collider Clock)
	{
		this.CollectAudio.PlayOneShot(this.ClockCollectSound);
		if (!this.CarControl.TwoDMode)
		{
			// A clock adds 30 seconds in 3D mode and 3 in 2D mode; the text below shows the same
			// figure.
			this.GameManager.GameTime += 30f;
		}
		else
		{
			this.GameManager.GameTime += 3f;
		}
		UnityEngine.Object.Instantiate(this.CoinPickUpEffect, base.transform.position, base.transform.rotation);
		if (!this.CarControl.TwoDMode)
		{
			this.SpawnPoints("+ ", 30, " sec!", this.timeTarget.localPosition);
		}
		else
		{
			this.SpawnPoints("+ ", 3, " sec!", this.timeTarget.localPosition);
		}
		UnityEngine.Object.Destroy(Clock.gameObject);
	}

	private void CollectHelemt(Collider Helmet)
	{
		UnityEngine.Object.Instantiate(this.CoinPickUpEffect, base.transform.position, base.transform.rotation);
		this.GameManager.Points += 1000;
		this.GameManager.ArchivementUnlocked();
		this.CollectAudio.PlayOneShot(this.HelmetCollectSound);
		UnityEngine.Object.Destroy(Helmet.gameObject);
	}

	private void EnableBoost(Collider Boost)
	{
		// Without boostpickup the boost fires at once; with it, the boost is only banked and the
		// on-screen count rises.
		if (!this.boostpickup)
		{
			this.boostcontrol.DoBoost();
		}
		else
		{
			this.boostamount++;
			this.boostamountGUI.text = "x" + this.boostamount.ToString();
		}
		UnityEngine.Object.Instantiate(this.CoinPickUpEffect, base.transform.position, base.transform.rotation);
		this.SpawnPoints(string.Empty, 1, "x Boost!", this.boostTarget.localPosition);
		UnityEngine.Object.Destroy(Boost.gameObject);
	}

	private void WaterDive()
	{
		this.GameManager.RespawnAtPosition(base.transform);
	}

	public void UseBoost()
	{
		// Spends one banked boost, only if one is left and boostcontrol has none running.
		if (this.boostamount >= 1 && !this.boostcontrol.BoostActive)
		{
			this.boostamount--;
			this.boostamountGUI.text = "x" + this.boostamount.ToString();
			this.boostcontrol.DoBoost();
		}
	}
}

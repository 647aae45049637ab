using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The race scene, built from the game's classes as the Unity scene holds them.
/// </summary>
public class RaceScene
{
	public Camera Camera;
	public Canvas Canvas;
	public BabyRacingLevelControl Level;
	public BabyRacingCoinManager Car;
	public Collider Coin, Clock, Boost, Helmet, Catapult, Water, Wreck;
	public WheelCollider Wheel;
	public MeshRenderer Suit;
	public Eye_Twinker Eyes;
	public Transform[] LaneA, LaneB;
	public WayPoints LaneCar, Enemy;
	public EnemyPooling Pool;
	public PowerUps PowerUp;
	public LerpTransform Balloon;
	public Rotate Flag;
	public GlobalVariables Settings;
	public QualatraLevelLogs Logs;

	public RaceScene()
	{
		GameObject cam = Make("Main Camera", new Vector3(0f, 10f, -20f), null, "MainCamera");
		this.Camera = cam.AddComponent<Camera>();
		cam.AddComponent<RCCCarCamera>();
		this.Canvas = Make("Canvas", new Vector3(960f, 540f, 0f)).AddComponent<Canvas>();
		this.Level = Make("Level", Vector3.zero).AddComponent<BabyRacingLevelControl>();
		this.Level.PointsGUI = this.Hud("Points", 700f, 450f).AddComponent<Text>();
		this.Level.CoinsGUI = this.Hud("Coins", -700f, 450f).AddComponent<Text>();
		this.Level.ArchivementPopup = this.Hud("Achievement", 0f, 0f);
		this.Level.ArchivementPopup.SetActive(false);
		this.Level.RespawnPoints = new[] { Make("Respawn start", Vector3.zero).transform, Make("Respawn bridge", new Vector3(0f, 0f, 100f)).transform };

		GameObject car = Make("BabyCar", new Vector3(0f, 0f, 5f));
		this.Level.currentCar = car;
		car.AddComponent<Rigidbody>();
		this.Car = car.AddComponent<BabyRacingCoinManager>();
		this.Car.GameManager = this.Level;
		this.Car.CarControl = car.AddComponent<RCCCarControllerV2>();
		this.Car.CarRigid = car.GetComponent<Rigidbody>();
		this.Car.canvas = this.Canvas;
		this.Car.coinTarget = (RectTransform)this.Hud("CoinTarget", -800f, 450f).transform;
		this.Car.timeTarget = (RectTransform)this.Hud("TimeTarget", 0f, 450f).transform;
		this.Car.boostTarget = (RectTransform)this.Hud("BoostTarget", 800f, -450f).transform;
		this.Car.boostamountGUI = this.Hud("BoostAmount", 800f, -400f).AddComponent<Text>();
		this.Car.boostpickup = true;
		this.Car.BoostEnabledTime = 2f;
		this.Car.BoostFire = Make("BoostFire", new Vector3(0f, 0f, 3f), car);
		this.Car.ClockCollectSound = new AudioClip { name = "tick" };
		this.Car.HelmetCollectSound = new AudioClip { name = "fanfare" };
		this.Car.CoinPickUpEffect = Frames.Prefab(new GameObject("Sparkle"));
		this.Car.splashPrefab = Frames.Prefab(new GameObject("Splash")).transform;
		this.Car.PointFeedBack = Frames.Prefab(new GameObject("TextFeedBack", typeof(RectTransform)));
		this.Car.PointFeedBack.AddComponent<FollowTarget>();
		Make("Text", Vector3.zero, this.Car.PointFeedBack).AddComponent<Text>();
		this.Car.stuntmanager = car.AddComponent<BabyRaceStuntManager>();
		this.Car.stuntmanager.voices = new[] { new AudioClip { name = "wheee" }, new AudioClip { name = "yay" } };
		this.Car.boostcontrol = car.AddComponent<StuntBoostContol>();
		this.Car.boostcontrol.coinmanager = this.Car;

		this.Wheel = Make("Wheel", new Vector3(1f, -0.5f, 6f), car).AddComponent<WheelCollider>();
		this.Wheel.gameObject.AddComponent<BabyRaceWheelColliderDamage>();
		GameObject baby = Make("Baby", new Vector3(0f, 1f, 5f), car);
		this.Suit = baby.AddComponent<MeshRenderer>();
		baby.AddComponent<BabyRacetextureContolBaby>();
		this.Eyes = Make("Face", new Vector3(0f, 1.5f, 5f), baby).AddComponent<Eye_Twinker>();
		this.Eyes.CharacterMorpher = this.Eyes.gameObject.AddComponent<SkinnedMeshRenderer>();
		this.Eyes.EyeMorphCannelR = 1;
		this.Eyes.TwinkerInterval = 3f;
		this.Eyes.EyeCloseTime = 0.5f;

		this.Coin = Pickup("Coin");
		this.Clock = Pickup("Clock");
		this.Boost = Pickup("Boost");
		this.Helmet = Pickup("Helmet");
		this.Catapult = Pickup("catapult");
		this.Catapult.gameObject.AddComponent<Animator>();
		this.Water = Pickup("Water");
		this.Wreck = Pickup("demolition");
		this.Wreck.gameObject.AddComponent<BabyRaceDemolitionCar>();

		this.LaneA = Lane(new Vector3(50f, 0f, 0f), 20f);
		this.LaneB = Lane(new Vector3(47f, 0f, -3f), 26f);
		this.LaneCar = this.LaneDriver("LaneCar", new Vector3(45f, 0f, -5f), "Player");
		this.Enemy = this.LaneDriver("EnemyCar", new Vector3(75f, 0f, 25f), "Enemy");
		this.Enemy.driveDirection = WayPoints.DirectionEnum.antiClockwise;
		this.Enemy.autoSwitchLines = true;
		this.Enemy.gameObject.AddComponent<SpeedUp>();
		Vector3 spawn = new Vector3(60f, 0f, -30f);
		this.Pool = Make("EnemyPool", spawn).AddComponent<EnemyPooling>();
		this.Pool.currentEnemy = this.Enemy.gameObject;
		GameObject prefab = Frames.Prefab(new GameObject("EnemyCar") { tag = "Enemy" });
		prefab.transform.position = spawn;
		prefab.AddComponent<WayPoints>().loop = true;
		this.Pool.prefabEnemies = new[] { prefab };
		this.PowerUp = Make("PowerUp", new Vector3(0f, -10f, 0f)).AddComponent<PowerUps>();
		Make("Model", new Vector3(0f, -10f, 0f), this.PowerUp.gameObject);

		this.Balloon = Make("Balloon", new Vector3(0f, 20f, 0f)).AddComponent<LerpTransform>();
		this.Balloon.EndTransform = Make("Finish", new Vector3(0f, 20f, 100f)).transform;
		this.Balloon.LerpSpeed = 2f;
		this.Balloon.lerp = true;
		this.Flag = Make("Flag", new Vector3(0f, 5f, 100f)).AddComponent<Rotate>();
		this.Flag.speed = 90f;

		this.Settings = Make("_KC Global Variable - do not destroy", Vector3.zero).AddComponent<GlobalVariables>();
		this.Settings.global_app_name = "babyrace";
		this.Settings.global_app_query = "app_id=com.example.babyrace&app_ver=1&debug";
		this.Logs = Make("LevelLogs", Vector3.zero).AddComponent<QualatraLevelLogs>();
	}

	static GameObject Make(string name, Vector3 position, GameObject parent = null, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		go.transform.parent = parent ? parent.transform : null;
		go.transform.position = position;
		return go;
	}

	GameObject Hud(string name, float x, float y)
	{
		var go = new GameObject(name, typeof(RectTransform));
		go.transform.parent = this.Canvas.transform;
		go.transform.localPosition = new Vector3(x, y, 0f);
		return go;
	}

	static Collider Pickup(string tag)
	{
		return Make(tag, new Vector3(0f, 0f, 30f), null, tag).AddComponent<Collider>();
	}

	static Transform[] Lane(Vector3 corner, float size)
	{
		var points = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			points[i] = Make("Lane point", corner + new Vector3(i == 1 || i == 2 ? size : 0f, 0f, i >= 2 ? size : 0f)).transform;
		}
		return points;
	}

	WayPoints LaneDriver(string name, Vector3 position, string tag)
	{
		WayPoints driver = Make(name, position, null, tag).AddComponent<WayPoints>();
		driver.wayPointList = this.LaneA;
		driver.wayPointList2 = this.LaneB;
		driver.loop = true;
		return driver;
	}
}

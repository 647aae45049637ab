// The start: plays Unity's part for the race scene (frames, physics contacts, the HUD button, the
// game's other callers) and prints one line for each thing that happens.
using System;
using UnityEngine;

Frames.Reset();
bool online = Environment.GetEnvironmentVariable("http_proxy") != null;
Application.internetReachability = online ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
PlayerPrefs.SetInt("Dress", 8);
var s = new RaceScene();
GameObject car = s.Car.gameObject;
car.SendMessage("OnTriggerEnter", s.Coin);
Frames.Step(0.1f);
Console.WriteLine($"a coin before the start: {s.Level.CoinAmount} coins; the suit is {s.Suit.material.mainTexture.name}");

car.SendMessage("OnTriggerEnter", s.Coin);
Console.WriteLine($"coin: {s.Level.CoinsGUI.text} coins, {s.Level.PointsGUI.text} points, voice {s.Car.stuntmanager.voiceAudio.lastPlayed.name}");
Frames.Step(0.1f);
Console.WriteLine($"floating text at {GameObject.Find("TextFeedBack(Clone)").transform.localPosition}");
Frames.Run(1f, 0.1f);
Console.WriteLine($"floating text reached {s.Car.coinTarget.localPosition}: {GameObject.Find("TextFeedBack(Clone)") == null}");
car.SendMessage("OnTriggerEnter", s.Clock);
Console.WriteLine($"clock: {s.Level.GameTime:F1} s left");
car.SendMessage("OnTriggerEnter", s.Helmet);
car.SendMessage("OnTriggerEnter", s.Catapult);
Console.WriteLine($"helmet: {s.Level.PointsGUI.text} points, achievement shown {s.Level.ArchivementPopup.activeSelf}; catapult Do {s.Catapult.GetComponent<Animator>().GetBool("Do")}");

car.SendMessage("OnTriggerEnter", s.Boost);
Console.WriteLine($"boost picked up: {s.Car.boostamountGUI.text}");
s.Car.UseBoost();
s.Car.UseBoost();
Frames.Step(0.1f);
Console.WriteLine($"boost used: input {s.Car.CarControl.boostInput}, fire {s.Car.BoostFire.activeSelf}, {s.Car.boostamountGUI.text} left");
Frames.Run(2.5f, 0.1f);
Console.WriteLine($"boost over: input {s.Car.CarControl.boostInput}, fire {s.Car.BoostFire.activeSelf}");

s.Wheel.contact = new WheelHit { collider = s.Wreck, force = 40.5f };
Frames.Step(0.1f);
Console.WriteLine($"wheel on the wreck: health {s.Wreck.GetComponent<BabyRaceDemolitionCar>().health}, damaging {s.Wheel.GetComponent<BabyRaceWheelColliderDamage>().doingDamage}");
s.Wheel.contact.force = 70f;
Frames.Step(0.1f);
s.Wheel.contact = default;
Frames.Step(0.1f);
Console.WriteLine($"wreck gone {s.Wreck == null}; wheel off the ground, damaging {s.Wheel.GetComponent<BabyRaceWheelColliderDamage>().doingDamage}");

car.transform.position = new Vector3(5f, 0f, 90f);
car.SendMessage("OnTriggerEnter", s.Water);
Console.WriteLine($"water: camera follows {s.Camera.GetComponent<RCCCarCamera>().playerCar.name}, underwater {s.Level.underwater}");
Frames.Run(2.1f, 0.1f);
Console.WriteLine($"respawned at {car.transform.position}, camera follows {s.Camera.GetComponent<RCCCarCamera>().playerCar.name}, underwater {s.Level.underwater}");

s.Eyes.CloseLeftEye();
Console.WriteLine($"left eye closed {s.Eyes.leftEye}, eye weight {s.Eyes.CharacterMorpher.GetBlendShapeWeight(0)}");
s.LaneCar.switchLine = true;
s.Pool.SpawnEnemy();
s.PowerUp.UsePowerUp();
Frames.Run(4f, 0.1f);
Console.WriteLine($"left eye open {!s.Eyes.leftEye}; lane car at {s.LaneCar.transform.position}; {GameObject.FindGameObjectsWithTag("Enemy").Length} enemies on the street; power-up shown at {s.PowerUp.transform.position}");
Frames.Run(7f, 0.1f);
Console.WriteLine($"enemy speed {s.Enemy.speed}; balloon at {s.Balloon.transform.position}; flag facing {s.Flag.transform.forward}");
Frames.DrawGizmos();
Console.WriteLine($"gizmos: {Gizmos.lines.FindAll(l => l.color == Color.blue).Count} blue and {Gizmos.lines.FindAll(l => l.color == Color.red).Count} red lane lines");

s.Logs.makeLog(3, 1, "success");
for (int i = 0; online && i < 100; i++)
{
	Frames.Step(0.02f);
	System.Threading.Thread.Sleep(20);
}
Console.WriteLine(online ? "level log sent through the proxy" : "device offline: no level log sent");
Frames.Run(s.Level.GameTime + 0.5f, 0.5f);
car.SendMessage("OnTriggerEnter", s.Water);
Frames.Run(3f, 0.1f);
Console.WriteLine($"race over {s.Level.GameIsOver}; water after the race: underwater {s.Level.underwater}, car left at {car.transform.position}");
Frames.LoadScene();
Console.WriteLine($"next scene: level logs kept {QualatraLevelLogs.instance != null}, car kept {car != null}");

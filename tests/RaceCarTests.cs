/*
 * Checks the car's gameplay: wheel damage to a wreck, the suit texture picked from the saved
 * Dress, and the pickups (coin, clock, helmet, catapult, boost, water). Most tests start through
 * Scene.Started, whose setup runs before the first frame. A pickup is triggered by sending
 * OnTriggerEnter to the car with the pickup's object. Frames then advances time so coroutines and
 * timers run.
 */
using UnityEngine;
using Xunit;

public class RaceCarTests
{
	[Fact]
	public void WheelDamagesTheDemolitionCarByTheTruncatedForce()
	{
		RaceScene s = Scene.Started();
		var damage = s.Wheel.GetComponent<BabyRaceWheelColliderDamage>();
		var wreck = s.Wreck.GetComponent<BabyRaceDemolitionCar>();
		// A 30.9 hit leaves health at 70. The 0.5 hit while contact lasts changes nothing. A
		// default contact clears doingDamage, and a 70 hit then destroys the wreck; Unity's ==
		// treats a destroyed object as null.
		s.Wheel.contact = new WheelHit { collider = s.Wreck, force = 30.9f };
		Frames.Step(0.1f);
		Assert.Equal(70, wreck.health);
		Assert.True(damage.doingDamage);
		s.Wheel.contact.force = 0.5f;
		Frames.Step(0.1f);
		Assert.Equal(70, wreck.health);
		s.Wheel.contact = default;
		Frames.Step(0.1f);
		Assert.False(damage.doingDamage);
		s.Wheel.contact = new WheelHit { collider = s.Wreck, force = 70f };
		Frames.Step(0.1f);
		Assert.True(wreck == null);
	}

	[Theory]
	[InlineData(1, "3duToonBabyGro_racesuit2")]
	[InlineData(8, "3duToonBabyGro_racesuit3")]
	[InlineData(null, "3duToonBabyGro_racesuit1")]
	public void SuitFollowsTheSavedDress(int? dress, string texture)
	{
		// PlayerPrefs is set in setup so that it is in place before the first frame. The data give
		// Dress 1 → racesuit2, 8 → racesuit3, and no key → racesuit1.
		RaceScene s = Scene.Started(_ =>
		{
			if (dress.HasValue)
			{
				PlayerPrefs.SetInt("Dress", dress.Value);
			}
		});
		Assert.Equal(texture, s.Suit.material.mainTexture.name);
	}

	[Fact]
	public void PickupsCountOnlyOnceTheRaceHasStarted()
	{
		// The scene is built without a first frame, so the first coin arrives before the race
		// starts. The coin is ignored and stays in the scene.
		Frames.Reset();
		var s = new RaceScene();
		s.Car.gameObject.SendMessage("OnTriggerEnter", s.Coin);
		Frames.Step(0.1f);
		Assert.Equal(0, s.Level.CoinAmount);
		Assert.True(s.Coin != null);

		s.Car.gameObject.SendMessage("OnTriggerEnter", s.Coin);
		Frames.Step(0.1f);
		// After one frame the same coin counts: 1 coin and 100 points. A voice from the list
		// plays, the coin is destroyed, and a "+ 1" popup appears and is gone within 1 s.
		Assert.Equal((1, 100, "1", "100"), (s.Level.CoinAmount, s.Level.Points, s.Level.CoinsGUI.text, s.Level.PointsGUI.text));
		Assert.Contains(s.Car.stuntmanager.voiceAudio.lastPlayed, s.Car.stuntmanager.voices);
		Assert.True(s.Coin == null);
		Assert.Equal("+ 1", GameObject.Find("TextFeedBack(Clone)").GetComponentInChildren<UnityEngine.UI.Text>().text);
		Frames.Run(1f, 0.1f);
		Assert.Null(GameObject.Find("TextFeedBack(Clone)"));

		float time = s.Level.GameTime;
		s.Car.gameObject.SendMessage("OnTriggerEnter", s.Clock);
		// The clock adds 30 s at once, without a frame.
		Assert.Equal(time + 30f, s.Level.GameTime);
		s.Car.gameObject.SendMessage("OnTriggerEnter", s.Helmet);
		s.Car.gameObject.SendMessage("OnTriggerEnter", s.Catapult);
		// Helmet and catapult together take points from 100 to 1100. They show the achievement
		// popup, play the fanfare and set the catapult's "Do" flag.
		Assert.Equal(("1100", true, "fanfare"), (s.Level.PointsGUI.text, s.Level.ArchivementPopup.activeSelf, s.Car.CollectAudio.lastPlayed.name));
		Assert.True(s.Catapult.GetComponent<Animator>().GetBool("Do"));
	}

	[Fact]
	public void In2DModeCoinsScoreNoPointsAndClocksGiveThreeSeconds()
	{
		// TwoDMode is set before the first frame: a coin still counts but scores 0 points, and a
		// clock adds 3 s instead of 30.
		RaceScene s = Scene.Started(r => r.Car.CarControl.TwoDMode = true);
		float time = s.Level.GameTime;
		s.Car.gameObject.SendMessage("OnTriggerEnter", s.Coin);
		s.Car.gameObject.SendMessage("OnTriggerEnter", s.Clock);
		Assert.Equal((1, 0, time + 3f), (s.Level.CoinAmount, s.Level.Points, s.Level.GameTime));
	}

	[Fact]
	public void BoostHoldsInputAtThreeForItsTimeThenEasesBack()
	{
		// boostpickup is cleared in setup. The boost then holds input at 3, with fire shown, for
		// seven 0.25 s frames (1.75 s). It ends on the eighth frame, and input is back at 1 within
		// 0.5 s more.
		RaceScene s = Scene.Started(r => r.Car.boostpickup = false, 0.25f);
		s.Car.gameObject.SendMessage("OnTriggerEnter", s.Boost);
		for (int i = 0; i < 7; i++)
		{
			Frames.Step(0.25f);
			Assert.Equal(3f, s.Car.CarControl.boostInput);
			Assert.True(s.Car.BoostFire.activeSelf);
		}
		Frames.Step(0.25f);
		Assert.False(s.Car.boostcontrol.BoostActive);
		Assert.False(s.Car.BoostFire.activeSelf);
		Frames.Run(0.5f, 0.25f);
		Assert.Equal(1f, s.Car.CarControl.boostInput);
	}

	[Fact]
	public void StoredBoostsAreSpentOneAtATime()
	{
		RaceScene s = Scene.Started();
		Assert.Equal("x1", s.Car.boostamountGUI.text);
		s.Car.gameObject.SendMessage("OnTriggerEnter", s.Boost);
		Assert.Equal("x2", s.Car.boostamountGUI.text);
		Assert.False(s.Car.boostcontrol.BoostActive);
		// The second call comes while the first boost runs, so it spends nothing, and the count
		// goes only from x2 to x1.
		s.Car.UseBoost();
		s.Car.UseBoost();
		Assert.Equal("x1", s.Car.boostamountGUI.text);
		Frames.Run(3f, 0.1f);
		s.Car.UseBoost();
		Frames.Run(3f, 0.1f);
		// With no boosts left, this call changes nothing: the count stays 0 and no boost starts.
		s.Car.UseBoost();
		Assert.Equal(0, s.Car.boostamount);
		Assert.False(s.Car.boostcontrol.BoostActive);
	}

	[Fact]
	public void WaterRespawnsTheCarOnlyDuringTheRace()
	{
		RaceScene s = Scene.Started();
		RCCCarCamera camera = s.Camera.GetComponent<RCCCarCamera>();
		s.Car.transform.position = new Vector3(5f, 0f, 90f);
		s.Car.CarRigid.velocity = new Vector3(0f, -3f, 10f);
		// During the race, water hands the camera to the splash and sets underwater. After 2.1 s
		// the car is back at (0, 0, 100) with zero velocity, and the camera is on the car again.
		s.Car.gameObject.SendMessage("OnTriggerEnter", s.Water);
		Assert.Equal("Splash(Clone)", camera.playerCar.name);
		Assert.True(s.Level.underwater);
		Frames.Run(2.1f, 0.1f);
		Assert.Equal(new Vector3(0f, 0f, 100f), s.Car.transform.position);
		Assert.Equal(Vector3.zero, s.Car.CarRigid.velocity);
		Assert.Same(s.Car.transform, camera.playerCar);
		Assert.False(s.Level.underwater);

		// A 0.1 s frame with GameTime at 0.1 ends the race. Water then leaves the car where it is,
		// still underwater, with the camera left on the splash.
		s.Level.GameTime = 0.1f;
		Frames.Step(0.1f);
		s.Car.transform.position = new Vector3(5f, 0f, 50f);
		s.Car.gameObject.SendMessage("OnTriggerEnter", s.Water);
		Frames.Run(3f, 0.1f);
		Assert.Equal(new Vector3(5f, 0f, 50f), s.Car.transform.position);
		Assert.True(s.Level.underwater);
		Assert.Equal("Splash(Clone)", camera.playerCar.name);
	}
}

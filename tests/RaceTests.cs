/*
 * Runs a built race through its start, steering, countdown timer and distance milestones. Started
 * clicks the start button and waits three seconds for Go. Until then the ship keeps its position
 * and rotation, and afterwards it moves forward every frame. Commands, tilt and touch input are
 * set before BuildRace so the controller reads them when it starts.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Scene;

public class RaceTests : SceneTest
{
	[Fact]
	public void Job01_RaceStart()
	{
		PlayerPrefs.SetInt("Commands", 1);
		PlayerPrefs.SetInt("BonusTime", 5);
		Input.acceleration = new Vector3(0.5f, 0, 0);
		Race race = BuildRace();
		Run(0.1f);

		Click(race.startButton);
		Assert.True(race.countDown.activeSelf);
		// 2.9 s is just before the three-second countdown ends, so the ship must still be at rest
		// and level, and the camera's right axis must be flat.
		Run(2.9f);
		Assert.Equal(0, race.controller.transform.position.z);
		Assert.Equal(Quaternion.identity, race.shipObject.transform.rotation);
		Assert.Equal(0, (race.cameraObject.transform.rotation * new Vector3(1, 0, 0)).y, 3);

		Run(0.1f);
		// The manager's audio source plays three counts and then one Go, in that order.
		Assert.Equal(new[] { "Count", "Count", "Count", "Go" }, race.manager.audio.played.Select(c => c.name));
		Assert.True(race.skill01.guiTexture.enabled);
		float z = race.controller.transform.position.z;
		for (int frame = 0; frame < 3; frame++)
		{
			Run(0.1f);
			Assert.True(race.controller.transform.position.z > z);
			z = race.controller.transform.position.z;
		}
		Assert.NotEqual(Quaternion.identity, race.shipObject.transform.rotation);
		Assert.NotEqual(0, (race.cameraObject.transform.rotation * new Vector3(1, 0, 0)).y, 3);
		// The bonus time is added once and spent.
		Assert.Equal(0, PlayerPrefs.GetInt("BonusTime"));
		// The expected time left is 25 less the 0.3 s raced since Go, with the 5 s bonus already
		// included.
		Assert.Equal(25 - 0.3f, GameManager.TimeLeft, 3);
	}

	[Theory]
	[InlineData(1)] // tilt
	[InlineData(2)] // touch buttons
	[InlineData(0)] // the developer flag: PC axis
	public void Job02_Steering(int commands)
	{
		PlayerPrefs.SetInt("Commands", commands);
		// Commands 0 steers by the Horizontal axis only while the developer flag is on.
		HighScoreManager.DEVCtrl = commands == 0;
		Input.acceleration = new Vector3(0.5f, 0, 0);
		Input.axes["Horizontal"] = 1;
		Race race = BuildRace();
		var input = GameObject.Find("GUI/TurnHUD").AddComponent<InputDir>();
		input.LeftButton = Button("Left", 0.1f).guiTexture;
		input.RightButton = Button("Right", 0.3f).guiTexture;
		input.Ship = race.shipObject;
		// The touch sits at 0.3 of the screen width, where the right button was placed. Each
		// scheme therefore asks for a right turn: tilt 0.5, the right button, or axis 1.
		Input.touches = new[] { new Touch { phase = TouchPhase.Stationary, position = new Vector2(0.3f * Screen.width, Screen.height / 2) } };
		Run(0.1f);
		Click(race.startButton);
		Run(2.9f);
		Assert.Equal(0, race.controller.transform.position.x);
		Assert.Equal(Quaternion.identity, race.shipObject.transform.rotation);

		// After Go, every scheme must have moved the ship right and turned its nose right.
		Run(1.1f);
		Assert.True(race.controller.transform.position.x > 0);
		Assert.True((race.shipObject.transform.rotation * Vector3.forward).x > 0);
	}

	[Fact]
	public void Job03_TimedRaceAndTimeOut()
	{
		PlayerPrefs.SetInt("Commands", 1);
		// InitialTime is 15, and passive skill 3 at level 3 adds time later in the race.
		Race race = BuildRace(m => m.InitialTime = 15);
		PassiveSkill(3, 3);
		var clock = Add<Timer>("Clock");
		clock.ShowSec = Make("Seconds").guiText;
		clock.ShowMin = Make("Minutes").guiText;
		Started(race);
		Run(1);
		Assert.Equal("14", race.timeLeft.text);
		Assert.Equal(80, race.timeLeft.fontSize);
		Assert.Equal(new[] { "0", "4" }, new[] { clock.ShowMin.text, clock.ShowSec.text });

		// Under 5 s the timer turns red and large, with its alarm.
		Run(9.4f);
		// At 10.4 s after Go, 15 - 10.4 = 4.6 s are left, shown as 5 at the large size of 120.
		Assert.Equal("5", race.timeLeft.text);
		Assert.Equal(120, race.timeLeft.fontSize);
		Assert.Equal(Color.red, race.timeLeft.material.color);
		Assert.True(race.timeLeft.audio.isPlaying);

		// The passive skill adds 2 s every 14 s, with message 3.
		Run(1);
		// At 11.4 s the skill's 2 s arrive: 15 - 11.4 + 2 = 5.6, shown as 6. The timer is back to
		// white because it is above 5 s.
		Assert.Equal("6", race.timeLeft.text);
		Assert.Equal("PointsMessage3", race.pointsMessage.texture.name);
		Assert.Equal(Color.white, race.timeLeft.material.color);

		// Six more seconds bring the time to 15 - 17.4 + 2 = -0.4, so TimeOut, the lose message
		// and the Loose sound follow.
		Run(6);
		Assert.True(ShipController.TimeOut);
		Assert.True(GameObject.Find("GUI/LooseMess").activeSelf);
		Assert.Contains(race.manager.audio.played, c => c.name == "Loose");
		Run(1);
		// A second after the time-out the ship must have stopped, so its z no longer changes.
		float z = race.controller.transform.position.z;
		Run(1);
		Assert.Equal(z, race.controller.transform.position.z);
	}

	[Fact]
	public void Job04_DistanceHudAndMilestones()
	{
		PlayerPrefs.SetInt("Commands", 1);
		PlayerPrefs.SetFloat("Best", 2500);
		Race race = Started(BuildRace(m => m.InitialTime = 100));
		Transform ship = race.controller.transform;

		// The position is placed directly, and the HUD shows z as the distance in metres.
		ship.position = new Vector3(0, 0, 1000);
		Run(0.1f);
		Assert.Equal("1000 m", race.distance.text);
		Assert.Equal("DistanceMessage1", race.distanceMessage.texture.name);
		Assert.Equal(0, PlayerPrefs.GetInt("S01"));

		// A milestone locks the next message for 120 frames.
		Run(13);
		// 2000.3 passes the 2000 milestone, and S01 is expected to be saved on reaching it.
		ship.position = new Vector3(0, 0, 2000.3f);
		Run(0.1f);
		Assert.Equal("DistanceMessage2", race.distanceMessage.texture.name);
		Assert.Equal(1, PlayerPrefs.GetInt("S01"));

		Run(13);
		ship.position = new Vector3(0, 0, 2500);
		Run(0.1f);
		// Best was saved as 2500, so reaching it shows the best message and 30 sparkles.
		Assert.Equal("BestMessage3", race.bestMessage.texture.name);
		Assert.Equal(30, GameObject.Find("Game_Controller/MainCamera/FX_Sparkle").particleSystem.particleCount);

		// 8000.5 jumps past several milestones in one frame, and S02, S03 and S04 must each be
		// saved.
		ship.position = new Vector3(0, 0, 8000.5f);
		Run(0.1f);
		Assert.Equal(new[] { 1, 1, 1 }, new[] { PlayerPrefs.GetInt("S02"), PlayerPrefs.GetInt("S03"), PlayerPrefs.GetInt("S04") });

		// The menu shows the last run's distance, as the score screen saved it.
		PlayerPrefs.SetInt("RXT578", 8000);
		var lastRun = Add<ShowDistance>("LastRun");
		Run(0.1f);
		Assert.Equal("8000 m", lastRun.guiText.text);
	}
}

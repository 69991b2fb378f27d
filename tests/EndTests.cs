using System.Linq;
using UnityEngine;
using Xunit;
using static Scene;

public class EndTests : SceneTest
{
	// Starts a race of one second and lets the time run out.
	static Race TimedOutRace(bool click = true)
	{
		PlayerPrefs.SetInt("Commands", 1);
		Race race = BuildRace(m => m.InitialTime = 1);
		// Run gives the scene time to start before the start button is pressed; with click false
		// the race is left to begin on its own, as the reloaded level does.
		Run(0.1f);
		if (click) Click(race.startButton);
		Run(4.5f);
		return race;
	}

	[Fact]
	public void Job07_EndOfRaceRevivesOnceThenScores()
	{
		Race race = TimedOutRace();
		Assert.True(race.reviveScreen.activeSelf);
		Assert.False(race.score.gameObject.activeSelf);

		Click(race.reviveButton);
		Assert.Equal("Race", Application.loadedLevelName);

		// The level loads again: the race starts by itself, and its end shows the score screen.
		StandIn.Clear();
		race = TimedOutRace(click: false);
		Assert.False(race.reviveScreen.activeSelf);
		Assert.True(race.score.gameObject.activeSelf);
		Run(5);
		Assert.True(race.score.Buttons.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("Restartable"));
		Assert.Equal(0, PlayerPrefs.GetInt("Revive"));
	}

	[Fact]
	public void Job07_DecliningTheReviveShowsTheScore()
	{
		Race race = TimedOutRace();
		Click(race.declineButton);
		Assert.False(race.reviveScreen.activeSelf);
		Assert.True(race.score.gameObject.activeSelf);
		Run(5);
		Assert.True(race.score.Buttons.activeSelf);
		// A time-out shows the ship's health, which scores twice.
		Assert.Equal(new[] { "100", "200" }, new[] { race.score.ShowDamage.text, race.score.ShowDamageScore.text });
		Assert.Equal("ButtonClip", race.sounds.played[^1].name);
	}

	// A mission's finish trigger, in a mission race.
	static EndMission Finish(Race race, System.Action<EndMission> mode)
	{
		GameObject finishObject = Make("Finish", active: false);
		var finish = finishObject.AddComponent<EndMission>();
		finish.Mission = "Mission1";
		finish.TimeBonus = new[] { 5f, 10f, 30f };
		finish.GatesObjectives = new[] { 1, 2, 3 };
		finish.GateToPick = 1;
		finish.Cups = new[] { Make("Cup1", active: false), Make("Cup2", active: false), Make("Cup3", active: false) };
		finish.MissionWin = Make("Win", active: false);
		finish.MissionLoose = Make("Loose", active: false);
		finish.ShowGates = Make("Gates").guiText;
		mode(finish);
		finishObject.SetActive(true);
		return finish;
	}

	[Fact]
	public void Job09_RingMissionFinish()
	{
		Race race = BuildRace(m => m.Mission = true);
		EndMission finish = Finish(race, f => f.GateMode = true);
		var gate = Add<RingGate>("Gate");
		gate.Finish = finish.gameObject;
		var modeShow = Add<MissionModeShow>("ModeShow");
		modeShow.RingMode = true;
		modeShow.Texte = new[] { Make("RingText", active: false), Make("ChronoText", active: false), Make("SurviveText", active: false) };
		Run(0.1f);
		Assert.True(modeShow.Texte[0].activeSelf);
		Assert.False(modeShow.Texte[1].activeSelf);

		gate.SendMessage("OnTriggerEnter", race.controller.collider);
		gate.SendMessage("OnTriggerEnter", race.controller.collider);
		Assert.Equal("2", finish.ShowGates.text);

		finish.SendMessage("OnTriggerEnter", race.controller.collider);
		Assert.True(finish.MissionWin.activeSelf);
		// Two gates against objectives of 1, 2 and 3 reach the first two, so the second cup shows
		// but not the third, and 2 is saved as the mission's result.
		Assert.True(finish.Cups[1].activeSelf);
		Assert.False(finish.Cups[2].activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("Mission1"));
		Assert.Equal("WinClip", race.sounds.played[^1].name);
		Assert.True(GameObject.Find("GUI/Restart").activeSelf);

		Click(Button("RestartButton").AddComponent<MissionRestart>().gameObject);
		Assert.Equal("Mission1", Application.loadedLevelName);
	}

	// Time left 20 earns two cups of 5/10/30; health 80 earns two of 50/75/99; no ring of one needed loses.
	[Theory]
	[InlineData("time", 0, 2, true)]
	[InlineData("survival", 3, 3, true)]
	[InlineData("gates", 1, 1, false)]
	public void MissionFinishRatesByModeAndNeverLowersTheBest(string mode, int saved, int kept, bool win)
	{
		PlayerPrefs.SetInt("Mission1", saved);
		Race race = BuildRace(m => m.Mission = true);
		EndMission finish = Finish(race, f => { f.TimeAttack = mode == "time"; f.SurvivalMode = mode == "survival"; f.GateMode = mode == "gates"; });
		Run(0.1f);
		race.hazard.SendMessage("OnCollisionStay", new Collision(race.controller, new ContactPoint(Vector3.zero, Vector3.up)));
		finish.SendMessage("OnTriggerEnter", race.controller.collider);
		Assert.Equal(win, finish.MissionWin.activeSelf);
		Assert.Equal(!win, finish.MissionLoose.activeSelf);
		Assert.Equal(win ? 2 : 0, finish.Cups.Count(c => c.activeSelf));
		// The saved value is the best so far: a time win raises 0 to 2, a survival win earning two
		// cups leaves the 3 already saved, and a gate loss leaves the 1.
		Assert.Equal(kept, PlayerPrefs.GetInt("Mission1"));
	}

	// Shows the score screen as GameManager.SendInfos does.
	static CameraScript ScoreScreen(float distance, int points, float health)
	{
		CameraScript score = BuildRace().score;
		score.gameObject.SetActive(true);
		score.SendMessage("ScoreScreen", distance);
		score.SendMessage("GetScore", points);
		score.SendMessage("GetHealth", health);
		return score;
	}

	[Fact]
	public void Job08_ScoreScreen()
	{
		PlayerPrefs.SetString("Language", "French");
		PlayerPrefs.SetInt("Xscore", 2);
		PlayerPrefs.SetInt("GP", 1);
		PlayerPrefs.SetInt("Cash", 100);
		PlayerPrefs.SetFloat("Best", 1000);
		PlayerPrefs.SetFloat("TotalDistance", 9000);
		CameraScript score = ScoreScreen(1234, 50, 30);
		Assert.Equal("1234", score.ShowDistance.text);
		// Points show only after the first half second of the count-up.
		Assert.Equal("", score.ShowPoints.text);
		Run(0.5f);
		Assert.Equal("50", score.ShowPoints.text);

		// 1234 / 10 + 50 * 2 + 30 * 2, one score every half second.
		Run(2.5f);
		Assert.Equal(new[] { "123", "100", "60", "283" },
			new[] { score.ShowDistanceScore.text, score.ShowPointScore.text, score.ShowDamageScore.text, score.ShowTotal.text });
		Assert.Equal(Color.yellow, score.ShowTotal.material.color);
		// Cash grows by the total: 100 + 283 = 383.
		Assert.Equal(383, PlayerPrefs.GetInt("Cash"));
		Assert.Equal(1, PlayerPrefs.GetInt("S05"));
		Run(1);
		Assert.Equal("Note4", score.Note.texture.name);

		// A new best: the French record note, the buttons, and the offline panel for a Google Play player.
		Run(1);
		Assert.Equal("Note7", score.Note.texture.name);
		Assert.Equal(1234, PlayerPrefs.GetFloat("Best"));
		Assert.True(score.Buttons.activeSelf);
		Assert.True(score.ShowNet.activeSelf && score.LogScreen.activeSelf);
		Assert.False(score.ScorePanel.activeSelf);
	}

	[Theory]
	[InlineData(400, "Note0", 0)]
	[InlineData(600, "Note1", 1)]
	[InlineData(2000, "Note8", 2)]
	[InlineData(4500, "Note2", 4)]
	public void ScoreBandsPickTheRatingAndTheScoreAchievements(int points, string note, int achievements)
	{
		PlayerPrefs.SetInt("Xscore", 1);
		CameraScript score = ScoreScreen(0, points, 0);
		Run(6);
		Assert.Equal(note, score.Note.texture.name);
		Assert.Equal(achievements, new[] { "S12", "S13", "S14", "S15" }.Count(key => PlayerPrefs.GetInt(key) == 1));
		// A distance of 0 sets no new best.
		Assert.Equal(0, PlayerPrefs.GetFloat("Best"));
	}
}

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
		Assert.True(race.score.gameObject.activeSelf);
		Run(5);
		Assert.True(race.score.Buttons.activeSelf);
		Assert.Equal("ButtonClip", race.sounds.played[^1].name);
	}

	[Fact]
	public void Job09_RingMissionFinish()
	{
		Race race = BuildRace(m => m.Mission = true);
		GameObject finishObject = Make("Finish", active: false);
		var finish = finishObject.AddComponent<EndMission>();
		finish.Mission = "Mission1";
		finish.GateMode = true;
		finish.GateToPick = 1;
		finish.GatesObjectives = new[] { 1, 2, 3 };
		finish.Cups = new[] { Make("Cup1", active: false), Make("Cup2", active: false), Make("Cup3", active: false) };
		finish.MissionWin = Make("Win", active: false);
		finish.MissionLoose = Make("Loose", active: false);
		finish.ShowGates = Make("Gates").guiText;
		finishObject.SetActive(true);
		var gate = Add<RingGate>("Gate");
		gate.Finish = finishObject;
		Run(0.1f);

		gate.SendMessage("OnTriggerEnter", race.controller.collider);
		gate.SendMessage("OnTriggerEnter", race.controller.collider);
		Assert.Equal("2", finish.ShowGates.text);

		finishObject.SendMessage("OnTriggerEnter", race.controller.collider);
		Assert.True(finish.MissionWin.activeSelf);
		Assert.True(finish.Cups[1].activeSelf);
		Assert.False(finish.Cups[2].activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("Mission1"));
		Assert.Equal("WinClip", race.sounds.played[^1].name);

		Click(Button("RestartButton").AddComponent<MissionRestart>().gameObject);
		Assert.Equal("Mission1", Application.loadedLevelName);
	}
}

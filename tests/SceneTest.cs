using System;
using System.IO;
using UnityEngine;
using Xunit;
using static Scene;

// The engine's world is static, as Unity's is: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a cleared scene and cleared PlayerPrefs kept in a temporary file; the example's
/// Scene helpers build the objects, as the game's scenes hold them.
/// </summary>
public abstract class SceneTest : IDisposable
{
	protected SceneTest()
	{
		StandIn.Clear();
		StandIn.PrefsFile = Path.GetTempFileName();
		PlayerPrefs.DeleteAll();
		// The scripts' statics outlive a scene, as in Unity.
		HighScoreManager.FreeVersion = HighScoreManager.DEVCtrl = false;
		HighScoreManager.ActiveMenu = 0;
		ShipSettings.ExtremeSettings = ShipSettings.MissionSettings = ShipSettings.UseSavedStats = false;
		GameManager.MissionDone = false;
	}

	public void Dispose() => File.Delete(StandIn.PrefsFile);

	// The HUD of a passive skill, chosen and bought at a level.
	protected static PassiveSkillHud PassiveSkill(int skill, int level)
	{
		PlayerPrefs.SetInt("PassiveSkill", skill);
		PlayerPrefs.SetInt("Skill0" + (skill + 3), level);
		var passive = Add<PassiveSkillHud>("Passive");
		passive.Skill = passive.guiTexture;
		passive.SkillIcon = Art("Passive", 4);
		return passive;
	}

	// Clicks the race's start button and waits for Go.
	protected static Race Started(Race race)
	{
		Run(0.1f);
		Click(race.startButton);
		Run(3);
		return race;
	}
}

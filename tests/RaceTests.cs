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
		Run(2.9f);
		Assert.Equal(0, race.controller.transform.position.z);
		Assert.Equal(Quaternion.identity, race.shipObject.transform.rotation);
		Assert.Equal(0, (race.cameraObject.transform.rotation * new Vector3(1, 0, 0)).y, 3);

		Run(0.1f);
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
		Assert.Equal(25 - 0.3f, GameManager.TimeLeft, 3);
	}
}

using UnityEngine;
using Xunit;
using static Scene;

public class HazardTests : SceneTest
{
	[Fact]
	public void Job05_SpeedPadsBoostPickupsAndEngineFx()
	{
		PlayerPrefs.SetFloat("Cap1", 2500);
		PlayerPrefs.SetFloat("Cap2", 5000);
		PlayerPrefs.SetFloat("Cap3", 7500);
		Race race = BuildRace();
		race.controller.AddComponent<ControllerCollisions>();
		GameObject pickup = Make("PickUp");
		pickup.tag = "Boost";
		pickup.AddComponent<BoostPickUp>();
		GameObject pad = race.pad;
		Run(0.1f);

		// A pickup multiplies the speed by 1.35, up to SpeedCap.
		race.controller.SendMessage("OnControllerColliderHit", new ControllerColliderHit(pickup));
		Assert.Equal(4.05f, ShipController.BoostSpeed, 3);
		race.controller.SendMessage("OnControllerColliderHit", new ControllerColliderHit(pickup));
		Assert.Equal(5, ShipController.BoostSpeed);

		// A pad below Cap1 gives speed 8 and 5 points with their message.
		pad.SendMessage("OnTriggerEnter", race.controller.collider);
		Assert.Equal(8, ShipController.BoostSpeed);
		Assert.Equal("PointsMessage6", race.pointsMessage.texture.name);
		Assert.Equal("BoostClip", race.sounds.played[0].name);
		Run(0.1f);
		Assert.Equal(13, GameObject.Find("Game_Controller/Engine0").particleSystem.emissionRate);
		Assert.Equal(20, GameObject.Find("Game_Controller/Speed2").particleSystem.emissionRate);

		// Leaving the speedway earns S16.
		pad.SendMessage("OnTriggerExit", race.controller.collider);
		Assert.Equal(1, PlayerPrefs.GetInt("S16"));
		Assert.True(GameObject.Find("Celebration/NewSucces").animation.isPlaying);
	}

	[Fact]
	public void Job06_FloatDamageFromElectricAndSlowHazards()
	{
		Race race = BuildRace();
		var electric = Add<ShipElectrify>("Electric");
		electric.Damage = 1;
		var slow = Add<ShipSlow>("Slow");
		slow.Damage = 1;
		Run(0.1f);

		// Shield 25 at speed 3: 1 * 9 / 6 / 0.25 * 0.8 = 4.8 a hit.
		electric.SendMessage("OnTriggerStay", race.controller.collider);
		Assert.Equal(95, ShipController.MaxHealth);
		slow.SendMessage("OnTriggerStay", race.controller.collider);
		Assert.Equal(90, ShipController.MaxHealth);
		Assert.Equal(new[] { "ElectricClip", "SlowClip" }, race.sounds.played.ConvertAll(c => c.name));
	}
}

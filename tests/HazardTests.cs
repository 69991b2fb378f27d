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
		// A slower also cuts the speed and shows its debuff for half a second.
		slow.SendMessage("OnTriggerStay", race.controller.collider);
		Assert.Equal(90, ShipController.MaxHealth);
		Assert.Equal(1.2f, ShipController.BoostSpeed, 3);
		Assert.True(race.ship.SlowDebuff.renderer.enabled);
		Run(0.6f);
		Assert.False(race.ship.SlowDebuff.renderer.enabled);
		Assert.Equal(new[] { "ElectricClip", "SlowClip" }, race.sounds.played.ConvertAll(c => c.name));
	}

	[Fact]
	public void Job06_HazardsDamageAndDeath()
	{
		PlayerPrefs.SetInt("Commands", 1);
		Input.acceleration = new Vector3(0.5f, 0, 0);
		Race race = BuildRace();
		var shield = Add<ShieldIndicator>("ShieldIcon");
		shield.dl = shield.guiTexture;
		shield.ShieldLevel = Art("ShieldLevel", 5);
		var mine = Add<ShipDestroy>("Mine");
		mine.HitPrefab = StandIn.Prefab("Hit").transform;
		Transform ship = Started(race).controller.transform;
		var contact = new Collision(race.controller, new ContactPoint(Vector3.zero, Vector3.up));

		// A repulsor hits for 2, pushes sideways and locks the turn for 1 s.
		race.hazard.SendMessage("OnCollisionStay", contact);
		Assert.Equal(80, ShipController.MaxHealth);
		Assert.Equal(300, race.controller.rigidbody.velocity.x);
		float x = ship.position.x;
		Run(0.9f);
		Assert.Equal(x, ship.position.x);
		Run(0.2f);
		Assert.True(ship.position.x > x);
		Assert.Equal("ShieldLevel3", shield.dl.texture.name);

		// A mine's hit of 5 empties the health: the ship explodes and the race ends.
		mine.SendMessage("OnCollisionStay", contact);
		Run(0.1f);
		Assert.Equal(0, ShipController.MaxHealth);
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
		Assert.False(race.shipObject.activeSelf);
		Assert.True(race.reviveScreen.activeSelf);
		Assert.Equal("ShieldLevel0", shield.dl.texture.name);
		Assert.True(GameObject.Find("Game_Controller/Flames").particleSystem.particleCount > 0);
		Assert.Equal(new[] { "ButtonClip", "HitClip", "HitClip" }, race.sounds.played.ConvertAll(c => c.name));
	}

	[Fact]
	public void Job06_MeteorFieldFallsAndStrikes()
	{
		GameObject field = Make("MeteorField", active: false);
		var fall = field.AddComponent<MeteorFall>();
		fall.Meteor = Make("Meteor", field, false);
		fall.MeteorShow = Make("Shadow", field, false);
		fall.MeteorDamage = Make("DamageZone", field, false);
		fall.MeteorExplosion = StandIn.Prefab("Blast").transform;
		var trigger = Add<ActivateMeteors>("Trigger");
		trigger.Spawner = field;
		Run(0.1f);

		trigger.SendMessage("OnTriggerEnter", Add<Collider>("Rock"));
		// The meteor shows after 0, 1 or 2 s, and strikes a second later for half a second.
		for (int i = 0; i < 25 && !fall.Meteor.activeSelf; i++) Run(0.1f);
		Assert.True(fall.MeteorShow.activeSelf && fall.Meteor.animation.isPlaying);
		Run(1);
		Assert.False(fall.Meteor.activeSelf);
		Assert.True(fall.MeteorDamage.activeSelf);
		Assert.NotNull(GameObject.Find("Blast(Clone)"));
		Run(0.5f);
		Assert.False(fall.MeteorDamage.activeSelf);
	}

	// Also the damage rule with and without a shield: 2 * speed^2 / 6 / (shield / 100) * 2 * 0.8.
	[Theory]
	[InlineData(false, false, false, 16.5f, "Shield0", 80)] // normal: speed 5.5, shield 25
	[InlineData(false, true, false, 21f, "Shield0", 90)] // mission: speed 7, shield 50
	[InlineData(true, false, false, 15.56f, "Shield0", 0)] // extreme: turbo ends at 3 s, no shield
	[InlineData(false, false, true, 21f, "Shield2", 93)] // saved upgrades: speed level 3, shield level 2
	public void Job13_GameModes(bool extreme, bool mission, bool stats, float speed, string shieldTexture, int healthAfterHit)
	{
		PlayerPrefs.SetInt("Commands", 1);
		PlayerPrefs.SetInt("MaxSpeed", 3);
		PlayerPrefs.SetInt("Shield", 2);
		var mode = Button("Mode").AddComponent<TexteButtonSettings>();
		mode.LevelToLoad = "Race";
		mode.extreme = extreme;
		mode.mission = mission;
		mode.stats = stats;
		Click(mode.gameObject);
		Assert.Equal("Race", Application.loadedLevelName);

		StandIn.Clear();
		Race race = Started(BuildRace());
		Run(0.3f);
		float z = race.controller.transform.position.z;
		Run(1);
		Assert.Equal(speed, race.controller.transform.position.z - z, 1);
		Assert.Equal(shieldTexture, race.ship.ShieldFX.renderer.material.mainTexture.name);
		race.hazard.SendMessage("OnCollisionStay", new Collision(race.controller, new ContactPoint(Vector3.zero, Vector3.up)));
		Assert.Equal(healthAfterHit, ShipController.MaxHealth);
	}
}

/*
 * Tests the active skills (boost, slow motion, rocket), the mission brake and slow buttons, and
 * the passive antigrav and repair skills. RaceWithSkill saves the chosen skill and its level
 * before the race is built and started, since the skill HUD reads them at start. Each test then
 * clicks a skill button and follows speed, time scale, gravity, colours and sounds over time.
 */
using UnityEngine;
using Xunit;
using static Scene;

public class SkillTests : SceneTest
{
	// A race with the active skill chosen and bought at the given level, started and past Go.
	static Race RaceWithSkill(int skill, int level)
	{
		PlayerPrefs.SetInt("Commands", 1);
		PlayerPrefs.SetInt("ActiveSkill", skill);
		// Active skills are saved as Skill01 to Skill03, while SceneTest.PassiveSkill saves
		// passive ones from Skill04 upward.
		PlayerPrefs.SetInt("Skill0" + skill, level);
		return Started(BuildRace(m => m.InitialTime = 100));
	}

	[Fact]
	public void Job14_BoostSkill()
	{
		Race race = RaceWithSkill(1, 3);
		var skill = race.skill01.GetComponent<SkillHud>();
		Click(race.skill01);
		// The boost jumps straight to 10.5, and the HUD turns to its charging colour.
		Assert.Equal(10.5f, ShipController.BoostSpeed);
		Assert.Equal(skill.SkillCharge, (Color32)skill.Skill.color);
		Assert.Equal("TurboClip", race.sounds.played[^1].name);

		// It fades by 0.025 a frame; a click during the cooldown does nothing.
		Run(2);
		Click(race.skill01);
		// After 2 s the speed is 10: losing 0.5 at 0.025 a frame takes 20 frames. The click in
		// between has not raised it.
		Assert.Equal(10, ShipController.BoostSpeed, 3);
		// The loop ends at base speed 5 or after 300 steps, whichever comes first.
		for (int frame = 0; frame < 300 && ShipController.BoostSpeed > 5; frame++) Run(0.1f);
		Assert.Equal(5, ShipController.BoostSpeed);
	}

	/// <summary>
	/// The cooldown is 12, 9 and 6 s for levels 1 to 3, 3 s less per level. The test brackets it
	/// 0.1 s before and 0.1 s after.
	/// </summary>
	[Theory]
	[InlineData(1, 12)]
	[InlineData(2, 9)]
	[InlineData(3, 6)]
	public void BoostCooldownShortensWithTheSkillLevel(int level, float seconds)
	{
		Race race = RaceWithSkill(1, level);
		var skill = race.skill01.GetComponent<SkillHud>();
		Click(race.skill01);
		Run(seconds - 0.1f);
		Assert.Equal(skill.SkillCharge, (Color32)skill.Skill.color);
		Run(0.2f);
		Assert.Equal(skill.SkillOk, (Color32)skill.Skill.color);
	}

	[Fact]
	public void Job14_SlowMotionSkill()
	{
		Race race = RaceWithSkill(2, 1);
		ParticleSystem fx = GameObject.Find("Game_Controller/MainCamera/FX_SlowMotion").particleSystem;
		Click(race.skill01);
		Assert.Equal(0.5f, Time.timeScale);
		Assert.Equal(10, fx.emissionRate);
		// Two seconds of game time take four real ones; a second tap meanwhile does nothing.
		Run(1);
		Click(race.skill01);
		// 1 + 2.9 = 3.9 real seconds have passed, still inside the 4 s that two game seconds take
		// at half speed.
		Run(2.9f);
		Assert.Equal(0.5f, Time.timeScale);
		Run(0.2f);
		// At 4.1 real seconds the scale is back to 1 and the effect has stopped emitting.
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, fx.emissionRate);
		Run(1);
		// Only one SlowMotionClip is heard because the tap at 1 s was ignored.
		Assert.Single(race.sounds.played, c => c.name == "SlowMotionClip");
	}

	[Fact]
	public void Job14_RocketSkill()
	{
		Race race = RaceWithSkill(3, 1);
		Click(race.skill01);
		// The rocket removes gravity and kicks the ship up at 200. After 0.3 s the speed is 10,
		// after 1.1 s gravity is -20, and after 1.6 s it settles at -6.
		Assert.Equal(Vector3.zero, Physics.gravity);
		Assert.Equal(200, race.controller.rigidbody.velocity.y);
		Assert.True(race.cameraObject.animation.isPlaying);
		Run(0.3f);
		Assert.Equal(10, ShipController.BoostSpeed);
		Run(0.8f);
		Assert.Equal(new Vector3(0, -20, 0), Physics.gravity);
		Run(0.5f);
		Assert.Equal(new Vector3(0, -6, 0), Physics.gravity);
	}

	[Fact]
	public void Job14_MissionBrakeAndSlowMotion()
	{
		PlayerPrefs.SetInt("Commands", 1);
		Race race = BuildRace(m => m.Mission = true);
		var brake = Button("Brake", 0.6f).AddComponent<SkillMissions>();
		brake.Skill = brake.guiTexture;
		brake.SkillIcon = Art("MissionSkill", 4);
		brake.Brake = true;
		Started(race);
		Assert.Equal("MissionSkill3", brake.Skill.texture.name);

		// After the first turbo, braking holds the speed at 0.3 of its value; releasing gives it back.
		Run(10);
		float before = ShipController.BoostSpeed;
		// Braking lasts while the touch is held, until a touch with phase Ended arrives.
		Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(0.88f * Screen.width, Screen.height / 2) } };
		Run(4);
		// Within 0.01, the speed is 0.3 of the value measured before braking.
		Assert.Equal(0.3f * before, ShipController.BoostSpeed, 0.01f);
		Input.touches = new[] { new Touch { phase = TouchPhase.Ended } };
		Run(4);
		Assert.Equal(before, ShipController.BoostSpeed, 0.01f);

		// The slow-motion button ignores a second tap during its effect.
		var slow = Button("Slow").AddComponent<SkillMissions>();
		slow.transform.position = new Vector3(0.5f, 0.2f, 1);
		slow.Skill = slow.guiTexture;
		slow.SkillIcon = brake.SkillIcon;
		slow.SlowMotion = true;
		Run(0.1f);
		Click(slow.gameObject);
		Run(1);
		Click(slow.gameObject);
		Run(5);
		// Five seconds after the ignored tap, the time scale is back to 1 and only one sound was
		// played.
		Assert.Equal(1, Time.timeScale);
		Assert.Single(race.sounds.played, c => c.name == "SlowMotionClip");
	}

	[Fact]
	public void Job15_AntigravCancelsTheSlowDown()
	{
		Race race = BuildRace();
		PassiveSkillHud passive = PassiveSkill(1, 3);
		var track = Add<MapAndColorSwitch>("Track");
		// Map has one texture and MatColor four colours. With antigrav at level 3, the track is
		// expected on Map0 and colour 3.
		track.Map = Art("Map", 1);
		track.MatColor = new[] { new Color32(0, 0, 0, 255), new Color32(1, 1, 1, 255), new Color32(2, 2, 2, 255), new Color32(3, 3, 3, 255) };
		var slow = Add<ShipSlow>("Slow");
		Run(0.1f);
		Assert.Equal("Passive1", passive.Skill.texture.name);
		Assert.Equal("Map0", track.renderer.material.mainTexture.name);
		Assert.Equal(track.MatColor[3], (Color32)track.renderer.material.color);

		slow.SendMessage("OnTriggerStay", race.controller.collider);
		// With antigrav the slower leaves the speed at 3 instead of cutting it.
		Assert.Equal(3, ShipController.BoostSpeed);
	}

	[Theory]
	[InlineData("English", "Messages2", "Messages4")]
	[InlineData("French", "Messages7", "Messages8")]
	public void Job15_RepairEveryCooldown(string language, string repaired, string full)
	{
		PlayerPrefs.SetString("Language", language);
		Race race = BuildRace();
		PassiveSkill(2, 3);
		Run(0.1f);
		// A repulsor hit takes health from 100 to 80, leaving room for repairs.
		race.hazard.SendMessage("OnCollisionStay", new Collision(race.controller, new ContactPoint(Vector3.zero, Vector3.up)));
		Assert.Equal(80, ShipController.MaxHealth);

		// +5 every 14 s at level 3, capped at 100, then the already-full message.
		GUITexture message = GameObject.Find("Celebration/Messages").guiTexture;
		var health = new int[4];
		for (int i = 0; i < 4; i++)
		{
			// 14.1 s per step makes sure each 14 s cooldown has passed. Each repair adds 5 until
			// the cap of 100: 85, 90, 95, 100.
			Run(14.1f);
			health[i] = ShipController.MaxHealth;
		}
		Assert.Equal(new[] { 85, 90, 95, 100 }, health);
		Assert.Equal(repaired, message.texture.name);
		// A further cooldown at full health shows the already-full message in the saved language.
		Run(14);
		Assert.Equal(full, message.texture.name);
		Assert.Equal(3, race.sounds.played.FindAll(c => c.name == "RepareClip").Count);
	}
}

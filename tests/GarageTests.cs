/*
 * Scene tests of the garage. One test buys upgrade levels with saved cash, checking their costs,
 * the level and buy textures, and the upgrade achievements. A second display follows the same key.
 * The other test chooses one bought skill from a row of buttons.
 */
using UnityEngine;
using Xunit;
using static Scene;

public class GarageTests : SceneTest
{
	[Fact]
	public void Job16_GarageUpgrades()
	{
		PlayerPrefs.SetInt("Cash", 1000);
		foreach (string key in new[] { "Turning", "Shield", "Skill01", "Skill02", "Skill03", "Skill04", "Skill05", "Skill06" }) PlayerPrefs.SetInt(key, 3);
		Sounds();
		Make("NewSucces", Make("Celebration"));
		var upgrade = Button("MaxSpeed").AddComponent<Upgrade>();
		upgrade.PrefName = "MaxSpeed";
		upgrade.SkillName = "";
		upgrade.ShowLVL = Make("Level").guiTexture;
		upgrade.Image = Art("Level", 3);
		upgrade.Buy = upgrade.guiTexture;
		upgrade.button = Art("Buy", 4);
		var shown = Add<GetUprage>("Shown");
		shown.PrefName = "MaxSpeed";
		shown.ShowLVL = Make("ShownLevel").guiTexture;
		shown.Image = upgrade.Image;
		shown.Buy = shown.guiTexture;
		shown.button = upgrade.button;

		// Too little cash: nothing is bought.
		Click(upgrade.gameObject);
		// 1000 cash is less than the first level's cost of 2000, so the key and the cash stay as
		// they were.
		Assert.Equal(0, PlayerPrefs.GetInt("MaxSpeed"));
		Assert.Equal(1000, PlayerPrefs.GetInt("Cash"));

		// One level a click: 2000, then 6000, then 12000.
		PlayerPrefs.SetInt("Cash", 20000);
		var cash = new int[4];
		for (int i = 0; i < 4; i++)
		{
			Click(upgrade.gameObject);
			cash[i] = PlayerPrefs.GetInt("Cash");
			if (i == 0) Assert.Equal(new[] { 1, 0 }, new[] { PlayerPrefs.GetInt("S09"), PlayerPrefs.GetInt("S10") });
		}
		// 20000 − 2000 = 18000, − 6000 = 12000, − 12000 = 0; the fourth click, at level 3, buys
		// nothing and the cash stays 0.
		Assert.Equal(new[] { 18000, 12000, 0, 0 }, cash);
		Assert.Equal(3, PlayerPrefs.GetInt("MaxSpeed"));
		Assert.Equal("Level2", upgrade.ShowLVL.texture.name);
		Assert.Equal("Buy3", upgrade.Buy.texture.name);
		// Level 3 earns S10, and all nine upgrades at 3 earn S11.
		Assert.Equal(new[] { 1, 1 }, new[] { PlayerPrefs.GetInt("S10"), PlayerPrefs.GetInt("S11") });
		Run(0.1f);
		// The second display shows the new level only after a frame has run.
		Assert.Equal("Level2", shown.ShowLVL.texture.name);
		Assert.Equal("Buy3", shown.Buy.texture.name);
	}

	[Fact]
	public void Job17_SkillChoice()
	{
		PlayerPrefs.SetInt("Skill02", 1);
		AudioSource sounds = Sounds();
		var items = new GUITexture[4];
		Texture2D[] states = Art("State", 2);
		for (int i = 0; i < 4; i++)
		{
			var choice = Button("Skill" + i, 0.1f + 0.2f * i).AddComponent<SkillActivation>();
			choice.ItemValue = i;
			choice.SkillName = "Skill0" + i;
			choice.PrefName = "ActiveSkill";
			choice.ButtonState = states;
			choice.Item = items;
			items[i] = choice.guiTexture;
		}
		Run(0.1f);
		// ActiveSkill is unset and reads 0, so the first button shows the chosen state.
		Assert.Equal(new[] { "State1", "State0", "State0", "State0" }, System.Array.ConvertAll(items, t => t.texture.name));

		// A skill not bought is not chosen.
		Click(items[3].gameObject);
		// Skill03 was never bought, so the click leaves ActiveSkill at 0.
		Assert.Equal(0, PlayerPrefs.GetInt("ActiveSkill"));
		Click(items[2].gameObject);
		Assert.Equal(2, PlayerPrefs.GetInt("ActiveSkill"));
		Assert.Equal(new[] { "State0", "State0", "State1", "State0" }, System.Array.ConvertAll(items, t => t.texture.name));
		Assert.Equal(2, sounds.played.Count);
	}
}

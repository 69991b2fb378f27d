/*
 * Tests the achievements menu. Locked badges open an explanation panel when tapped, earned ones
 * pay their reward once, and other badges apply paints and skins and cycle the paint collections.
 * The constructor builds the camera, messages, effects, panel and cross that all tests share.
 * Badge puts one badge at a time in front of the camera at the screen centre, so Tap, which clicks
 * the centre, hits it. A saved achievement is 0 while locked, 1 once earned and unpaid, and 2 once
 * paid.
 */
using UnityEngine;
using Xunit;
using static Scene;

public class RewardTests : SceneTest
{
	readonly GameObject panel;
	readonly GUITexture messages, cross;
	/// <summary>
	/// Holds the last badge so that the next Badge call can deactivate it.
	/// </summary>
	GameObject badge;

	// The achievements menu: a camera looking at the badges, the messages, the effects and the explanation panel.
	public RewardTests()
	{
		GameObject camera = Make("MainCamera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		Sounds();
		var infos = Add<SuccesInfos>("Messages", Make("Celebration"));
		infos.MessInfos = Art("Info", 40);
		messages = infos.guiTexture;
		Make("FX_Aura");
		Make("FX_Sparkle");
		panel = Make("Explain", active: false);
		var explain = panel.AddComponent<SuccessInfosPanel>();
		explain.descriptionText = Make("Description", panel).guiText;
		explain.rewardText = Make("Reward", panel).guiText;
		cross = Button("Cross", 0.05f).guiTexture;
	}

	// A badge alone in front of the camera; a reward's fields are set as the menu sets them.
	T Badge<T>(string achievement, int infos = 0) where T : Component
	{
		// The previous badge is turned off so that a centre tap cannot hit it.
		badge?.SetActive(false);
		badge = Make(achievement);
		badge.tag = "Button";
		badge.transform.position = new Vector3(0, 0, 10);
		badge.AddComponent<Collider>();
		T reward = badge.AddComponent<T>();
		// Reward types differ in their fields, so each value is set by reflection only where T
		// declares that field; a missing field is skipped by the null check.
		void Set(string field, object value) => typeof(T).GetField(field)?.SetValue(reward, value);
		Set("SuccesName", achievement);
		Set("Infos", infos);
		Set("Mess", infos);
		Set("SuccesShow", panel);
		Set("Cross", cross);
		return reward;
	}

	// The achievement's display on its badge.
	void Display(string achievement)
	{
		var display = badge.AddComponent<SuccesManager>();
		display.Succes = badge;
		display.SuccesName = achievement;
		display.SuccesMap = Art(achievement, 1)[0];
		// Index 0 is the locked colour and index 1 the earned one, as the assertions below check.
		display.SuccesColor = new[] { new Color32(50, 50, 50, 255), new Color32(255, 200, 0, 255) };
	}

	/// <summary>
	/// Each badge sits at z 10, straight ahead of the camera, so a tap at the screen centre hits
	/// the current one.
	/// </summary>
	static void Tap() => StandIn.Click(new Vector2(Screen.width / 2, Screen.height / 2));

	[Fact]
	public void Job18_LockedAchievementExplainsItsReward()
	{
		PlayerPrefs.SetString("Language", "French");
		Badge<Reward_Cash>("S05", 5).CashAmount = 5000;
		Display("S05");
		Run(0.1f);
		Assert.Equal(new Color32(50, 50, 50, 255), (Color32)badge.renderer.material.color);
		Tap();
		Assert.True(panel.activeSelf);
		Assert.Equal("Parcours 10 km", GameObject.Find("Explain/Description").guiText.text);
		// The amount is printed with a dot as thousands separator.
		Assert.Equal("5.000$", GameObject.Find("Explain/Reward").guiText.text);
		Assert.Equal(0, PlayerPrefs.GetInt("Cash"));

		Badge<Reward_Paint>("S04", 4);
		Tap();
		Assert.Equal("Dépasse les 8000m", GameObject.Find("Explain/Description").guiText.text);
		Assert.Equal("Nouvelle peinture", GameObject.Find("Explain/Reward").guiText.text);
	}

	[Fact]
	public void AllUpgradesGoalIsExplainedAsAllUpgrades()
	{
		Badge<Reward_Cash>("S11", 11);
		Tap();
		Assert.Equal("Up all upgrades \n to level 3", GameObject.Find("Explain/Description").guiText.text);
	}

	[Fact]
	public void Job18_EarnedRewardsArePaidOnce()
	{
		// Saving 1 marks these achievements as earned but not yet paid.
		foreach (string achievement in new[] { "S05", "S01", "S12" }) PlayerPrefs.SetInt(achievement, 1);
		PlayerPrefs.SetInt("Xscore", 1);
		Badge<Reward_Cash>("S05", 3).CashAmount = 5000;
		Display("S05");
		Run(0.1f);
		Assert.Equal(new Color32(255, 200, 0, 255), (Color32)badge.renderer.material.color);
		Assert.True(badge.animation.isPlaying);

		Tap();
		// The second tap must not pay again: cash stays at 5000 and S05 moves on to 2.
		Tap();
		Assert.Equal(5000, PlayerPrefs.GetInt("Cash"));
		Assert.Equal(2, PlayerPrefs.GetInt("S05"));
		Assert.False(panel.activeSelf);
		// Infos 3 selects message texture Info3.
		Assert.Equal("Info3", messages.texture.name);
		Assert.Equal(5, GameObject.Find("FX_Aura").particleSystem.particleCount);
		Run(0.1f);
		// Once the reward is paid, the badge stops its earned animation.
		Assert.False(badge.animation.isPlaying);

		Badge<Reward_Paint>("S01").Paint = "B1";
		Tap();
		Assert.Equal(new[] { 1, 2 }, new[] { PlayerPrefs.GetInt("B1"), PlayerPrefs.GetInt("S01") });
		Badge<Reward_ScoreX>("S12").ScoreX = 2;
		Tap();
		// ScoreX 2 replaces the saved multiplier of 1.
		Assert.Equal(2, PlayerPrefs.GetInt("Xscore"));
		var bonus = Add<ShowCashBonus>("CashBonus");
		bonus.Image = Art("Bonus", 3);
		Run(0.1f);
		// Once Xscore is 2, ShowCashBonus is expected to show Bonus2 out of its three images.
		Assert.Equal("Bonus2", bonus.guiTexture.texture.name);

		var hide = Button("HideMessage").AddComponent<HideMessReward>();
		hide.messToHide = messages;
		Click(hide.gameObject);
		Assert.False(messages.enabled);
	}

	[Fact]
	public void Job19_PaintsAndSkins()
	{
		// S03 is already paid, so its paint is unlocked. Map 2 is the skin index the paint
		// assigns.
		PlayerPrefs.SetInt("S03", 2);
		GameObject ship = Make("ShipModel");
		var skin = ship.AddComponent<ShipSkinChange>();
		skin.Ship = ship;
		skin.SkinTexture = Art("Skin", 3);
		var paint = Badge<AssignPaint>("S03");
		paint.Ship = ship;
		paint.Map = 2;
		paint.Icon = Art("PaintIcon", 2);
		Run(0.1f);
		// The unlocked paint shows entry 1 of its two icons.
		Assert.Equal("PaintIcon1", badge.renderer.material.mainTexture.name);
		Assert.Equal("Skin0", ship.renderer.material.mainTexture.name);

		// Tapping saves Skin 2, and ShipSkinChange shows Skin2 one frame later.
		Tap();
		Run(0.1f);
		Assert.Equal(2, PlayerPrefs.GetInt("Skin"));
		Assert.Equal("Skin2", ship.renderer.material.mainTexture.name);

		// The arrows cycle the three collections, each way round, each from the collection on screen.
		GameObject[] collections = { Make("Collection0", active: false), Make("Collection1", active: false), Make("Collection2", active: false) };
		var arrows = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			var arrow = Badge<PaintCollectionChange>(i == 0 ? "Next" : "Previous");
			arrow.PaintCollection = collections;
			// Offset is +1 for Next and -1 for Previous.
			arrow.Offset = 1 - 2 * i;
			arrows[i] = badge;
			Run(0.1f);
		}
		// Press shows only the chosen arrow so the tap hits it, then returns the index of the
		// active collection.
		int Press(int arrow)
		{
			arrows[arrow].SetActive(true);
			arrows[1 - arrow].SetActive(false);
			Tap();
			return System.Array.FindIndex(collections, c => c.activeSelf);
		}
		// Trace: starting with none shown, Next gives 1, then 2, then wraps to 0. Previous wraps 0
		// to 2, then gives 1, and Next from 1 gives 2.
		Assert.Equal(new[] { 1, 2, 0, 2, 1, 2 }, new[] { Press(0), Press(0), Press(0), Press(1), Press(1), Press(0) });
	}
}

/*
 * Drives the menu scripts through clicks and frames. It covers mission buttons unlocked by a saved
 * mission result, navigation buttons that show or hide menu objects and load levels, and the home
 * menu's start-up work on PlayerPrefs, quality and prompts. It also covers a loader that refuses
 * to load and the free version's locks. Each test writes PlayerPrefs before adding the objects,
 * because the scripts read them when they start. The tests then check loaded level names, active
 * flags, colours and saved values.
 */
using UnityEngine;
using Xunit;
using static Scene;

public class MenuTests : SceneTest
{
	[Fact]
	public void Job10_MissionSelect()
	{
		// Mission1 is saved as 2, so Mission2, which needs it, is open and the cup shows texture 2
		// of 4. Mission2 has no saved value, so Mission3 stays locked.
		PlayerPrefs.SetInt("Mission1", 2);
		Sounds();
		var open = Button("Mission2", 0.2f).AddComponent<MissionButton>();
		open.MissionRequired = "Mission1";
		open.LevelToLoad = "Mission2";
		var locked = Button("Mission3", 0.4f).AddComponent<MissionLock>();
		locked.MissionRequired = "Mission2";
		locked.LevelToLoad = "Mission3";
		var cup = Add<MissionCup>("Cups1");
		cup.MissionName = "Mission1";
		cup.bg = Art("Cup", 4);
		var nav = Button("ToMission3", 0.6f).AddComponent<NavButton>();
		nav.MissionRequired = true;
		nav.MissionName = "Mission2";
		nav.ShowMenu = Make("Mission3Menu", active: false);
		Run(0.1f);
		// An open button is expected at mid grey and a locked one at a darker grey, both opaque.
		Assert.Equal(new Color32(128, 128, 128, 255), (Color32)open.guiTexture.color);
		Assert.Equal(new Color32(64, 64, 64, 255), (Color32)locked.guiTexture.color);
		Assert.Equal("Cup2", cup.guiTexture.texture.name);

		// A locked mission refuses, by its button and by a menu that needs it.
		Click(locked.gameObject);
		Click(nav.gameObject);
		// No level has been loaded in this test, so the name is still null after both refused
		// clicks.
		Assert.Null(Application.loadedLevelName);
		Assert.False(nav.ShowMenu.activeSelf);

		// Loading a mission is expected to put a slowed time scale back to 1.
		Time.timeScale = 0.5f;
		Click(open.gameObject);
		Assert.Equal("Mission2", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void Job11_MenuHome()
	{
		// The system language is set before the menu starts, and with no saved Language the test
		// expects Russian to be derived from it and saved.
		Application.systemLanguage = SystemLanguage.Russian;
		PlayerPrefs.SetFloat("Best", 1234);
		PlayerPrefs.SetInt("Cash", 30000);
		PlayerPrefs.SetInt("Quality", 3);
		PlayerPrefs.SetInt("AdCD", 2);
		// ActiveMenu 1 makes the menu open on the missions screen instead of home.
		HighScoreManager.ActiveMenu = 1;
		Menu menu = BuildMenu();
		var prompts = Add<Invitations>("Invitations");
		prompts.enable = true;
		prompts.GP_Pub = Make("GP_Pub", active: false);
		prompts.Store_Pub = Make("Store_Pub", active: false);
		Add<SamsungApps_java>("SamsungApps");
		Add<Initialize>("Initialize");
		Run(0.1f);

		Assert.True(menu.missions.activeSelf);
		Assert.False(menu.home.activeSelf);
		Assert.Equal("Russian", PlayerPrefs.GetString("Language"));
		Assert.Equal("запись 1234 m", menu.manager.HighScoreShow.text);
		Assert.Equal(new[] { 1, 1 }, new[] { PlayerPrefs.GetInt("Commands"), PlayerPrefs.GetInt("Xscore") });
		// Settings missing from the cleared PlayerPrefs are expected to be written at start with
		// defaults: Commands and Xscore at 1, and the three speed caps at 2500, 5000 and 7500.
		Assert.Equal(new[] { 2500f, 5000f, 7500f }, new[] { PlayerPrefs.GetFloat("Cap1"), PlayerPrefs.GetFloat("Cap2"), PlayerPrefs.GetFloat("Cap3") });
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		Assert.True(GameObject.Find("Music").audio.isPlaying);
		// 25 000 cash earns S16, not yet S17.
		Assert.Equal(1, PlayerPrefs.GetInt("S16"));
		Assert.Equal(0, PlayerPrefs.GetInt("S17"));
		Assert.True(GameObject.Find("Celebration/NewSucces").animation.isPlaying);
		// Slot 2 of the prompt cycle asks for Google Play.
		Assert.True(prompts.GP_Pub.activeSelf);
		Assert.False(prompts.Store_Pub.activeSelf);
		// The prompt counter is expected to move on by one, from 2 to 3, after its slot is used.
		Assert.Equal(3, PlayerPrefs.GetInt("AdCD"));
		// One of the objects started in that first frame is expected to load Gameplay.
		Assert.Equal("Gameplay", Application.loadedLevelName);
	}

	[Fact]
	public void Job12_NavigationButtons()
	{
		AudioSource sounds = Sounds();
		GameObject home = Make("Home"), garage = Make("Garage", active: false);
		var nav = Button("ToGarage", 0.1f).AddComponent<NavButton>();
		nav.ShowMenu = garage;
		nav.HideMenu = home;
		// MissionName is empty and MissionRequired is left unset, so the click switches the two
		// menus without any mission check.
		nav.MissionName = "";
		Click(nav.gameObject);
		Assert.True(garage.activeSelf);
		Assert.False(home.activeSelf);
		var hide = Button("Back", 0.2f).AddComponent<HideButton>();
		hide.HideMenu = garage;
		Click(hide.gameObject);
		Assert.False(garage.activeSelf);

		Time.timeScale = 0.5f;
		var play = Button("Play", 0.3f).AddComponent<TexteButton>();
		play.LevelToLoad = "Race";
		Click(play.gameObject);
		Assert.Equal("Race", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		var back = Button("BackHome", 0.4f).AddComponent<LoadHomeMenuSet>();
		back.LevelToLoad = "Menu";
		back.MenuToLoad = 1;
		Click(back.gameObject);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(1, HighScoreManager.ActiveMenu);
		// Four clicks have been made so far, and three sounds are expected on the shared source.
		Assert.Equal(3, sounds.played.Count);

		var credits = Button("Credits", 0.5f).AddComponent<MenuButton2D>();
		credits.LevelToLoad = "Credits";
		credits.Sound = Clip("Click");
		Click(credits.gameObject);
		Assert.Equal("Credits", Application.loadedLevelName);
		// MenuButton2D plays its own Sound on its own audio source, not on the shared one.
		Assert.Equal("Click", credits.audio.played[0].name);
		Click(Button("Exit", 0.6f).AddComponent<ExitGame>().gameObject);
		Assert.True(Application.quitRequested);
		Add<Reload>("Reload");
		// A touch in its Began phase is expected to make Reload load the level the test runs in,
		// TestLevel.
		Input.touches = new[] { new Touch { phase = TouchPhase.Began } };
		Run(0.1f);
		Assert.Equal("TestLevel", Application.loadedLevelName);
	}

	[Fact]
	public void Job12_LoadMenuRefusesWithoutAGenuineBuild()
	{
		var loader = Add<LoadMenu>("Loader");
		// With Load set, the loader is expected not to load Menu but to show GP and a message, and
		// then to deactivate itself.
		loader.Load = true;
		loader.Level = "Menu";
		loader.Infos = Make("Infos").guiText;
		loader.GP = Make("GP", active: false);
		Run(0.1f);
		Assert.Null(Application.loadedLevelName);
		Assert.True(loader.GP.activeSelf);
		Assert.StartsWith("This version is cracked", loader.Infos.text);
		Assert.False(loader.gameObject.activeSelf);
	}

	[Fact]
	public void FreeVersionLocksMissionsAndPurchases()
	{
		// Mission1 is passed and cash is set, so the test relies on the free flag alone to block
		// both clicks.
		PlayerPrefs.SetInt("Mission1", 1);
		PlayerPrefs.SetInt("Cash", 10000);
		BuildMenu(free: true);
		GameObject mission = Button("Mission2", 0.2f);
		mission.AddComponent<NavButton>().ShowMenu = Make("Mission2Menu", active: false);
		var missionLock = mission.AddComponent<MissionLock>();
		missionLock.MissionRequired = "Mission1";
		missionLock.LevelToLoad = "Mission2";
		GameObject upgrade = Button("MaxSpeed", 0.4f);
		upgrade.AddComponent<Upgrade>().PrefName = "MaxSpeed";
		upgrade.AddComponent<LockSkill>();
		upgrade.AddComponent<showBuyPanel>().BuyPanel = Make("BuyPanel", active: false);
		Run(0.1f);

		Click(mission);
		Assert.Null(Application.loadedLevelName);
		// GameObject.Find returns only active objects, so null means the mission menu was never
		// shown.
		Assert.Null(GameObject.Find("Mission2Menu"));
		// The upgrade carries Upgrade, LockSkill and showBuyPanel. The click must leave MaxSpeed
		// and Cash untouched and open the buy panel instead.
		Click(upgrade);
		Assert.Equal(0, PlayerPrefs.GetInt("MaxSpeed"));
		Assert.Equal(10000, PlayerPrefs.GetInt("Cash"));
		Assert.True(upgrade.GetComponent<showBuyPanel>().BuyPanel.activeSelf);
	}
}

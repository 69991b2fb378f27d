/*
 * Checks the help and localisation scripts. A help spot opens a panel whose lines and portrait
 * follow the saved language and topic, and a close button plays the hide animation and then
 * deactivates the panel. Labels and pictures pick their text, vertical offset and texture by the
 * saved language, and a language without its own entries falls back to the English ones.
 */
using UnityEngine;
using Xunit;
using static Scene;

public class HelpTests : SceneTest
{
	[Fact]
	public void Job20_HelpHomeAndGarageTopics()
	{
		PlayerPrefs.SetString("Language", "French");
		// The help spot starts in the same frame as its panel, and before it.
		var spot = Add<Help>("HelpSpot");
		GameObject panel = Make("HelpPanel");
		var help = panel.AddComponent<HelpPanel>();
		help.Line1 = Make("Line1", panel).guiText;
		help.Line2 = Make("Line2", panel).guiText;
		help.Portrait = Make("Portrait", panel).guiTexture;
		help.PortraitPic = Art("Portrait", 2);
		help.Panel = panel;
		spot.HelpPanel = spot.Panel = panel;
		spot.HelpToShow = "Home";
		Run(0.1f);
		Assert.Equal("Bienvenue au menu principal, pilote!", help.Line1.text);
		Assert.Equal("Portrait0", help.Portrait.texture.name);
		Assert.True(panel.animation.IsPlaying("HelpPanel_show"));

		// SendMessage calls the panel's Stats method by name, and the test expects the second line
		// and the portrait to switch to the garage topic.
		help.SendMessage("Stats");
		Assert.Equal("Avec un peu de cash je peux en faire vrai bolide!", help.Line2.text);
		Assert.Equal("Portrait1", help.Portrait.texture.name);

		var close = Button("Close").AddComponent<HelpClose>();
		close.Panel = panel;
		Click(close.gameObject);
		Assert.True(panel.animation.IsPlaying("HelpPanel_hide"));
		// 0.6 s lets the hide animation run out; only after that is the panel expected to be
		// inactive.
		Run(0.6f);
		Assert.False(panel.activeSelf);
	}

	/// <summary>
	/// The expected y is the base 0.1 plus the language's offset: French 0.1 + 0.05 = 0.15, Russian
	/// 0.2, Chinese 0.05. German has no entry, so it keeps 0.1 and the English text and texture.
	/// </summary>
	[Theory]
	[InlineData("French", "Bonjour", 0.15f, "Fr")]
	[InlineData("Russian", "Привет", 0.2f, "Russ")]
	[InlineData("Chinese", "你好", 0.05f, "Chinese")]
	[InlineData("German", "Hello", 0.1f, "Eng")]
	public void Job21_LocalisedTexts(string language, string text, float y, string texture)
	{
		PlayerPrefs.SetString("Language", language);
		var label = Add<Localize>("Label");
		label.transform.position = new Vector3(0.5f, 0.1f, 0);
		label.Text_Fr = "Bonjour";
		label.Text_Russ = "Привет";
		label.Text_Chinese = "你好";
		label.Text_Eng = "Hello";
		label.FrOffset = 0.05f;
		label.RuOffset = 0.1f;
		label.ChOffset = -0.05f;
		var picture = Add<LocalizeGUI>("Picture");
		picture.GUI_Fr = new Texture2D(1, 1) { name = "Fr" };
		picture.GUI_Russ = new Texture2D(1, 1) { name = "Russ" };
		picture.GUI_Chinese = new Texture2D(1, 1) { name = "Chinese" };
		picture.GUI_Eng = new Texture2D(1, 1) { name = "Eng" };
		Run(0.1f);
		Assert.Equal(text, label.guiText.text);
		Assert.Equal(y, label.transform.position.y, 3);
		Assert.Equal(texture, picture.guiTexture.texture.name);
	}
}

using UnityEngine;
using Xunit;
using static Scene;

public class HelpTests : SceneTest
{
	[Fact]
	public void Job20_HelpHomeAndGarageTopics()
	{
		PlayerPrefs.SetString("Language", "French");
		GameObject panel = Make("HelpPanel", active: false);
		var help = panel.AddComponent<HelpPanel>();
		help.Line1 = Make("Line1", panel).guiText;
		help.Line2 = Make("Line2", panel).guiText;
		help.Portrait = Make("Portrait", panel).guiTexture;
		help.PortraitPic = Art("Portrait", 2);
		help.Panel = panel;
		panel.SetActive(true);
		Run(0.1f);

		var spot = Add<Help>("HelpSpot");
		spot.HelpPanel = spot.Panel = panel;
		spot.HelpToShow = "Home";
		Run(0.1f);
		Assert.Equal("Bienvenue au menu principal, pilote!", help.Line1.text);
		Assert.Equal("Portrait0", help.Portrait.texture.name);
		Assert.True(panel.animation.IsPlaying("HelpPanel_show"));

		help.SendMessage("Stats");
		Assert.Equal("Avec un peu de cash je peux en faire vrai bolide!", help.Line2.text);
		Assert.Equal("Portrait1", help.Portrait.texture.name);

		var close = Button("Close").AddComponent<HelpClose>();
		close.Panel = panel;
		Click(close.gameObject);
		Assert.True(panel.animation.IsPlaying("HelpPanel_hide"));
		Run(0.6f);
		Assert.False(panel.activeSelf);
	}
}

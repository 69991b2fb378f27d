using System;
using System.IO;
using UnityEngine;
using Xunit;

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
		GameManager.MissionDone = null;
	}

	public void Dispose() => File.Delete(StandIn.PrefsFile);
}

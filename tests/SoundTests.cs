/*
 * Sends each sound message to the _SoundManager object and checks that the played clips match them
 * in order, with nothing written to standard error.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Scene;

public class SoundTests : SceneTest
{
	[Fact]
	public void Job24_Sounds()
	{
		AudioSource audio = Sounds();
		string[] messages = { "ButtonSound", "TurboSound", "WinSound", "LooseSound", "SuccesSound", "SlowMotionSound",
			"HitSound", "SlowSound", "RepareSound", "ElectricSound", "BoostSound" };
		TextWriter stderr = Console.Error;
		var errors = new StringWriter();
		Console.SetError(errors);
		try
		{
			foreach (string message in messages) GameObject.Find("_SoundManager").SendMessage(message);
		}
		finally { Console.SetError(stderr); }

		// Names map by swapping Sound for Clip, so HitSound expects HitClip.
		Assert.Equal(messages.Select(m => m.Replace("Sound", "Clip")), audio.played.Select(c => c.name));
		Assert.Equal("", errors.ToString());
	}
}

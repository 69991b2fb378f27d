// The start: does the engine's part, as Unity would with the game's scenes. It builds the menu, clicks
// play, builds the race the menu asks for and plays it, tilting right, then declines the revive and
// prints what a player sees. PlayerPrefs are saved on quit, as Unity saves them, so the next run shows
// this run's best as the record.
using System;
using System.Linq;
using UnityEngine;
using static Scene;

const float Frame = 1 / 60f;

Menu menu = BuildMenu();
StandIn.Run(1, Frame);
Console.WriteLine("Menu: " + menu.manager.HighScoreShow.text);
float best = PlayerPrefs.GetFloat("Best");
Click(menu.playButton);
if (Application.loadedLevelName != "Race") return;

// Loading the level replaces the menu's objects with the race's.
StandIn.Clear();
Race race = BuildRace();
StandIn.Run(1, Frame);
Click(race.startButton);
Console.WriteLine("Countdown shown: " + race.countDown.activeSelf);
Input.acceleration = new Vector3(0.3f, 0, 0);
Collider ship = race.controller.collider;
float padZ = race.pad.transform.position.z, hazardZ = race.hazard.transform.position.z, z = 0;
while (!race.reviveScreen.activeSelf)
{
	float before = z;
	StandIn.Run(1, Frame);
	z = race.controller.transform.position.z;
	// No contacts are detected on the stand-in: the host sends what Unity's physics would.
	if (before < padZ && z >= padZ) race.pad.SendMessage("OnTriggerEnter", ship);
	if (before < padZ + 10 && z >= padZ + 10) race.pad.SendMessage("OnTriggerExit", ship);
	if (before < hazardZ && z >= hazardZ)
		race.hazard.SendMessage("OnCollisionStay", new Collision(race.controller, new ContactPoint(race.controller.transform.position, new Vector3(-1, 0, 0))));
}
Console.WriteLine("Countdown: " + string.Join(" ", race.manager.audio.played.Take(4).Select(c => c.name)));
Console.WriteLine($"Time out: distance {race.distance.text}, points message {race.pointsMessage.texture?.name}");
Console.WriteLine("Health: " + ShipController.MaxHealth);

Click(race.declineButton);
while (!race.score.Buttons.activeSelf) StandIn.Run(1, Frame);
CameraScript score = race.score;
Console.WriteLine($"Score screen: distance {score.ShowDistance.text}, points {score.ShowPoints.text}, health {score.ShowDamage.text}");
Console.WriteLine($"Scores: {score.ShowDistanceScore.text} + {score.ShowPointScore.text} + {score.ShowDamageScore.text} = total {score.ShowTotal.text}");
Console.WriteLine("Cash: " + PlayerPrefs.GetInt("Cash"));
float newBest = PlayerPrefs.GetFloat("Best");
Console.WriteLine(newBest > best ? $"New record: {newBest} m (was {best} m)" : $"No new record: best stays {best} m");
PlayerPrefs.Save();

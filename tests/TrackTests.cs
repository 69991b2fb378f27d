/*
 * Drives track scene components through short simulated runs and checks where they spawn, what
 * gets removed, what each distance band picks, and how followers, scrollers and a tilted ball
 * move. Caps stores three distance thresholds in PlayerPrefs before the band tests build their
 * objects. Prefabs makes numbered source objects, and Copies looks up each spawned clone by its
 * "(Clone)" suffix and drops names with no clone, so a test can count which variants appeared.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Scene;

public class TrackTests : SceneTest
{
	/// <summary>
	/// The thresholds 2500, 5000 and 7500 split distance into four bands; the theory's z values
	/// 1000, 3000, 6000 and 8000 land one in each.
	/// </summary>
	static void Caps()
	{
		PlayerPrefs.SetFloat("Cap1", 2500);
		PlayerPrefs.SetFloat("Cap2", 5000);
		PlayerPrefs.SetFloat("Cap3", 7500);
	}

	static Transform[] Prefabs(string name, int count) =>
		Enumerable.Range(0, count).Select(i => StandIn.Prefab(name + i).transform).ToArray();

	static GameObject[] Copies(string name, int count) =>
		Enumerable.Range(0, count).Select(i => GameObject.Find(name + i + "(Clone)")).Where(c => c != null).ToArray();

	[Fact]
	public void Job22_TrackPiecesSpawnInTheirBand()
	{
		Caps();
		var builder = Add<ObjectBuilder>("Builder");
		// With the builder at z 100 and Offset 50, its piece is expected at z 150.
		builder.transform.position = new Vector3(0, 0, 100);
		builder.Offset = 50;
		builder.TrackSpawner = Prefabs("Piece", 1);
		var modulable = Add<ObjectSpawnerModulable>("Modulable");
		modulable.transform.position = new Vector3(0, 0, 3000);
		modulable.ObjectToSpawn = Prefabs("Obstacle", 12);
		var scattered = Add<ObjectSpawnerRandom>("Scatter");
		scattered.transform.position = new Vector3(0, 0, 200);
		scattered.ObjectToSpawn = Prefabs("Rock", 1);
		// One rock is expected, on a whole-number x between -11 and 10.
		scattered.NumberOfObject = 1;
		var randomizer = Add<ObjectRandomizer>("Randomizer");
		randomizer.Asset = new[] { Make("Asset0", randomizer.gameObject), Make("Asset1", randomizer.gameObject), Make("Asset2", randomizer.gameObject) };
		randomizer.AssetNb = 3;
		// Spawners of two boxes each pick either, the last one included.
		Transform[] boxes = Prefabs("Box", 2);
		// Forty spawners give many random picks, so the final check, which finds each box name by
		// itself, expects both boxes to have appeared.
		for (int i = 0; i < 40; i++)
		{
			var pick = Add<ObjectSpawner>("Pick");
			pick.ObjectToSpawn = boxes;
			pick.NumberOfObject = 2;
		}
		Run(0.1f);

		Assert.Equal(150, GameObject.Find("Piece0(Clone)").transform.position.z);
		// Between Cap1 and Cap2 the spawner picks one of obstacles 3 to 5.
		GameObject obstacle = Assert.Single(Copies("Obstacle", 12));
		Assert.Contains(obstacle.name, new[] { "Obstacle3(Clone)", "Obstacle4(Clone)", "Obstacle5(Clone)" });
		Assert.Equal(3000, obstacle.transform.position.z);
		float x = GameObject.Find("Rock0(Clone)").transform.position.x;
		Assert.True(x >= -11 && x <= 10 && x == Mathf.Round(x));
		Assert.Null(GameObject.Find("Modulable"));
		Assert.Null(GameObject.Find("Pick"));
		Assert.Null(GameObject.Find("Scatter"));
		// Exactly one of the three assets stays active.
		Assert.Single(randomizer.Asset, a => a.activeSelf);
		Assert.Equal(2, Copies("Box", 2).Length);
	}

	[Fact]
	public void Job22_PassedPiecesAreRemoved()
	{
		GameObject player = Make("Game_Controller");
		// The collider later sent to the piece's trigger belongs to this Player-tagged object.
		player.tag = "Player";
		var piece = Add<TrackKiller>("Piece");
		var slower = Add<TrackSlowerAnim>("Slower");
		slower.min = 1;
		slower.max = 4;
		var shifted = Add<TrackSlowerRand>("Shifted");
		Add<SelfDestruct>("Spark").LifeSpan = 0.5f;
		Run(0.1f);
		// The shifted piece lands at one of two x positions, -8 or 0.
		Assert.Contains(shifted.transform.position.x, new[] { -8f, 0f });

		piece.SendMessage("OnTriggerExit", player.AddComponent<Collider>());
		// The piece still exists right after the exit message and is gone after the next run, so
		// its removal takes effect later.
		Assert.NotNull(GameObject.Find("Piece"));
		Run(0.1f);
		Assert.Null(GameObject.Find("Piece"));
		Run(0.5f);
		Assert.Null(GameObject.Find("Spark"));
		// The slower bounces across the track, between 0 and 12.
		float x = slower.transform.position.x;
		Run(0.3f);
		Assert.NotEqual(x, slower.transform.position.x);
		Assert.InRange(slower.transform.position.x, 0, 12);
	}

	/// <summary>
	/// Each row pairs a z in one band with its colour, boost and points message; the texture index
	/// comes from boost, so boost 8 gives Map0 and 14 gives Map3.
	/// </summary>
	[Theory]
	[InlineData(1000, "0.20 1.00 0.00", 8, "PointsMessage6")]
	[InlineData(3000, "1.00 1.00 0.00", 10, "PointsMessage7")]
	[InlineData(6000, "1.00 0.10 0.00", 12, "PointsMessage0")]
	[InlineData(8000, "0.30 0.00 0.50", 14, "PointsMessage0")]
	public void CapBandsPickColourMapAndBoost(float z, string colour, float boost, string message)
	{
		Caps();
		Race race = BuildRace();
		GameObject piece = Make("Piece");
		piece.transform.position = new Vector3(0, 0, z);
		piece.AddComponent<ColorByDistance>();
		piece.AddComponent<MapDistance>().ColorMap = Art("Map", 4);
		piece.AddComponent<SpeedWayBooster>();
		Run(0.1f);
		Color c = piece.renderer.material.color;
		Assert.Equal(colour, $"{c.r:F2} {c.g:F2} {c.b:F2}");
		Assert.Equal("Map" + (int)(boost / 2 - 4), piece.renderer.material.mainTexture.name);

		piece.SendMessage("OnTriggerEnter", race.controller.collider);
		Assert.Equal(boost, ShipController.BoostSpeed);
		Assert.Equal(message, race.pointsMessage.texture.name);
	}

	[Fact]
	public void Job23_ObliqueNearClipsAtTheWater()
	{
		GameObject view = Make("Camera");
		Camera camera = view.AddComponent<Camera>();
		var oblique = view.AddComponent<ObliqueNear>();
		oblique.plane = Make("Water").transform;
		oblique.plane.position = new Vector3(0, -2, 0);
		Run(0.1f);

		// A point of the water ahead lies on the near clip plane; the plane's normal is negated, so one below it is inside.
		float Depth(Vector3 world)
		{
			Vector3 p = camera.worldToCameraMatrix.MultiplyPoint(world);
			Vector4 clip = camera.projectionMatrix * new Vector4(p.x, p.y, p.z, 1);
			// Dividing by w gives normalized depth, where -1 marks the near plane and values below
			// -1 fall outside the clip volume.
			return clip.z / clip.w;
		}
		Assert.Equal(-1, Depth(new Vector3(1, -2, 10)), 3);
		Assert.InRange(Depth(new Vector3(1, -4, 10)), -1, 1);
		Assert.True(Depth(new Vector3(1, 0, 10)) < -1);
	}

	[Fact]
	public void Job23_FollowScrollAndRoll()
	{
		Transform target = Make("Target").transform;
		target.position = new Vector3(1, 2, 3);
		// A quarter turn about world y makes the target face +x, which the follower's forward.x of
		// 1 confirms.
		target.Rotate(new Vector3(0, 90, 0), Space.World);
		var follow = Add<FollowTransform>("Follower");
		follow.targetTransform = target;
		follow.faceForward = true;
		var smooth = Add<SmoothFollow2D>("Smooth");
		smooth.target = target;
		// The smooth follower should sit partway toward the target's x 1 and y 2 after one step,
		// keeping z at 5.
		smooth.transform.position = new Vector3(0, 0, 5);
		var panner = Add<UVPanner>("Panner");
		panner.OffsetX = 30;
		var offset = Add<UV_Offset>("Offset");
		offset.OffsetY = 0.25f;
		var texture = Add<TextureOffset>("Texture");
		texture.OffsetX = 0.5f;
		var scale = Add<ScaleAnim>("Scale");
		GameObject ball = Make("Ball");
		ball.AddComponent<Collider>();
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<RollABall>().speed = 100;
		Input.acceleration = new Vector3(0.5f, -0.2f, 0);
		Run(0.1f);

		Assert.Equal(new Vector3(1, 2, 3), follow.transform.position);
		Assert.Equal(1, follow.transform.forward.x, 3);
		Vector3 s = smooth.transform.position;
		Assert.True(s.x > 0 && s.x < 1 && s.y > 0 && s.y < 2 && s.z == 5);
		Assert.Equal(new Vector2(0.5f, 0), panner.renderer.material.GetTextureOffset("_MainTex"));
		Assert.Equal(new Vector2(0, 0.25f), offset.renderer.material.GetTextureOffset("_MainTex"));
		Assert.Equal(new Vector2(0.5f, 0), texture.renderer.material.GetTextureOffset("_MainTex"));
		// Scale rises 0.1 per 0.1 seconds: 3.1 after the first run and 3.3 after two more.
		Assert.Equal(3.1f, scale.transform.localScale.x, 3);
		// The tilt pushes the ball; a quarter turn's roll forward turns it a quarter about x.
		Assert.Equal(new Vector3(2, 0, 5), ball.rigidbody.velocity);
		ball.transform.position = new Vector3(0, 0, (float)System.Math.PI / 4);
		Run(0.1f);
		Assert.Equal(-1, ball.transform.forward.y, 3);
		Run(0.1f);
		Assert.Equal(0, panner.renderer.material.GetTextureOffset("_MainTex").x);
		Assert.Equal(3.3f, scale.transform.localScale.x, 3);
	}
}

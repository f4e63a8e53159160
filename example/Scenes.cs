// The scenes of the game's levels, as the host would load them: objects, names, tags, prefabs and
// inspector values that the scripts' fields and look-ups need. Score URLs come from SCORES_URL.
using System;
using UnityEngine;

public static class Scenes
{
	static string scores;

	public static void Build(int level)
	{
		scores = Environment.GetEnvironmentVariable("SCORES_URL") ?? "http://127.0.0.1:8080/";
		switch (level)
		{
			case 0:
				// The GUIText sits on the same object as the script, so the script's guiText
				// property finds it.
				Obj("IntroMenu").AddComponent<GUIText>().gameObject.AddComponent<IntroMenu>();
				break;
			case 1:
				Obj("MainMenu").AddComponent<GUIText>().gameObject.AddComponent<MainMenu>();
				break;
			case 2:
			case 3:
			case 4:
				SkiRun(level);
				break;
			case 5:
				Obj("AddScore").AddComponent<AddScore>();
				GameObject table = Obj("HSController");
				table.AddComponent<GUIText>();
				HSController hs = table.AddComponent<HSController>();
				// Only the HSController's add address ends with "?", so a query can be appended to
				// it; dbConnect gets the bare page addresses.
				hs.addScoreUrl = scores + "addscore.php?";
				hs.highscoreUrl = scores + "display.php";
				dbConnect db = Obj("dbConnect").AddComponent<dbConnect>();
				db.linkGetScore = scores + "display.php";
				db.linkSetScore = scores + "addscore.php";
				break;
			case 6:
				Runner();
				break;
			default:
				// An unknown level returns before "loaded" and adds nothing, so the scene stays
				// empty.
				Console.WriteLine("level " + level + " is not built");
				return;
		}
		Console.WriteLine("level " + level + " loaded");
	}

	static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
	{
		// Every object built here is in the scene; only Engine.Prefab creates objects outside it.
		GameObject o = new GameObject(name) { tag = tag };
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	static TextMesh Text(string name)
	{
		GameObject o = Obj(name);
		// A Renderer goes with each TextMesh, so the object's renderer property is not null.
		o.AddComponent<Renderer>();
		return o.AddComponent<TextMesh>();
	}

	static ParticleEmitter Emitter(string name, float y)
	{
		// Each emitter is placed at the skier's x and z, at the height given, and emits between 10
		// and 20.
		ParticleEmitter e = Obj(name, 1000, y, 100).AddComponent<ParticleEmitter>();
		e.minEmission = 10;
		e.maxEmission = 20;
		return e;
	}

	/// <summary>Glory Ridge (2), Summit Side (3) and Silver King (4).</summary>
	static void SkiRun(int level)
	{
		// the wheels start first, so that lateralSlide2's start sets the carving over theirs
		WheelCollider[] wheels = new WheelCollider[2];
		string[] wheelNames = { "frontWheel", "backWheel" };
		for (int i = 0; i < 2; i++)
		{
			// With z at 101 - 2i, frontWheel is at z 101 and backWheel at z 99, either side of the
			// skier at z 100 and one unit below it.
			GameObject wheel = Obj(wheelNames[i], 1000, 49, 101 - 2 * i);
			wheels[i] = wheel.AddComponent<WheelCollider>();
			wheel.AddComponent<Wheels>().MaxTurn = 30;
		}
		// The player tag is what GameObject.FindWithTag("player") returns, so this is the object
		// found by that look-up.
		GameObject skier = Obj("skier", 1000, 50, 100, "player");
		skier.AddComponent<Rigidbody>();
		skier.AddComponent<Collider>();

		// The two timing classes are different types with the same field names, so dynamic sets
		// them by name; level 3 gets StartTiming2 and its rigidbodys array, and the other levels
		// get StartTiming.
		dynamic timing = level == 3 ? skier.AddComponent<StartTiming2>() : skier.AddComponent<StartTiming>();
		timing.TextTime = Text("TextTime");
		timing.TextHi = Text("TextHi");
		timing.linkGetScore = scores + "display.php";
		timing.linkSetScore = scores + "addscore.php";
		if (level == 3) timing.rigidbodys = new[] { skier.rigidbody };

		// wheels[1] is the one named backWheel.
		skier.AddComponent<CapsuleControlX>().backWheel = wheels[1];
		skier.AddComponent<CapsuleControlZ>();
		skier.AddComponent<CG>();
		skier.AddComponent<inGameMenu>().player = skier;

		GameObject lift = Obj("lift", 1000, 45, 100);
		lift.AddComponent<Rigidbody>();
		ParticleEmitter snow = Emitter("snow", 48);
		AdjustHeight height = skier.AddComponent<AdjustHeight>();
		// AdjustHeight gets three objects at heights 50, 46 and 45, the wheels, and both the
		// emitter and its object.
		height.objects = new[] { skier, Obj("platform", 1000, 46, 100), lift };
		height.Cooliders = wheels;
		height.emmiters = snow;
		height.particleEmmiterObj = snow.gameObject;
		height.emitParticles = true;
		height.particlesFactor = 0.5f;
		height.cachedTransform = skier.transform;

		// Summit Side (3) uses lateralSlide2 and the other runs use lateralSlide; both get the
		// same two wheels and a stiffness of 1.
		if (level == 3)
		{
			lateralSlide2 slide = skier.AddComponent<lateralSlide2>();
			slide.wheels = wheels;
			slide.lateralStiffnes = 1;
		}
		else
		{
			lateralSlide slide = skier.AddComponent<lateralSlide>();
			slide.wheels = wheels;
			slide.lateralStiffnes = 1;
		}
		skier.AddComponent<LeftTurnSnow>().snow = Emitter("leftSnow", 49).gameObject;
		skier.AddComponent<RightTurnSnow>().snow = Emitter("rightSnow", 49).gameObject;

		// flat for the first 1000 in z, then 30 degrees
		Terrain terrain = Obj("Terrain").AddComponent<Terrain>();
		// The 3x3 grid spans 2000 in x and z, so its rows lie 1000 apart; 577.35 over 1000 is tan
		// 30°, which gives the slope, and it fits under the height of 600.
		terrain.terrainData = new TerrainData { size = new Vector3(2000, 600, 2000), heights = new float[,] { { 0, 0, 0 }, { 0, 0, 0 }, { 577.35f, 577.35f, 577.35f } } };
		slope meter = skier.AddComponent<slope>();
		meter.activeTerrain = terrain;
		meter.Indicator = Obj("indicator").transform;
		meter.TextSlope = Text("TextSlope");

		GameObject mesh = Obj("skierMesh");
		mesh.AddComponent<Renderer>();
		// The ragdoll is a prefab, kept out of the scene, so it gets no frame messages; its
		// Rigidbody is added here so that copies made from it have one.
		GameObject rag = Engine.Prefab("ragdoll");
		rag.AddComponent<Rigidbody>();
		ragdoll crash = skier.AddComponent<ragdoll>();
		crash.meshRenderers = new[] { mesh };
		crash.gameObjMain = skier;
		crash.gameObjRag = rag;
		crash.UI = new GUISkin();
		skier.AddComponent<legFixer>().joint = Obj("joint");
		// This collider is found by its name and sits at the skier's position.
		Obj("Bip01 Pelvis", 1000, 50, 100).AddComponent<Collider>();

		GameObject cam = Obj("camera", 1000, 55, 90);
		cam.AddComponent<Camera>();
		cam.AddComponent<Rigidbody>();
		// The camera starts at z 90, behind the skier at 100, and its target place is at z 92.
		cam.AddComponent<CameraControl>().targetPlace = Obj("cameraPlace", 1000, 55, 92).transform;
		Obj("shadow").AddComponent<shadowlookdown>();
		Obj("gravity").AddComponent<gravity>();

		Obj("start", 1000, 50, 110, "start").AddComponent<Collider>();
		// The finish is tagged stop except on Silver King (4), which uses a StopTiming pointing at
		// the skier's StartTiming instead; that script is present because only level 3 uses
		// StartTiming2.
		GameObject finish = Obj("finish", 1000, 0, 1900, level == 4 ? "Untagged" : "stop");
		finish.AddComponent<Collider>();
		if (level == 4) finish.AddComponent<StopTiming>().StartScript = skier.GetComponent<StartTiming>();
		GameObject obstacle = Obj("obstacle", 1000, 40, 500);
		obstacle.AddComponent<Collider>();
		obstacle.AddComponent<obstaclecollider>();
	}

	static GameObject Prefab(string name, GameObject runner, string clip = null)
	{
		// Each call makes a new prefab outside the scene; the two signs below are separate objects
		// even though they share a name.
		GameObject o = Engine.Prefab(name);
		o.AddComponent<Collider>();
		o.AddComponent<killercar>().iRadar = runner;
		// The animation clip is registered only when a name is given.
		if (clip != null) o.AddComponent<Animation>().clips[clip] = 1;
		return o;
	}

	static GameObject Boat(string name, float z)
	{
		// Unlike the spawner's prefabs, these boats are in the scene from the start, at x 1095 and
		// at the z given: 1500 and 2500 below.
		GameObject boat = Obj(name, 1095, 0, z);
		boat.AddComponent<Collider>();
		boat.AddComponent<Animation>().clips[name] = 1;
		return boat;
	}

	/// <summary>The endless runner (6).</summary>
	static void Runner()
	{
		GameObject runner = Obj("iRadar", 1000, 0.1f, 28.22866f);
		// turned so that accelerometer's step along its right runs along +z
		runner.transform.eulerAngles = new Vector3(0, 270, 0);
		runner.AddComponent<Collider>();
		runner.AddComponent<Animation>().clips["fly"] = 0.5f;
		runner.AddComponent<AudioSource>();
		// A second object named collider stands at the runner's exact position with its own
		// Collider.
		Obj("collider", 1000, 0.1f, 28.22866f).AddComponent<Collider>();

		GameObject cam = Obj("camera", 1000, 5, 20);
		cam.AddComponent<Camera>();
		// The camera carries AnimationPlay, whose static flag is set on the first touch that
		// begins.
		cam.AddComponent<Animation>().clips["New Animation"] = 2;
		cam.AddComponent<AnimationPlay>();
		runner.AddComponent<accelerometer>().cam = cam.transform;

		HealthBar health = runner.AddComponent<HealthBar>();
		GameObject bar = Obj("healthBar");
		bar.AddComponent<Renderer>();
		health.ca = bar.transform;
		health.player = runner.transform;
		health.man = new AudioClip { name = "crash" };
		health.scoreui = Obj("score").AddComponent<GUIText>();

		GestureDetection swipe = runner.AddComponent<GestureDetection>();
		swipe.now = Obj("now").transform;
		swipe.iRadar = runner;
		swipe.minSwipeDistance = 50;
		// @object is needed because object is a C# keyword; the array holds the single trail.
		runner.AddComponent<collT>().@object = new[] { Obj("trail").AddComponent<TronTrail>() };

		mult track = Obj("mult").AddComponent<mult>();
		// Terrain and Plane are prefabs outside the scene; each kill script and the mult track get
		// the runner's and the prefabs' transforms.
		GameObject ground = Engine.Prefab("Terrain"), plane = Engine.Prefab("Plane");
		ground.AddComponent<kill>().iRadar = runner.transform;
		plane.AddComponent<kill>().iRadar = runner.transform;
		track.terrain = ground.transform;
		track.plane = plane.transform;

		obstacles spawner = Obj("obstacles").AddComponent<obstacles>();
		spawner.tree = Prefab("Plant05_f", runner).transform;
		spawner.tree2 = Prefab("SnowGhost1", runner).transform;
		spawner.sign = Prefab("Paling01_a", runner).transform;
		spawner.sign2 = Prefab("Paling01_a", runner).transform;
		spawner.bridge = Prefab("bridge", runner).transform;
		// Only boat1 comes from the spawner, with its boat clip and collider script.
		GameObject boat = Prefab("boat", runner, "boat");
		boat.AddComponent<collider>();
		spawner.boat1 = boat.transform;
		Boat("boat2", 1500).AddComponent<collider2>();
		Boat("boat3", 2500).AddComponent<collider3>();

		GameObject rate = Obj("FPS");
		// fps writes to the GUIText on its own object, which textsize shares.
		rate.AddComponent<fps>().eh = rate.AddComponent<GUIText>();
		rate.AddComponent<textsize>();
		GameObject menu = Obj("PONMenu");
		menu.AddComponent<PONMenu>();
		menu.AddComponent<tapdetect>().iRadar = runner;
	}
}

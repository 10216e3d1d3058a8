// The host's part of the engine: makes each scene's objects in code, as the scene files would, with
// the names the scripts find, their components and their public fields wired as an inspector
// would. Art is left blank. Scenes: 0 loading, 1 menu, 17 character selection, 2 level selection,
// 3 to 16 levels 1 to 14. The bus starts at the origin facing +z; ahead lie the tiles (or, in
// scenes 3, 8 and 13, the parking area), behind it the unloading zone.
using System;
using UnityEngine;
using UnityEngine.UI;
using SWS;

public static class Scenes
{
	/// <summary>
	/// The host calls this through Engine.buildScene for each scene number and prints the returned
	/// title; every number except 0, 1, 2 and 17 goes to Level, so scene 3 gives "level 1".
	/// </summary>
	public static string Build(int n)
	{
		if (n == 0) { Add<LoadingTimer>("Loading"); return "loading"; }
		if (n == 1) return Menu();
		if (n == 2) return LevelList();
		if (n == 17) return CharacterSelection();
		return Level(n);
	}

	/// <summary>
	/// The parent is set before the position, so x, y and z are local to the parent, or world
	/// coordinates when the parent is null.
	/// </summary>
	static GameObject Make(string name, Transform parent, float x, float y, float z, params Type[] components)
	{
		GameObject go = new GameObject(name, components);
		go.transform.SetParent(parent);
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// A blank object at the origin holding only T, handed back as that component so callers can
	/// wire its fields at once.
	/// </summary>
	static T Add<T>(string name, Transform parent = null) where T : Component
	{
		return Make(name, parent, 0, 0, 0, typeof(T)).GetComponent<T>();
	}

	/// <summary>
	/// Returns the same object, so hiding can be chained inside an assignment or a call.
	/// </summary>
	static GameObject Hidden(GameObject go) { go.SetActive(false); return go; }

	static GameObject Button(string name, Transform parent = null)
	{
		return Make(name, parent, 0, 0, 0, typeof(RectTransform), typeof(Button));
	}

	/// <summary>
	/// T must be TweenPosition or TweenScale, since the else branch casts to TweenScale. The tween
	/// stays disabled unless playing is set, and when it finishes it sends call to receiver, if one
	/// is given.
	/// </summary>
	static void Tween<T>(GameObject go, Vector3 from, Vector3 to, bool playing = false, GameObject receiver = null, string call = null) where T : UITweener
	{
		T tween = go.AddComponent<T>();
		if (tween is TweenPosition) { (tween as TweenPosition).from = from; (tween as TweenPosition).to = to; }
		else { (tween as TweenScale).from = from; (tween as TweenScale).to = to; }
		tween.enabled = playing;
		tween.eventReceiver = receiver;
		tween.callWhenFinished = call;
	}

	/// <summary>
	/// Takes name and length pairs: ("Up", 2) makes one state "Up" two seconds long.
	/// Convert.ToSingle lets a length be given as an int or a float.
	/// </summary>
	static void Clips(GameObject go, params object[] namesAndLengths)
	{
		Animation animation = go.AddComponent<Animation>();
		for (int i = 0; i < namesAndLengths.Length; i += 2)
			animation.states[(string)namesAndLengths[i]] = new AnimationState { length = Convert.ToSingle(namesAndLengths[i + 1]) };
	}

	/// <summary>The camera glides in (then StartScene), the logo slides in (then MoveEnd), a tap slides the buttons in.</summary>
	static string Menu()
	{
		MainMenu menu = Add<MainMenu>("MainMenu");
		menu.BGSound = Add<AudioSource>("BgSound").gameObject;
		menu.btnTap = Add<AudioSource>("BtnTapSound");
		menu.LoadingImg = Hidden(Add<RawImage>("LoadingImg").gameObject);
		// Plays at once: after the tween's duration the camera sits at (0, 3, -10) and MainMenu
		// gets StartScene.
		Tween<TweenPosition>(Add<Camera>("Main Camera").gameObject, new Vector3(0, 5, -20), new Vector3(0, 3, -10), true, menu.gameObject, "StartScene");
		menu.Logo = Button("Logo");
		// The logo gets two idle tweens with the same path; only the second one reports MoveEnd to
		// MainMenu.
		Tween<TweenPosition>(menu.Logo, new Vector3(0, 600, 0), new Vector3(0, 250, 0));
		Tween<TweenPosition>(menu.Logo, new Vector3(0, 600, 0), new Vector3(0, 250, 0), false, menu.gameObject, "MoveEnd");
		menu.PlayBtn = Button("Play");
		menu.MoreBtn = Button("More");
		menu.RateBtn = Button("Rate");
		foreach (GameObject b in new[] { menu.PlayBtn, menu.MoreBtn, menu.RateBtn })
			Tween<TweenPosition>(b, new Vector3(0, -500, 0), new Vector3(0, -200, 0));
		menu.tapText = Add<Text>("TapText").gameObject;
		menu.tapText.GetComponent<Text>().text = "Tap to start";
		menu.blackImage = Add<RawImage>("BlackImage").gameObject;
		menu.MoveOBJ = Add<splineMove>("MenuCar").gameObject;
		// The menu car stays still until something enables its splineMove.
		menu.MoveOBJ.GetComponent<splineMove>().enabled = false;
		Add<UnityAdsSample>("UnityAds");
		return "main menu";
	}

	static string CharacterSelection()
	{
		characterSelect select = Add<characterSelect>("CharacterSelect");
		// The camera stands back at (0, 2, -8), facing the man at x -3 and the woman at x 3.
		select.localCamera = Make("Camera", null, 0, 2, -8, typeof(Camera)).GetComponent<Camera>();
		select.Man = Make("man", null, -3, 0, 0);
		select.Woman = Make("woman", null, 3, 0, 0);
		// Both characters get the same two clips, "victoryMan" for 2.5 seconds and "victoryIdle"
		// for 1.5.
		Clips(select.Man, "victoryMan", 2.5f, "victoryIdle", 1.5f);
		Clips(select.Woman, "victoryMan", 2.5f, "victoryIdle", 1.5f);
		// Markers 1.5 above each character; they carry only a name and a position.
		Make("MAnPOS", null, -3, 1.5f, 0);
		Make("WoMANPOS", null, 3, 1.5f, 0);
		select.btnLeft = Button("BtnLeft");
		select.BtnRight = Button("BtnRight");
		Button("Select");
		Add<AudioSource>("BtnTapSound");
		Add<AudioSource>("CharacterSoundman");
		return "character selection";
	}

	static string LevelList()
	{
		LevelSelection list = Add<LevelSelection>("LevelSelection");
		list.LevelBtnParent = Make("Levels", null, 0, 0, 0);
		// Fourteen buttons, Level1 to Level14, each with a child named Lock, all under Levels in
		// level order.
		for (int i = 1; i <= 14; i++) Make("Lock", Button("Level" + i, list.LevelBtnParent.transform).transform, 0, 0, 0);
		Button("BackToMM");
		Add<AudioSource>("BtnTapSound");
		return "level selection";
	}

	static string Level(int n)
	{
		foreach (string sound in new[] { "BtnTapSound", "SuccessSound", "LevelComp", "LevelStartSound" }) Add<AudioSource>(sound);

		// The Rigidbody lets the stub physics move the bus by the velocity VehicleControl sets.
		// With its center raised by 1.5 and a height of 2, the body box spans y 0.5 to 2.5.
		GameObject bus = Make("Bus1", null, 0, 0, 0, typeof(Rigidbody), typeof(BoxCollider), typeof(AudioSource), typeof(VehicleControl));
		bus.GetComponent<BoxCollider>().center = new Vector3(0, 1.5f, 0);
		bus.GetComponent<BoxCollider>().size = new Vector3(2.5f, 2, 6);
		// the plough blade runs low in front, below the bus's body: only it reaches the tiles
		Make("sampleCollider", bus.transform, 0, 0.25f, 3.6f, typeof(BoxCollider)).GetComponent<BoxCollider>().size = new Vector3(4, 0.5f, 0.5f);

		// Camera is not a script, so VehicleCamera is the first script here, and
		// rotateAroundCamera comes after it.
		GameObject camera = Make("Main Camera", null, 0, 5, -12, typeof(Camera), typeof(VehicleCamera), typeof(rotateAroundCamera), typeof(OnScreenDrawing));
		camera.GetComponent<rotateAroundCamera>().enabled = false;
		camera.GetComponent<OnScreenDrawing>().vehcle = bus;

		// MoveCharacter moves its own object, and the man and woman under it start hidden.
		MoveCharacter people = Make("Characters", null, 6, 0, 4, typeof(MoveCharacter)).GetComponent<MoveCharacter>();
		people.character = people.gameObject;
		Hidden(Make("man", people.transform, 0, 0, 0));
		Hidden(Make("woman", people.transform, 0, 0, 0));

		UIManager ui = Add<UIManager>("UIManager");
		ui.carrr = bus;
		ui.gameplayUIPanel = Make("GameplayUI", null, 0, 0, 0);
		foreach (string button in new[] { "PauseBtn", "BtnRight", "BtnLeft" }) Button(button, ui.gameplayUIPanel.transform);
		// Each panel starts at zero scale and becomes visible only as its TweenScale grows it to
		// one.
		ui.PauseUIPanel = Panel("PausePanel");
		ui.LevelPassPanel = Panel("LevelPassPanel");
		ui.LevelFailPanel = Panel("LevelFailPanel");
		ui.rateDialogue = Hidden(Make("RateDialogue", null, 0, 0, 0));
		ui.excavatorBtns = Hidden(Make("ExcavatorButtons", null, 0, 0, 0));

		// VehicleCamera and VehicleControl look this object up by the name UIController in Start,
		// so the name must not change.
		UIController controller = Add<UIController>("UIController");
		controller.UI_GearHandle = Make("GearHandle", null, 0, 0, 0, typeof(RectTransform));
		controller.HUDImage = Make("HUD", null, 0, 0, 0);

		GameManager game = Add<GameManager>("GameManager");
		game.timer = Add<Text>("Timer").gameObject;
		game.averageSpeed = Add<Text>("AverageSpeed").gameObject;
		game.Three2OneText = Make("Three2One", null, 0, 0, 0, typeof(Text));
		Tween<TweenScale>(game.Three2OneText, Vector3.zero, Vector3.one);
		game.AVGBar = Hidden(Make("AVGBar", null, 0, 0, 0));

		// Two barriers, each with its own animation script, one left of the road at z 15 and one
		// right of it at z 30; each has a Post and a Pole one unit higher.
		foreach (GameObject barrier in new[] { Make("Barrier", null, -6, 0, 15, typeof(barrierAnimation)), Make("Barrier1", null, 6, 0, 30, typeof(barrierAnimation1)) })
		{
			Make("Post", barrier.transform, 0, 0, 0);
			Make("Pole", barrier.transform, 0, 1, 0);
		}
		Make("Arrow", null, 0, 5, 20, typeof(ArrowAnimationScript));
		SwipeTextures board = Make("Board", null, -8, 3, 10, typeof(MeshRenderer), typeof(SwipeTextures)).GetComponent<SwipeTextures>();
		board.tex1 = new Texture { name = "board1" };
		board.tex2 = new Texture { name = "board2" };

		// Scenes 3, 8 and 13 (levels 1, 6 and 11) get the excavator and parking area; every other
		// level gets ploughing.
		if (n == 3 || n == 8 || n == 13) Excavator(ui, camera); else Ploughing();
		return "level " + (n - 2);
	}

	/// <summary>
	/// The size is the box's full extent, centred on the object. These objects have no Rigidbody,
	/// so the stub physics pairs them only with colliders that belong to a body.
	/// </summary>
	static void Trigger(GameObject go, float x, float y, float z)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(x, y, z);
	}

	static void Excavator(UIManager ui, GameObject camera)
	{
		// The trigger spans x -3 to 3, y 0.5 to 3 and z 20 to 32. The bus body enters it once the
		// bus is past z 17, since the half-lengths are 6 and 3 and 26 - 9 = 17. The blade's y
		// range ends at 0.5, and the overlap test is strict, so the blade never counts here.
		ChkTruckParked parking = Make("ParkingArea", null, 0, 1.75f, 26, typeof(ChkTruckParked)).GetComponent<ChkTruckParked>();
		Trigger(parking.gameObject, 6, 2.5f, 12);
		Make("ParkingMarker", parking.transform, 0, 0, 0);
		parking.parkingImage = Add<Image>("ParkingGauge").gameObject;
		// The parking gauge starts empty.
		parking.parkingImage.GetComponent<Image>().fillAmount = 0;
		parking.UI = ui.gameplayUIPanel;
		parking.Joystick = ui.excavatorBtns;
		parking.localCamera = camera;
		Make("ExcavatorPosition", null, 6, 0, 40);
		Make("arrowOnExcavator", null, 12, 6, 40);
		Make("CameraPositionForExcavator", null, 0, 8, 30);
		Make("CameraLookAt", null, 10, 1, 40);
		Make("CameraPositionEnd", null, 4, 4, 34);

		ExcavatorArms arms = Make("excavatorControls", null, 12, 0, 40, typeof(ExcavatorArms)).GetComponent<ExcavatorArms>();
		// driver and ExcavatorBody are the same object.
		parking.driver = arms.ExcavatorBody = Make("ExcavatorBody", arms.transform, 0, 0, 0);
		arms.LongArm = Make("LongArm", arms.ExcavatorBody.transform, 0, 0, 0);
		arms.LongArm.transform.localEulerAngles = new Vector3(20, 0, 0);
		arms.ShortArm = Make("ShortArm", arms.LongArm.transform, 0, 0, 0);
		arms.ShortArm.transform.localEulerAngles = new Vector3(0, 0, 40);
		arms.EndArm = Make("EndArmParent", arms.ShortArm.transform, 0, 0, 0);
		arms.EndArm.transform.localEulerAngles = new Vector3(0, 0, 10);
		// the bucket sits in both the mud and the truck-body triggers, whatever the joints' angles
		GameObject bucket = Make("Bucket", arms.EndArm.transform, 0, 0, 0, typeof(Rigidbody), typeof(BoxCollider));
		// Every joint sits at local zero, so the bucket stays at (12, 0, 40) whatever the angles.
		// mudOutside's centre is 1 below it and BodyBack's 1.5 above, both within the 2.5 reach of
		// half-heights.
		bucket.GetComponent<BoxCollider>().size = new Vector3(2, 4, 2);
		GameObject sandInArm = Hidden(Make("SandInArm", bucket.transform, 0, 0, 0));
		GameObject sandInTruck = Hidden(Make("SandInTruck", null, 6, 2.5f, 40));
		// Both zones share the same two sand objects, the one in the bucket and the one in the
		// truck.
		foreach (GameObject zone in new[] { Make("mudOutside", null, 12, -1, 40, typeof(ChkSandLoaded)), Make("BodyBack", null, 12, 1.5f, 40, typeof(ChkSandLoaded)) })
		{
			Trigger(zone, 2, 1, 2);
			zone.GetComponent<ChkSandLoaded>().sandInArm = sandInArm;
			zone.GetComponent<ChkSandLoaded>().SandnInTruck = sandInTruck;
		}
		Add<ParticleSystem>("Particle DustSS");
		Add<ParticleSystem>("Particle DustT");
		Add<MeshRenderer>("FH20arm2_MeshPart0");
		Add<MeshRenderer>("FH20arm2_MeshPart1");
	}

	/// <summary>400 tiles, 8 across and 50 along the road from z 8; the blade reaches 4 across, so the 101st reveal, about 26 rows on, ends the level.</summary>
	static void Ploughing()
	{
		// The grid starts at x -3.5, so its eight columns run from -3.5 to 3.5, centred on the
		// bus's path.
		creatingPrefab ground = Make("createGroundImages", null, -3.5f, 0, 8, typeof(creatingPrefab)).GetComponent<creatingPrefab>();
		GameObject tile = Make("GroundTile", ground.transform, 0, 0, 0, typeof(enableGrass));
		// A tile at x counts as touched only when |x| < 2.5, the blade's half-width 2 plus the
		// tile's 0.5, so only the four columns from -1.5 to 1.5 are reached. The body's y reach of
		// exactly 1.5 fails the strict test, so the body never touches a tile.
		Trigger(tile, 1, 1, 1);
		Make("Grass", tile.transform, 0, 0, 0, typeof(SpriteRenderer));
		// The template tile is hidden, so the physics skips it; the copies creatingPrefab places
		// are switched on.
		ground.tilePrefab = Hidden(tile);
		// The snow trigger covers x -5 to 5 and z 15 to 25, in the middle of the tile rows.
		SnowParticles snow = Make("SnowArea", null, 0, 0, 20, typeof(SnowParticles)).GetComponent<SnowParticles>();
		Trigger(snow.gameObject, 10, 2, 10);
		snow.snowParticle = Add<ParticleEmitter>("SnowSpray").gameObject;
		Add<ParticleEmitter>("WaterFall");
		Add<ParticleEmitter>("WaterFallSnow");

		// The unloading trigger spans z -16 to -12, so the reversing bus reaches it once it is
		// behind z -9.
		EnableTruckAnimation unloading = Make("DumpTruckAnimation", null, 0, 1.5f, -14, typeof(EnableTruckAnimation)).GetComponent<EnableTruckAnimation>();
		Trigger(unloading.gameObject, 6, 3, 4);
		unloading.DumpTruck = Make("Dump", null, 0, 0, -18);
		// The dump truck has one clip, "Up", two seconds long.
		Clips(unloading.DumpTruck, "Up", 2);
		unloading.TarParticle = Make("TarParticle", null, 0, 0, -18);
		Make("mudInTruck", unloading.DumpTruck.transform, 0, 2, 0);
		// The sand pile sits under groundSandPosition, at (0, 0, -22), spread 3 wide along x and
		// z.
		Make("SandPile", Make("groundSandPosition", null, 0, 0, -22).transform, 0, 0, 0).transform.localScale = new Vector3(3, 1, 3);
		Add<ParticleSystem>("Particle Dust");
		Make("Sand", null, 0, 0, -22);
	}

	/// <summary>
	/// A panel starts invisible at zero scale, with a paused TweenScale that grows it to full size.
	/// </summary>
	static GameObject Panel(string name)
	{
		GameObject panel = Make(name, null, 0, 0, 0);
		panel.transform.localScale = Vector3.zero;
		Tween<TweenScale>(panel, Vector3.zero, Vector3.one);
		return panel;
	}
}

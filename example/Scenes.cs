// Plays Unity's part for the scenes: builds in code the plainest objects with which each scene's scripts run, wired as they expect.
// Art is a blank placeholder; there are no Unity scene files.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public const string PackageId = "com.example.gangstercity";

	// Registers the four scenes in build order, answers the device's package id, and loads the first scene.
	public static void Start()
	{
		Host.RegisterScene("0-Scene", BuildStart);
		// Premenu needs no wiring, so its scene is a single object carrying the Premenu component.
		Host.RegisterScene("Premenu", () => Obj("Premenu").AddComponent<Premenu>());
		Host.RegisterScene("MenuPage", BuildMenu);
		Host.RegisterScene("Mainscene_New_Final", BuildGame);
		Host.SetAndroidAnswer("getPackageID", PackageId);
		Host.LoadScene("0-Scene");
	}

	/// <summary>
	/// Makes a named object with an optional parent. SetParent with worldPositionStays false keeps
	/// the fresh identity transform, so x, y and z become local offsets from the parent, or world
	/// coordinates for a root. Activation is applied last, so passing active false gives an object
	/// that starts hidden while callers still add components to it.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.SetParent(parent.transform, false);
		g.transform.localPosition = new Vector3(x, y, z);
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// Txt, Img and Btn each make a child holding one UI component. Btn places it at the local x
	/// and y it is given. Btn returns the GameObject, so callers that need the Button use
	/// GetComponent&lt;Button&gt;().
	/// </summary>
	static Text Txt(string name, GameObject parent, string text = "") { Text t = Obj(name, parent).AddComponent<Text>(); t.text = text; return t; }
	static Image Img(string name, GameObject parent) => Obj(name, parent).AddComponent<Image>();
	static GameObject Btn(string name, GameObject parent, float x = 0, float y = 0) { GameObject g = Obj(name, parent, x, y); g.AddComponent<Button>(); return g; }
	/// <summary>
	/// The clip carries only its name and no audio data.
	/// </summary>
	static AudioClip Clip(string name) => new AudioClip { name = name };

	/// <summary>
	/// The box is raised by half its height, so its bottom sits on the object's origin. For
	/// example, Box(player, 1, 2, 1) spans local y 0 to 2 instead of -1 to 1.
	/// </summary>
	static BoxCollider Box(GameObject g, float sx, float sy, float sz, bool trigger = false)
	{
		BoxCollider b = g.AddComponent<BoxCollider>();
		b.size = new Vector3(sx, sy, sz);
		b.center = new Vector3(0, sy / 2, 0);
		b.isTrigger = trigger;
		return b;
	}

	/// <summary>
	/// Gives a tagged object a 1×1×1 box, which is a trigger unless trigger is false. The cash
	/// reward, the suitcase and the reach points are made this way.
	/// </summary>
	static GameObject Tagged(string name, GameObject parent, string tag, float x, float y, float z, bool trigger = true)
	{
		GameObject g = Obj(name, parent, x, y, z);
		g.tag = tag;
		Box(g, 1, 1, 1, trigger);
		return g;
	}

	static GameObject[] Children(GameObject parent, string name, int count, float spacing = 0, bool active = true)
	{
		GameObject[] all = new GameObject[count];
		for (int i = 0; i < count; i++) all[i] = Obj(name + (i + 1), parent, i * spacing, 0, 0, active);
		return all;
	}

	/// <summary>
	/// Makes one child per point, named Point1, Point2 and so on in argument order. Each point's
	/// world position is set, not its local one, so the points stay where they are given whatever
	/// the container's offset. Each point carries a Renderer.
	/// </summary>
	static GameObject Points(string name, GameObject parent, params Vector3[] points)
	{
		GameObject g = Obj(name, parent);
		for (int i = 0; i < points.Length; i++) { GameObject p = Obj("Point" + (i + 1), g); p.transform.position = points[i]; p.AddComponent<Renderer>(); }
		return g;
	}

	/// <summary>
	/// Makes a hidden child whose Disableit has Disabletime set to time, which is 0.15 seconds
	/// unless given. The gun effects of the shooters and the chopper are made this way.
	/// </summary>
	static GameObject Effect(string name, GameObject parent, float time = 0.15f)
	{
		GameObject g = Obj(name, parent, 0, 0, 0, false);
		g.AddComponent<Disableit>().Disabletime = time;
		return g;
	}


	// 0-Scene: the persistent GirlGameConfigs with its UI, and the splash.
	static void BuildStart()
	{
		// Everything in the start scene except the splash hangs under this one object.
		GameObject cfg = Obj("GirlGameConfigs");
		GirlGameConfigs gc = cfg.AddComponent<GirlGameConfigs>();
		gc.PlayFabTitleId = "STANDIN";
		gc.adMobID = "ca-app-pub-standin/interstitial";
		gc.Reward_Video_Id = "ca-app-pub-standin/rewarded";
		gc.UnityadsID = "standin";
		gc.vungleID = "standin";
		gc.publickey = "standin-key";
		gc.gameName = "Gangster City";
		gc.supportEmail = "support@example.com";
		gc.isLevelBased = true;
		gc.skus = new[] { "noads", "unlockallguns", "unlockalllevels", "unlockall", "freeresumes" };
		gc.MoreGamesImage = Img("MoreGamesImage", cfg);

		GameObject newUi = Obj("NewUI", cfg);
		NewUI nu = newUi.AddComponent<NewUI>();
		GameObject header = Obj("Header", newUi), middle = Obj("Middle", newUi), footer = Obj("Footer", newUi);
		nu.panels = new[] { header, middle, footer };
		nu.bannerImage = Img("Banner", header);
		nu.moreGtaGames1 = Txt("Heading1", header);
		nu.moreGtaGames2 = Txt("Heading2", middle);
		nu.moregamesText = Txt("MoreGamesCount", middle);
		nu.mgImages = new[] { Img("Game1", middle), Img("Game2", middle), Img("Game3", middle), Img("Game4", middle) };
		GameObject rate = Btn("RateBtn", footer), sub = Btn("SubScribe", footer), like = Btn("FBLike", footer), follow = Btn("Follow", footer);
		// Only three texts are made, because RateBtn gets none. allTxts[0..2] belong to SubScribe,
		// FBLike and Follow, while animatingRandom holds all four buttons with RateBtn first.
		nu.allTxts = new[] { Txt("Text", sub), Txt("Text", like), Txt("Text", follow) };
		nu.animatingRandom = new[] { rate, sub, like, follow };

		GameObject feedback = Obj("FeedBackPopup", cfg);
		FeedBackPopup fb = feedback.AddComponent<FeedBackPopup>();
		fb.HeadLine = Txt("HeadLine", feedback);
		fb.Description = Txt("Description", feedback);
		fb.feedBackText = Txt("FeedBackText", feedback);
		// Buttons[0] is Send and Buttons[1] is Close.
		fb.Buttons = new[] { Btn("Send", feedback).GetComponent<Button>(), Btn("Close", feedback).GetComponent<Button>() };

		// Each small popup gets only its texts, as children of its own object; rp.gameObject can
		// be used right after AddComponent.
		RatePopup rp = Obj("RatePopup", cfg).AddComponent<RatePopup>();
		rp.HeadLine = Txt("HeadLine", rp.gameObject);
		rp.Description = Txt("Description", rp.gameObject);
		SharePopup sp = Obj("SharePopup", cfg).AddComponent<SharePopup>();
		sp.HeadLine = Txt("HeadLine", sp.gameObject);
		sp.Description = Txt("Description", sp.gameObject);
		DiscountPopup dp = Obj("DiscountPopup", cfg).AddComponent<DiscountPopup>();
		dp.HeadLine = Txt("HeadLine", dp.gameObject);
		dp.Description = Txt("Description", dp.gameObject);
		MenuAdPopup ad = Obj("MenuAdPopup", cfg).AddComponent<MenuAdPopup>();
		ad._Adimage = Img("AdImage", ad.gameObject);
		Obj("watchVideoAgain", cfg).AddComponent<watchVideoAgain>();
		Obj("BribeviaMoreGames", cfg).AddComponent<BribeviaMoreGames>();
		Obj("PlusButtonsAPIExample", cfg).AddComponent<PlusButtonsAPIExample>();

		// The splash is a separate root, not a child of GirlGameConfigs.
		Obj("MovieSplashRenlatia").AddComponent<MovieSplashRenlatia>().isBribeviaGames = true;
	}

	/// <summary>
	/// Ten gun names shared by the upgrade page's names and sprites and by the player's weapons, so
	/// index i is the same gun in all of them. Pricevalues below has one price for each entry.
	/// </summary>
	static readonly string[] Guns = { "Pistol", "Revolver", "Shotgun", "Uzi", "MP5", "AK47", "M16", "Sniper", "Minigun", "Rocket Launcher" };

	// MenuPage: Menu_UI with its menu, settings, level selection, weapon (upgrade) page and store page.
	static void BuildMenu()
	{
		GameObject root = Obj("Menu_UI");
		Menu_UI menu = root.AddComponent<Menu_UI>();
		menu._Menubg = Clip("Menubg");
		menu._Thisaudio = root.AddComponent<AudioSource>();
		menu._Thisaudio.clip = menu._Menubg;
		// The camera and both points are roots outside Menu_UI. The camera starts on Point1's
		// spot, and Point2 lies 20 units to its right on x.
		menu._Camobj = Obj("MenuCamera", null, 0, 5, -10);
		menu._Camobj.AddComponent<Camera>();
		menu.Point1 = Obj("Point1", null, 0, 5, -10);
		menu.Point2 = Obj("Point2", null, 20, 5, -10);

		menu.Menu_obj = Obj("Menu", root);
		// All four menu buttons start 1000 units below the menu and the title starts at zero
		// scale; nothing in this builder moves them back.
		menu._Allbtns = new[] { Btn("PlayBtn", menu.Menu_obj, 0, -1000), Btn("SettingsBtn", menu.Menu_obj, 0, -1000), Btn("RateBtn", menu.Menu_obj, 0, -1000), Btn("MoreGamesBtn", menu.Menu_obj, 0, -1000) };
		menu.Title = Obj("Title", menu.Menu_obj);
		menu.Title.transform.localScale = Vector3.zero;
		menu.Setting_obj = Obj("Settings", root);
		menu._mutetex = Txt("MuteText", menu.Setting_obj);

		menu.LevelSelection_obj = Obj("LevelSelection", root);
		levelSelection ls = menu.LevelSelection_obj.AddComponent<levelSelection>();
		ls._Cashtext = Txt("Cash", menu.LevelSelection_obj);
		ls._Levellocks = new GameObject[20];
		// Makes twenty level buttons, Level1 to Level20, each with a Lock child. _Levellocks[i] is
		// the lock of level i + 1, which matches the twenty levels BuildGame makes.
		for (int i = 0; i < 20; i++) ls._Levellocks[i] = Obj("Lock", Btn("Level" + (i + 1), menu.LevelSelection_obj));
		// The object is hidden only after its children are filled; the upgrade page follows the
		// same order.
		menu.LevelSelection_obj.SetActive(false);

		menu.UpgradePage_Obj = Obj("UpgradePage", root);
		UpgradePage up = menu.UpgradePage_Obj.AddComponent<UpgradePage>();
		// The gun panel starts 1500 units to the right and both bars start 1000 units up, all away
		// from their zero places.
		GameObject panel = Obj("GunPanel", menu.UpgradePage_Obj, 1500), top = Obj("TopBar", menu.UpgradePage_Obj, 0, 1000), bottom = Obj("BottomBar", menu.UpgradePage_Obj, 0, 1000);
		up._Allbtns = new[] { panel, top, bottom };
		up.Buybtn = Btn("BuyBtn", panel);
		up.Playbtn = Btn("PlayBtn", panel);
		up.watchvidebtn = Btn("WatchVideoBtn", panel);
		up.shareGun_2_Btn = Btn("ShareGun2Btn", panel);
		up.shareGun_4_Btn = Btn("ShareGun4Btn", panel);
		up.shareGun_6_Btn = Btn("ShareGun6Btn", panel);
		up.UnlockAllGunsBtn = Btn("UnlockAllGunsBtn", top);
		up.UnlockAllPopup = Obj("UnlockAllPopup", menu.UpgradePage_Obj);
		up._Gunimage = Img("GunImage", panel);
		up._Costtext = Txt("Cost", panel);
		up._Gunname = Txt("GunName", panel);
		up._Watchvideotext = Txt("WatchVideoText", up.watchvidebtn);
		up._Availabletext = Txt("Available", top);
		up._loadingset = Obj("Loading", menu.UpgradePage_Obj, 0, 0, 0, false);
		up._Totalgunnames = Guns;
		// One price per gun index: the Pistol costs 0 and the Rocket Launcher 5000.
		up.Pricevalues = new[] { 0, 500, 1000, 1500, 2000, 2500, 3000, 3500, 4000, 5000 };
		up.Totalguns = new Sprite[Guns.Length];
		// Each sprite is an 8×8 texture named after its gun. Sprite.Create copies the texture's
		// name, so sprite i is named Guns[i].
		for (int i = 0; i < Guns.Length; i++) up.Totalguns[i] = Sprite.Create(new Texture2D(8, 8) { name = Guns[i] }, new Rect(0, 0, 8, 8), Vector2.zero);
		menu.UpgradePage_Obj.SetActive(false);

		Obj("Storepage", root).AddComponent<Storepage>();
	}

	// Mainscene_New_Final: the in-game UI, the player, the cameras, the levels with their missions, people, cops, chopper, vehicles and ATM.
	static void BuildGame()
	{
		// UiPrefab builds the in-game UI, Host.MakePrefab takes it, and the scene gets an
		// instantiated copy.
		Object.Instantiate(Host.MakePrefab(UiPrefab()));

		GameObject player = Obj("Player");
		player.tag = "Player";
		player.layer = 8;
		player.AddComponent<Rigidbody>();
		Box(player, 1, 2, 1);
		Checkplayerhealth health = player.AddComponent<Checkplayerhealth>();
		PlayerBehaviour pb = player.AddComponent<PlayerBehaviour>();
		player.AddComponent<Controller>();
		HUDBehaviour hud = player.AddComponent<HUDBehaviour>();
		hud.centerCross = Img("CenterCross", player);
		hud.centerCross_Circle = Img("CenterCrossCircle", player);
		player.AddComponent<TransformPathMaker>();
		player.AddComponent<CameraBehaviour>();
		DriveVehicle drive = player.AddComponent<DriveVehicle>();
		GameObject model = Obj("Model", player);
		drive.m_Animator = model.AddComponent<Animator>();
		model.AddComponent<PlayerAnimationListener>();
		model.AddComponent<RagdollHelper>();
		model.AddComponent<IKControl>();
		GameObject spine = Obj("Spine", model, 0, 1, 0);
		// The player's ragdoll is a single Spine rigidbody under Model.
		pb._Ragdollrigids = new[] { spine.AddComponent<Rigidbody>() };
		// The camera mount sits 2 units up and 4 behind the player's origin.
		drive.playerCameraParent = Obj("CameraParent", player, 0, 2, -4).transform;
		// The shoot target sits 1.5 units up, and the main camera below follows it.
		health._Shoottargetobj = Obj("Shoottarget", player, 0, 1.5f, 0);
		// The hit particle starts hidden and carries Disableparent.
		health._Hitparticleobj = Obj("Hitparticle", player, 0, 1.5f, 0, false);
		health._Hitparticleobj.AddComponent<Disableparent>();
		pb._Aimhelper = Obj("Aimhelper", player, 0, 1, 0);
		// A 0.5 trigger cube under the aim helper.
		Box(Obj("Aimcollider", pb._Aimhelper), 0.5f, 0.5f, 0.5f, true);
		Throwtimebomb bomb = player.AddComponent<Throwtimebomb>();
		// Bombs appear 1 unit up and 0.6 ahead of the player.
		bomb._Instancepos = Obj("Bombpos", player, 0, 1, 0.6f);
		bomb._Bombprefab = BombPrefab();
		WeaponShuffle shuffle = player.AddComponent<WeaponShuffle>();
		GameObject weapons = Obj("Weapons", player);
		shuffle.allWeapons = new WeaponBase[Guns.Length];
		// One WeaponBase per gun under Weapons, in the same order as Guns.
		for (int i = 0; i < Guns.Length; i++) shuffle.allWeapons[i] = Obj(Guns[i], weapons).AddComponent<WeaponBase>();

		GameObject cam = Obj("Main Camera", null, 0, 2, -5);
		cam.AddComponent<Camera>();
		cam.AddComponent<Camfollow>().Targetobj = health._Shoottargetobj;
		// The vehicle camera is a root named VehicleCamera and starts disabled. The AI controller
		// holds it, and Level1 later finds it by that name to add a SmoothFollow, so it must exist
		// before the levels are built.
		GameObject vehicleCam = Obj("VehicleCamera", null, 0, 5, -10);
		Camera vc = vehicleCam.AddComponent<Camera>();
		vc.enabled = false;
		Obj("AIController").AddComponent<AIContoller>().vehicleCamera = vc;

		GameObject help = Obj("Help");
		Showhelp sh = help.AddComponent<Showhelp>();
		// The help texts start hidden under HelpTexts, and Showhelp is given only that parent.
		sh._Helpobj = Obj("HelpTexts", help, 0, 0, 0, false);
		Txt("Help1", sh._Helpobj, "Walk into a marker to take its mission");
		Txt("Help2", sh._Helpobj, "Press T to plant a bomb, B to blow it up");
		Txt("Help3", sh._Helpobj, "Earn cash to buy guns");

		GameObject levels = Obj("Levels");
		Enablelevel enable = levels.AddComponent<Enablelevel>();
		// A single Cash-tagged trigger is passed to Host.MakePrefab once and given to every level
		// as its cash reward.
		GameObject cashPrefab = Host.MakePrefab(Tagged("Cash", null, "Cash", 0, 0, 0));
		// All levels start inactive, and only Level1 gets the full set of missions.
		Level1(Obj("Level1", levels, 0, 0, 0, false), player, cashPrefab);
		// Levels 2 to 20 each get a spawn at x -5, a single reach point at z 60, and a reach-point
		// mission trigger at z 10 that shows it.
		for (int n = 2; n <= 20; n++)
		{
			GameObject level = Obj("Level" + n, levels, 0, 0, 0, false);
			Leveltarget lt = Target(level, player, cashPrefab, -5, 0);
			lt.Totalreachpoints = 1;
			Mission(level, Showmissionnow.Missiontype.TotalReachpointsreached, 0, 10, Tagged("Reachpoint" + n, level, "Reachpoint", 0, 0, 60));
		}
	}

	/// <summary>
	/// _Playerprefab gets the scene's own player object rather than a prefab. A Playerpos child
	/// with a Renderer marks the spawn at x and z, and the shared cash prefab is the reward.
	/// </summary>
	static Leveltarget Target(GameObject level, GameObject player, GameObject cash, float x, float z)
	{
		Leveltarget lt = level.AddComponent<Leveltarget>();
		lt._Playerprefab = player;
		lt._Playerpos = Obj("Playerpos", level, x, 0, z);
		lt._Playerpos.AddComponent<Renderer>();
		lt._Cashrewardobj = cash;
		return lt;
	}

	static void Mission(GameObject level, Showmissionnow.Missiontype type, float x, float z, GameObject show = null)
	{
		// The object is named after the enum value, for example Mission_TotalReachpointsreached.
		// show is the object this mission reveals, or null.
		GameObject g = Obj("Mission_" + type, level, x, 0, z);
		Box(g, 2, 2, 2, true);
		Showmissionnow m = g.AddComponent<Showmissionnow>();
		m._Missiotypeobj = type;
		m._Missionobjtoshow = show;
	}

	// The first level: a mission trigger for each mission its objects can finish, and those objects; the city's vehicles, ATM, coin and
	// pedestrians are roots, as the code finds them by transform.root.
	static void Level1(GameObject level, GameObject player, GameObject cash)
	{
		Leveltarget lt = Target(level, player, cash, 0, 0);
		// Every target is 1 except TotalAIplayerskilled, which is 2, and TotalCashcollected, which
		// is 10; two gangsters are built below.
		lt.TotalPersonskilled = lt.TotalCopskilled = lt.TotalPersonkilledbyvechilce = lt.TotalCopskilledbyvechilce = 1;
		lt.TotalVechilcedestroyed = lt.TotalMachinesdestroyed = lt.TotalSpecificVehilcesdestroyed = lt.TotalChoppersdestroyed = 1;
		lt.TotalAIplayerskilled = 2;
		lt.TotalAIcopskilled = 1;
		lt.TotalCashcollected = 10;
		lt.TotalObjectsTransported = lt.TotalVechilcesTransported = lt.Totalreachpoints = 1;
		// Gets every Missiontype value in declaration order.
		Showmissionnow.Missiontype[] types = (Showmissionnow.Missiontype[])System.Enum.GetValues(typeof(Showmissionnow.Missiontype));
		GameObject suitcase = Tagged("Suitcase", level, "Collectobject", -10, 0, -20), reach = Tagged("Reachpoint", level, "Reachpoint", 0, 0, -30);
		// Places one trigger per mission type, except TotalSpecificobjectscollected, in a row
		// along z -10 at x = -35 + 5i. The skipped type keeps its index and leaves a gap: i = 0
		// sits at x -35 and i = 3 at x -20. The transport mission shows the suitcase, the reach
		// mission shows the reach point, and the rest show nothing.
		for (int i = 0; i < types.Length; i++)
			if (types[i] != Showmissionnow.Missiontype.TotalSpecificobjectscollected)
				Mission(level, types[i], -35 + 5 * i, -10, types[i] == Showmissionnow.Missiontype.TotalObjectsTransported ? suitcase : types[i] == Showmissionnow.Missiontype.TotalReachpointsreached ? reach : null);

		// The coin is a root at (10, 0, 0), worth 100, with a 1×1×1 trigger.
		GameObject coin = Obj("Coin", null, 10, 0, 0);
		coin.AddComponent<MakeMoney>().Value = 100;
		Box(coin, 1, 1, 1, true);

		GameObject gangsters = Obj("Gangsters", level, 0, 0, 25);
		gangsters.AddComponent<AIplayerholder>();
		// Patrol points in world coordinates around the gangsters, shared by both of them.
		GameObject gpoints = Points("GangsterPoints", level, new Vector3(-5, 0, 25), new Vector3(5, 0, 25), new Vector3(0, 0, 30));
		for (int i = 1; i <= 2; i++)
		{
			// Gangster1 stands at x -3 and Gangster2 at x 3, both at z 25 on layer 24. Shooter
			// sets world positions, so the z 25 of the Gangsters object does not add to theirs.
			GameObject g = Shooter("Gangster" + i, gangsters, i == 1 ? -3 : 3, 25, 24);
			AIshoot ai = g.AddComponent<AIshoot>();
			// The names looked up here are the ones Shooter creates. If either side is renamed,
			// Find returns null and .gameObject throws.
			ai._Thisanim = g.GetComponent<Animator>();
			ai._Pointscontainer = gpoints;
			ai._Shootparticle = g.transform.Find("Muzzle").gameObject;
			ai._Shootdiretionobj = g.transform.Find("Shootdirection").gameObject;
			ai._Guneffects = new[] { g.transform.Find("Guneffect1").gameObject, g.transform.Find("Guneffect2").gameObject };
			// The search includes inactive children. Shooter puts a Rigidbody only on Hips, so
			// this array holds that one bone.
			ai.Allragdolls = g.GetComponentsInChildren<Rigidbody>(true);
			// Sounds in order: Walk, Shot, Die, Idle.
			ai._sounds = new[] { Clip("Walk"), Clip("Shot"), Clip("Die"), Clip("Idle") };
		}

		GameObject cops = Obj("Cops", level, -20, 0, 25);
		cops.AddComponent<Copholder>();
		GameObject cpoints = Points("CopPoints", level, new Vector3(-25, 0, 25), new Vector3(-15, 0, 25), new Vector3(-20, 0, 30));
		for (int i = 1; i <= 2; i++)
		{
			// Cop1 stands at (-20, 25) and ChaseCop at (-25, 20), both on layer 26. Only the
			// second one has Ischase set.
			GameObject g = Shooter(i == 1 ? "Cop1" : "ChaseCop", cops, i == 1 ? -20 : -25, i == 1 ? 25 : 20, 26);
			Copshoot cs = g.AddComponent<Copshoot>();
			cs.Ischase = i == 2;
			cs._Thisanim = g.GetComponent<Animator>();
			cs._Pointscontainer = cpoints;
			cs._Shootparticle = g.transform.Find("Muzzle").gameObject;
			cs._Shootdiretionobj = g.transform.Find("Shootdirection").gameObject;
			cs._Guneffects = new[] { g.transform.Find("Guneffect1").gameObject, g.transform.Find("Guneffect2").gameObject };
			cs.Allragdolls = g.GetComponentsInChildren<Rigidbody>(true);
			// The chase cop loses its body box collider.
			if (cs.Ischase) Object.Destroy(g.GetComponent<BoxCollider>());
		}

		GameObject chopper = Obj("Chopper", level, 0, 20, 50);
		Box(chopper, 4, 2, 6);
		Choppergun cg = chopper.AddComponent<Choppergun>();
		// The first move point is the chopper's own spot, and the others lie 20 units to each
		// side.
		cg.Movepointscontainer = Points("ChopperPoints", level, new Vector3(0, 20, 50), new Vector3(20, 20, 50), new Vector3(-20, 20, 50));
		cg._Shootdirectonobj = Obj("Shootdirection", chopper, 0, 0.5f, 2);
		cg._Lookset1 = Obj("Lookset1", chopper, -1, 0.5f, 2);
		cg._Lookset2 = Obj("Lookset2", chopper, 1, 0.5f, 2);
		cg._Guneffects = new[] { Effect("Guneffect1", chopper), Effect("Guneffect2", chopper) };
		cg._Shootparticles = new[] { Obj("Muzzle", chopper) };
		cg._smokeobj = Obj("Smoke", chopper);
		cg._Fireobj = Obj("Fire", chopper);
		cg._Explosionobj = Obj("Explosion", chopper);
		cg._clips = new[] { Clip("Rotor"), Clip("Blast") };
		cg.Reloadtime = 2;
		cg.Shoottimer = 3;

		Vehicle("Car_Target", -30, 15, VehicleStatus.AI).Destroythis = true;
		Checkvehicledestination rob = Vehicle("Car_Rob", 30, 15, VehicleStatus.AI);
		rob._Robthiscar = true;
		// The drop point for the robbed car is a root at (50, 0, 15) with a 4×2×4 trigger.
		rob._Destpoint = Obj("Droppoint", null, 50, 0, 15);
		Box(rob._Destpoint, 4, 2, 4, true);
		// The vehicle camera made in BuildGame is found by name and set to follow the player's
		// car.
		Host.Find("VehicleCamera").AddComponent<SmoothFollow>().target = Vehicle("Car_Player", 15, 5, VehicleStatus.Player).transform;
		GameObject wall = Obj("Wall", null, 15, 0, -25);
		wall.tag = "Walls";
		Box(wall, 6, 3, 1);
		// The bike starts as a Vehicle and then swaps its car parts. VehicleControl and
		// CarComponents are destroyed, BikeComponents gets the rider as its driver, and
		// BikeControl gets a front and a rear wheel.
		Checkvehicledestination bike = Vehicle("Bike", -15, 5, VehicleStatus.AI);
		GameObject rider = Obj("Rider", bike.gameObject, 0, 1, 0);
		Enableragdoll er = rider.AddComponent<Enableragdoll>();
		GameObject limb = Obj("Limb", rider);
		Box(limb, 0.5f, 0.5f, 0.5f);
		// The rider's ragdoll is a single Limb with a solid box and a rigidbody.
		er._Allrigids = new[] { limb.AddComponent<Rigidbody>() };
		bike.gameObject.AddComponent<BikeComponents>().driver = rider.transform;
		Object.Destroy(bike.GetComponent<VehicleControl>());
		Object.Destroy(bike.GetComponent<CarComponents>());
		bike.gameObject.AddComponent<BikeControl>()._Wheels = new[] { Obj("FrontWheel", bike.gameObject, 0, 0, 1).transform, Obj("RearWheel", bike.gameObject, 0, 0, -1).transform };

		GameObject atm = Obj("ATM", null, 25, 0, -20);
		atm.layer = 27;
		Box(atm, 1, 2, 1);
		Machine machine = atm.AddComponent<Machine>();
		machine._Particleobj = Obj("Blast", atm, 0, 0, 0, false);
		for (int i = 1; i <= 2; i++)
		{
			// Two notes sit inside the ATM with their colliders off and their rigidbodies
			// kinematic, and each is listed in _Totalobjs.
			GameObject note = Obj("Note" + i, atm, 0, 1, 0);
			Box(note, 0.2f, 0.1f, 0.2f).enabled = false;
			note.AddComponent<Rigidbody>().isKinematic = true;
			machine._Totalobjs.Add(note);
		}

		GameObject paths = Obj("Pathmanager");
		Pathmanager pm = paths.AddComponent<Pathmanager>();
		// Two paths of three points each. They are children of Pathmanager and are not assigned to
		// any of its fields.
		Points("Path1", paths, new Vector3(40, 0, 30), new Vector3(50, 0, 30), new Vector3(60, 0, 30));
		Points("Path2", paths, new Vector3(40, 0, 40), new Vector3(50, 0, 40), new Vector3(60, 0, 40));
		// Prefab 0 is the civilian and prefab 1 the cop, with Maxpersons set to 4.
		pm._Allprefabs = new[] { PersonPrefab(false), PersonPrefab(true) };
		pm.Maxpersons = 4;
	}

	// A gangster or a cop: body, animator, muzzle flash, shoot direction, gun effects and a ragdoll bone.
	static GameObject Shooter(string name, GameObject parent, float x, float z, int layer)
	{
		GameObject g = Obj(name, parent);
		g.transform.position = new Vector3(x, 0, z);
		g.layer = layer;
		Box(g, 1, 2, 1);
		g.AddComponent<Animator>();
		Obj("Muzzle", g, 0, 1.5f, 0.3f);
		Obj("Shootdirection", g, 0, 1.5f, 0.3f);
		Effect("Guneffect1", g);
		Effect("Guneffect2", g);
		Obj("Hips", g, 0, 1, 0).AddComponent<Rigidbody>();
		return g;
	}

	/// <summary>
	/// Vehicles are roots tagged Vehicle on layer 31, each with a 2×1.5×4 box. Wheel1 sits front
	/// left and Wheel2 rear right, and these are the transforms VehicleControl.Destroywheels frees.
	/// </summary>
	static Checkvehicledestination Vehicle(string name, float x, float z, VehicleStatus status)
	{
		GameObject g = Obj(name, null, x, 0, z);
		g.tag = "Vehicle";
		g.layer = 31;
		Box(g, 2, 1.5f, 4);
		g.AddComponent<Rigidbody>();
		g.AddComponent<AIVehicle>().vehicleStatus = status;
		g.AddComponent<CarComponents>();
		g.AddComponent<VehicleControl>()._Wheels = new[] { Obj("Wheel1", g, -1, 0, 1.5f).transform, Obj("Wheel2", g, 1, 0, -1.5f).transform };
		Checkvehicledestination v = g.AddComponent<Checkvehicledestination>();
		v._Smokeobj = Obj("Smoke", g);
		v._Fireobj = Obj("Fire", g);
		v._Blastsound = Clip("Blast");
		return v;
	}

	/// <summary>
	/// Persons are built at (45, 0, 35), beside the paths. A cop gets a NavMeshAgent with character
	/// control and PoliceBehaviour. A civilian gets AImove and three ray origins, facing straight,
	/// 45° right and 45° left. Both get CheckAIplayer with Iscop set.
	/// </summary>
	static GameObject PersonPrefab(bool cop)
	{
		GameObject g = Obj(cop ? "CopPerson" : "Person", null, 45, 0, 35);
		g.layer = 25;
		Box(g, 1, 2, 1);
		g.AddComponent<Animator>();
		Obj("Hips", g, 0, 1, 0).AddComponent<Rigidbody>().isKinematic = true;
		if (cop)
		{
			g.AddComponent<AICharacterControl>();
			g.AddComponent<ThirdPersonCharacter>();
			g.AddComponent<UnityEngine.AI.NavMeshAgent>();
			g.AddComponent<PoliceBehaviour>();
		}
		else
		{
			g.AddComponent<AImove>();
			Obj("Rayobj", g, 0, 1, 0.3f);
			Obj("Rayobj1", g, 0.3f, 1, 0.3f).transform.localEulerAngles = new Vector3(0, 45, 0);
			Obj("Rayobj2", g, -0.3f, 1, 0.3f).transform.localEulerAngles = new Vector3(0, -45, 0);
		}
		g.AddComponent<CheckAIplayer>().Iscop = cop;
		return Host.MakePrefab(g);
	}

	static GameObject BombPrefab()
	{
		GameObject g = Obj("Timebomb");
		g.AddComponent<Renderer>();
		// The explosion starts hidden as a child of the bomb.
		g.AddComponent<Checkparent>().Particle = Obj("Explosion", g, 0, 0, 0, false);
		return Host.MakePrefab(g);
	}

	// The in-game UI, kept as the prefab UIcontrols.
	static GameObject UiPrefab()
	{
		GameObject ui = Obj("UIcontrols");
		UIcontrol uc = ui.AddComponent<UIcontrol>();
		uc._Pausebtn = Btn("Pause", ui);
		// Health sits inside Healthbar because UIcontrol.Showlevelfail hides the parent of the
		// health image.
		uc._Playerhealthobj = Img("Health", Obj("Healthbar", ui));
		uc._Vehiclehealthobj = Img("VehicleHealth", Obj("Vehiclebar", ui));
		uc._Collectedcashtext = Txt("Collectedcash", ui);
		// The cash text starts hidden; UIcontrol shows it for 2 seconds per pickup.
		uc._Collectedcashtext.gameObject.SetActive(false);
		uc._Missionobj = Obj("Mission", ui, 0, 0, 0, false);
		uc._Assignmissiontext = Txt("Missiontext", uc._Missionobj);
		// Missioncomplete is a child of Mission, so it shows only while Mission is active;
		// UIcontrol.Showmissioncompleteset turns Mission on first.
		uc._Missioncompleteset = Obj("Missioncomplete", uc._Missionobj, 0, 0, 0, false);
		uc._Quitpage = Obj("Quitpage", ui, 0, 0, 0, false);
		LevelFail lf = Obj("LevelFail", ui).AddComponent<LevelFail>();
		lf._Coinstext = Txt("Coins", lf.gameObject);
		lf._Failtext = Txt("Failtext", lf.gameObject);
		LevelComplete lc = Obj("LevelComplete", ui).AddComponent<LevelComplete>();
		lc._Coinstext = Txt("Coins", lc.gameObject);
		return ui;
	}
}

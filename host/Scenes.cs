/*
 * The example host's scenes: what the engine's scene files would hold. Each builder creates its
 * scene's objects with their names, tags and components, registers the prefabs the scripts clone,
 * wires the buttons to the scripts' methods and hands each script the references its fields name.
 * No game logic lives here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects by hand in place of a scene file. Register maps scene numbers to
/// builder methods, which create a tagged camera carrying the scene's scripts, canvases that start
/// shown or hidden, and buttons whose persistent listeners call a script method by name. They also
/// pass references to public fields by reflection and build prefabs kept outside Engine.Roots. Each
/// builder ends with Fill, which only gives values to fields that are still null, so every explicit
/// Set must come before it and takes precedence over what Fill would pick.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The keys are the numbers that SceneManager.LoadScene takes: Program.Start loads 0,
	/// MainMenu.NewGame loads 1 and MainMenu.Continue loads 3.
	/// </summary>
	public static void Register ()
	{
		SceneManager.Builders[0] = Menu;
		SceneManager.Builders[1] = Creation;
		SceneManager.Builders[2] = Game;
		SceneManager.Builders[3] = Loading;
	}

	// Scene objects

	static GameObject Obj (string name, Transform parent, params Type[] types)
	{
		var go = new GameObject (name);
		// Once it has a parent, the object is dropped from Engine.Roots, so Program.Shown reaches
		// it only by walking down from its parent's tree.
		if (parent != null) {
			Engine.Roots.Remove (go);
			// Passing false keeps the new object's local position, so values set later on a child
			// are relative to its parent.
			go.transform.SetParent (parent, false);
		}
		foreach (var t in types)
			go.AddComponent (t);
		return go;
	}

	static T Add<T> (string name, Transform parent) where T : Component
	{
		// The component just added is looked up again and cast, so callers get the typed component
		// rather than the object.
		return (T)Obj (name, parent, typeof(T)).GetComponent (typeof(T));
	}

	/// <summary>A prefab: an object outside the scene that the scripts clone.</summary>
	static GameObject Prefab (string name, params Type[] types)
	{
		var go = Obj (name, null, types);
		// Removing it from the roots keeps the prefab out of Program.Shown and out of what the
		// player can press. Fill only reaches it when a builder passes it in.
		Engine.Roots.Remove (go);
		return go;
	}

	static Canvas Canvas (string name, bool shown)
	{
		var c = Add<Canvas> (name, null);
		// A disabled canvas makes Program.Tree skip it and all of its children, so its buttons and
		// texts stay out of reach until a script enables the canvas.
		c.enabled = shown;
		return c;
	}

	static Button Button (string name, Component parent, UnityEngine.Object target, string method)
	{
		var b = Add<Button> (name, parent.transform);
		// The listener stores the target and the method name, so pressing the button calls that
		// method on that exact script instance.
		if (target != null)
			b.onClick.AddPersistentListener (target, method);
		return b;
	}

	/// <summary>One button per method, each named after the method it calls.</summary>
	static void Buttons (Component parent, UnityEngine.Object target, params string[] methods)
	{
		// Program.Press finds objects by name, so "press NewGame" ends up calling
		// MainMenu.NewGame.
		foreach (var m in methods)
			Button (m, parent, target, m);
	}

	static void Set (object target, string field, object value)
	{
		// GetField only finds public fields here. A name the script does not declare leaves
		// GetField null and this call throws, so every name passed to Set must match a public
		// field.
		target.GetType ().GetField (field).SetValue (target, value);
	}

	static Transform Point (string name, float x, float y)
	{
		// The object is a root with no components besides its transform, placed at (x, y, 0) in
		// world space.
		var t = Obj (name, null).transform;
		t.position = new Vector3 (x, y, 0);
		return t;
	}

	/// <summary>
	/// Gives every still-empty reference of the game's scripts a value: the scene's one script of
	/// that type, the script's own audio component, a prefab, or a new child named after the field.
	/// </summary>
	static void Fill (IEnumerable<GameObject> prefabs)
	{
		// Both lists are copied first because Prefab and Obj change Engine.Roots during the loop.
		// Components created while filling, such as a new Text child, are not in this list and so
		// are never filled themselves.
		var behaviours = Engine.Roots.Concat (prefabs).ToList ()
			.SelectMany (r => r.GetComponentsInChildren<MonoBehaviour> (true)).ToList ();
		foreach (var mb in behaviours) {
			// Only components in the global namespace count as game scripts. Library components
			// such as Text or Button are skipped.
			if (mb.GetType ().Namespace != null)
				continue;
			foreach (var f in mb.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
				Type t = f.FieldType;
				// Fields that are not UnityEngine.Object are skipped, arrays included, which is
				// why SurvPoint is set by hand. Fields that already hold a value keep it.
				if (!typeof(UnityEngine.Object).IsAssignableFrom (t) || (UnityEngine.Object)f.GetValue (mb) != null)
					continue;
				UnityEngine.Object value;
				// A GameObject field gets a new empty prefab named after the field.
				if (t == typeof(GameObject))
					value = Prefab (f.Name);
				else if (t.Namespace == null)
					value = behaviours.FirstOrDefault (b => t.IsInstanceOfType (b));
				else if ((t == typeof(AudioSource) || t == typeof(AudioListener)) && mb.gameObject.GetComponent (t) != null)
					value = mb.gameObject.GetComponent (t);
				else if (t == typeof(Transform))
					value = Obj (f.Name, mb.transform).transform;
				else
					value = Obj (f.Name, mb.transform, t).GetComponent (t);
				// For example, MainMenu.click gets the camera's own AudioSource, and
				// GameOver.reasontext, with nothing set, becomes a new "reasontext" child with a
				// Text component under GameOverCanvas.
				f.SetValue (mb, value);
			}
		}
	}

	static GameObject Camera (params Type[] types)
	{
		var cam = Obj ("Main Camera", null, types);
		// The tag is set, but the scripts look the camera up by its name "Main Camera" through
		// GameObject.Find.
		cam.tag = "MainCamera";
		return cam;
	}

	// 0: main menu

	static void Menu ()
	{
		// Every menu script sits on the camera, so each script that finds the camera by name can
		// reach the others with GetComponent.
		var cam = Camera (typeof(AudioSource), typeof(AudioListener), typeof(SQL), typeof(Translate1), typeof(MainMenu), typeof(Ldrboard), typeof(Purchaser));
		var menu = cam.GetComponent<MainMenu> ();
		var ui = Canvas ("MenuCanvas", true);
		Buttons (ui, menu, "NewGame", "RecordsOpen", "Quit");
		// MainMenu.Start turns this button's enabled flag on only when Player has a name. While it
		// is off, Program.Pressable does not offer it.
		Set (menu, "continuebutton", Button ("Continue", ui, menu, "Continue"));
		var purchaser = cam.GetComponent<Purchaser> ();
		Buttons (ui, purchaser, "BuyDonate1", "BuyDonate2", "BuyDonate3", "RestorePurchases");
		Set (purchaser, "noadsbutton", Button ("BuyNoAds", ui, purchaser, "BuyNoAds").gameObject);
		var sold = Add<Text> ("sold", ui.transform);
		// The "sold" text starts inactive, so Program.Tree skips it and it is neither printed nor
		// shown.
		sold.gameObject.SetActive (false);
		Set (purchaser, "sold", sold.gameObject);

		var records = Canvas ("RecordsCanvas", false);
		Set (menu, "records", records);
		var board = cam.GetComponent<Ldrboard> ();
		Set (board, "content", Add<RectTransform> ("content", records.transform));
		Buttons (records, board, "LoadGlobal", "LoadAchs");
		Button ("RecordsClose", records, menu, "RecordsClose");
		var record = Prefab ("Record", typeof(RectTransform), typeof(Record));
		record.tag = "Record";
		Set (board, "record", record);
		// The Record prefab is passed in so its Record script's empty fields get filled too.
		Fill (new[] { record });
	}

	// 1: character creation

	static void Creation ()
	{
		var cam = Camera (typeof(AudioSource), typeof(AudioListener), typeof(SQL), typeof(Names), typeof(CharCreate));
		var create = cam.GetComponent<CharCreate> ();
		var ui = Canvas ("CreateCanvas", true);
		// Each of the six image objects is named after the CharCreate field it fills.
		foreach (var part in new[] { "Head", "Body", "Arm1", "Arm2", "Leg1", "Leg2" })
			Set (create, part, Add<Image> (part, ui.transform));
		Set (create, "headbox", Add<RectTransform> ("headbox", ui.transform));
		Set (create, "namefield", Add<InputField> ("namefield", ui.transform));
		Buttons (ui, create, "UpRight", "UpLeft", "MidRight", "MidLeft", "DownRight", "DownLeft", "BacktoMenu", "StartGame", "RandomData");
		var warning = Canvas ("WarningCanvas", false);
		Set (create, "warning", warning);
		Button ("WarningOK", warning, create, "WarningOK");
		Fill (new GameObject[0]);
	}

	// 3: loading screen

	static void Loading ()
	{
		// The loading scene's camera has only an AudioListener. The LoadingScript sits on a child
		// of the shown canvas.
		Camera (typeof(AudioListener));
		var ui = Canvas ("LoadingCanvas", true);
		Obj ("Loading", ui.transform, typeof(LoadingScript));
		Fill (new GameObject[0]);
	}

	// 2: the game

	static void Game ()
	{
		// Every prefab built below is collected here so the final Fill also reaches their scripts.
		var prefabs = new List<GameObject> ();
		var cam = Camera (typeof(AudioSource), typeof(AudioListener), typeof(SQL), typeof(Translate3), typeof(Names),
			typeof(DataLoad), typeof(DaysTimer), typeof(InGameUI), typeof(Spawn));
		// DaysTimer and Spawn are built disabled, so by the engine's rules their Update does not
		// run until another script enables them.
		cam.GetComponent<DaysTimer> ().enabled = false;
		cam.GetComponent<Spawn> ().enabled = false;
		var ui = cam.GetComponent<InGameUI> ();
		var load = cam.GetComponent<DataLoad> ();
		var days = cam.GetComponent<DaysTimer> ();
		// The click sound is a separate child AudioSource, set before Fill so that InGameUI does
		// not get the camera's own AudioSource.
		Set (ui, "click", Add<AudioSource> ("click", cam.transform));

		// The field: track, spawn and the points the save's people and defences stand on
		Point ("Track", 60, 0);
		Set (cam.GetComponent<Spawn> (), "spawnpoint", Point ("SpawnPoint", -330, 0));
		Set (load, "PlayerPoint", Point ("PlayerPoint", 20, 0));
		// An array field is not a UnityEngine.Object, so Fill would leave it empty and the three
		// points are set here.
		Set (load, "SurvPoint", new[] { Point ("SurvPoint1", 0, 0), Point ("SurvPoint2", 5, 0), Point ("SurvPoint3", 10, 0) });
		Set (load, "BlockPoint", Point ("BlockPoint", -20, 0));
		Set (load, "PinsPoint", Point ("PinsPoint", -40, 0));
		for (int i = 1; i <= 3; i++) {
			var layer = Obj ("Parallax" + i, null, typeof(Parallax)).GetComponent<Parallax> ();
			// The layers get scroll speeds 1, 2 and 3 and a tile size of 100.
			layer.scrollSpeed = i;
			layer.tileSizeZ = 100;
		}

		// Top panel: resources, day and the menu buttons
		var top = Canvas ("TopPanel", true);
		Set (ui, "toppanel", top);
		var res = new Dictionary<string, Text> ();
		foreach (var r in new[] { "Bullets", "Food", "Water", "Med", "Metal", "Wood", "Stone" })
			res[r] = Add<Text> (r + "Count", top.transform);
		// For example, "Food" fills both InGameUI.foodcount and DataLoad.food with the same
		// FoodCount text, so both scripts read and write one label.
		foreach (var r in res) {
			string lower = r.Key.ToLower ();
			Set (ui, lower + "count", r.Value);
			Set (load, lower, r.Value);
		}
		Set (days, "foodcount", res["Food"]);
		Set (days, "watercount", res["Water"]);
		var daystext = Add<Text> ("daystext", top.transform);
		Set (load, "daystext", daystext);
		Set (days, "daystext", daystext);
		var infotext = Add<Text> ("infotext", top.transform);
		// A disabled Text is left out of Program.Texts until DaysTimer enables it.
		infotext.enabled = false;
		Set (days, "infotext", infotext);
		var skip = Button ("SkipDay", top, days, "SkipDay");
		Set (load, "skipbutton", skip);
		Set (days, "skipbutton", skip);
		Set (days, "buildb", Button ("BuildOpen", top, ui, "BuildOpen"));
		Set (days, "survb", Button ("SurvsOpen", top, ui, "SurvsOpen"));
		Set (days, "gunsb", Button ("GunsOpen", top, ui, "GunsOpen"));
		Set (days, "changeb", Button ("ChangeOpen", top, ui, "ChangeOpen"));
		Set (days, "raidb", Button ("RaidOpen", top, ui, "RaidOpen"));
		Set (ui, "pauseb", Button ("PauseMenuEnter", top, ui, "PauseMenuEnter"));
		Set (ui, "awardbutton", Button ("AwardWarning", top, ui, "AwardWarning").gameObject);

		// Progress sliders: one per building, the trade, the guns and the raid
		var sliders = Canvas ("SliderPanel", true);
		// This creates slider1 to slider12, each with a Timer, handed to InGameUI as GameObjects.
		for (int i = 1; i <= 12; i++) {
			var timer = Obj ("slider" + i, sliders.transform, typeof(Timer)).GetComponent<Timer> ();
			Set (ui, "slider" + i, timer.gameObject);
		}
		var changeslider = Obj ("changeslider", sliders.transform, typeof(ChangeTimer));
		// The SkipChange button is a child of the trade slider and calls that slider's own
		// ChangeTimer.
		Button ("SkipChange", changeslider.GetComponent<ChangeTimer> (), changeslider.GetComponent<ChangeTimer> (), "SkipChange");
		Set (ui, "changeslider", changeslider);
		Set (ui, "gunsslider", Obj ("gunsslider", sliders.transform, typeof(Slider)));
		var raidslider = Obj ("raidslider", sliders.transform, typeof(RaidTimer));
		Set (ui, "raidslider", raidslider);
		Set (ui, "scroll", Add<ScrollRect> ("scroll", sliders.transform));
		Buttons (sliders, ui, "ScrollLeft", "ScrollRight");

		// Build menu
		var build = Canvas ("BuildCanvas", false);
		build.gameObject.AddComponent<BuildMenu> ();
		Set (ui, "build", build);
		Set (ui, "buildmenu", build.GetComponent<BuildMenu> ());
		// This creates Build1Button to Build12Button, stored in the fields build1b to build12b,
		// each calling the method of the same name.
		for (int i = 1; i <= 12; i++)
			Set (ui, "build" + i + "b", Button ("Build" + i + "Button", build, ui, "Build" + i + "Button"));
		Set (ui, "lbuildb", Button ("BuildClose", build, ui, "BuildClose"));

		// Pause, quit, warning, reward and new survivor windows
		var pause = Canvas ("PauseCanvas", false);
		Set (ui, "pause", pause);
		// Names such as "Quit" and "MainMenu" appear on more than one canvas. Program.Press only
		// counts visible objects, so a hidden canvas does not shift N.
		Buttons (pause, ui, "PauseMenuExit", "Quit", "MainMenu", "MusicSwitch", "SoundSwitch");
		Set (ui, "soundtext", Add<Text> ("soundtext", pause.transform));
		Set (ui, "musictext", Add<Text> ("musictext", pause.transform));
		var quit = Canvas ("QuitCanvas", false);
		Set (ui, "quitcanv", quit);
		Buttons (quit, ui, "QuitYes", "QuitNo");
		var warning = Canvas ("WarningCanvas", false);
		Set (ui, "warningcanv", warning);
		Set (ui, "warningtext", Add<Text> ("warningtext", warning.transform));
		Button ("WarningClose", warning, ui, "WarningClose");
		var awardw = Canvas ("AwardWarningCanvas", false);
		Set (ui, "awardwcanv", awardw);
		Set (ui, "awardwtext", Add<Text> ("awardwtext", awardw.transform));
		Buttons (awardw, ui, "AwardYes", "AwardNo");
		var awardyes = Canvas ("AwardCanvas", false);
		Set (ui, "awardyescanv", awardyes);
		foreach (var t in new[] { "atitletext", "aclosetext", "abulletstext", "afoodtext", "awatertext", "awoodtext", "astonetext", "ametaltext", "amedstext" })
			Set (ui, t, Add<Text> (t, awardyes.transform));
		Button ("AwardClose", awardyes, ui, "AwardClose");
		var newsurv = Canvas ("NewSurvCanvas", false);
		Set (ui, "newsurv", newsurv);
		Set (ui, "newsurvhead", Add<Image> ("newsurvhead", newsurv.transform));
		Set (ui, "survname", Add<Text> ("survname", newsurv.transform));
		Set (ui, "survgun", Add<Text> ("survgun", newsurv.transform));
		Button ("NewSurvOK", newsurv, ui, "NewSurvOK");
		var deadcanv = Canvas ("DeadCanvas", false);
		Set (ui, "deadcanv", deadcanv);
		Set (ui, "deadname", Add<Text> ("deadname", deadcanv.transform));
		Set (ui, "deadinfo", Add<Text> ("deadinfo", deadcanv.transform));
		Set (ui, "deadpic", Add<Image> ("deadpic", deadcanv.transform));

		// Survivors list and the gun swap it opens
		var swap = Canvas ("ChangeGunCanvas", false);
		// Two ChangeGun instances exist: this one swaps a survivor's gun, and the one on
		// GunsCanvas only lists guns.
		var changegun = swap.gameObject.AddComponent<ChangeGun> ();
		Set (changegun, "cgcanvas", swap);
		Set (changegun, "content", Add<RectTransform> ("content", swap.transform));
		Button ("CloseGuns", swap, changegun, "CloseGuns");
		prefabs.Add (GunItem (changegun, true));
		var survs = Canvas ("SurvsCanvas", false);
		Set (ui, "survs", survs);
		Set (ui, "survcontent", Add<RectTransform> ("survcontent", survs.transform));
		Button ("SurvsClose", survs, ui, "SurvsClose");
		var tile = Prefab ("Survtile", typeof(RectTransform), typeof(SurvsMenu));
		tile.tag = "Survtile";
		Set (tile.GetComponent<SurvsMenu> (), "changegun", changegun);
		// The tile's button is wired to the tile's own SurvsMenu, which holds the swap ChangeGun
		// set just above.
		Button ("ChangeGunOpen", tile.GetComponent<SurvsMenu> (), tile.GetComponent<SurvsMenu> (), "ChangeGunOpen");
		Set (ui, "survtile", tile);
		prefabs.Add (tile);

		// Guns list
		var guns = Canvas ("GunsCanvas", false);
		var gunlist = guns.gameObject.AddComponent<ChangeGun> ();
		Set (ui, "guns", guns);
		Set (gunlist, "cgcanvas", guns);
		Set (gunlist, "content", Add<RectTransform> ("content", guns.transform));
		Button ("GunsClose", guns, ui, "GunsClose");
		// The list's rows get a disabled button, so Program.Pressable never offers them.
		prefabs.Add (GunItem (gunlist, false));

		// Trade menu
		var change = Canvas ("ChangeCanvas", false);
		var trade = change.gameObject.AddComponent<ChangeMenu> ();
		Set (ui, "change", change);
		Set (trade, "changecanvas", change);
		// The trade menu and the trade slider get the same resource texts as the top panel, so a
		// finished trade changes the counts shown there.
		foreach (var r in res) {
			Set (trade, r.Key.ToLower (), r.Value);
			Set (changeslider.GetComponent<ChangeTimer> (), r.Key.ToLower (), r.Value);
		}
		Set (trade, "timer", changeslider.GetComponent<ChangeTimer> ());
		foreach (var d in new[] { "resname", "rescount", "otherres" }) {
			var dropdown = Add<Dropdown> (d, change.transform);
			dropdown.captionText = Add<Text> ("caption", dropdown.transform);
			// The resname dropdown calls ClearCountList and the other two call Ready4Change.
			// Program's select command invokes onValueChanged, so these run on every choice.
			dropdown.onValueChanged.AddPersistentListener (trade, d == "resname" ? "ClearCountList" : "Ready4Change");
			Set (trade, d, dropdown);
		}
		Set (trade, "changebutton", Add<Button> ("changebutton", change.transform));
		Button ("ChangeClose", change, ui, "ChangeClose");

		// Raid menu, squad choice and results
		var raid = Canvas ("RaidCanvas", false);
		var raidmenu = raid.gameObject.AddComponent<RaidMenu> ();
		Set (ui, "raidcanv", raid);
		Set (ui, "raidmenu", raidmenu);
		foreach (var pm in new[] { "BulletsPlus", "BulletsMinus", "MedsPlus", "MedsMinus" })
			Obj (pm, raid.transform, typeof(PlusMinus));
		foreach (var h in new[] { "h2", "h4", "h6" }) {
			var toggle = Add<Toggle> (h + "check", raid.transform);
			// For example, h2check calls RaidMenu.H2On when the toggle changes.
			toggle.onValueChanged.AddPersistentListener (raidmenu, h.ToUpper () + "On");
			Set (raidmenu, h + "check", toggle);
		}
		// The main and t fields point at the same top panel texts for bullets and meds.
		Set (raidmenu, "mainbullets", res["Bullets"]);
		Set (raidmenu, "tbullets", res["Bullets"]);
		Set (raidmenu, "mainmeds", res["Med"]);
		Set (raidmenu, "tmeds", res["Med"]);
		Set (raidmenu, "content1", Add<RectTransform> ("content1", raid.transform));
		Set (raidmenu, "slider", raidslider);
		Buttons (raid, raidmenu, "RaidChooseOpen", "RaidStart");
		Button ("RaidClose", raid, ui, "RaidClose");
		var choose = Canvas ("RaidChooseCanvas", false);
		Set (raidmenu, "raidchcanv", choose);
		Set (raidmenu, "content2", Add<RectTransform> ("content2", choose.transform));
		Buttons (choose, raidmenu, "MakeRaidChoose", "RaidChooseClose", "RaidChooseClear");
		var complete = Canvas ("RaidCompleteCanvas", false);
		Set (raidmenu, "completecanv", complete);
		foreach (var t in new[] { "comptitle", "complost", "compfound", "compres1", "compres2", "compclose" })
			Set (raidmenu, t, Add<Text> (t, complete.transform));
		Button ("CloseComplete", complete, raidmenu, "CloseComplete");
		var item1 = Prefab ("Raiditem1", typeof(RectTransform), typeof(Raiditem1));
		item1.tag = "Raiditem1";
		var item2 = Prefab ("Raiditem2", typeof(RectTransform), typeof(Raiditem2));
		item2.tag = "Raiditem2";
		Set (raidmenu, "raiditem1", item1);
		Set (raidmenu, "raiditem2", item2);
		prefabs.Add (item1);
		prefabs.Add (item2);
		var raidtimer = raidslider.GetComponent<RaidTimer> ();
		Set (raidtimer, "raidmenu", raidmenu);
		foreach (var t in new[] { "res1", "res2" })
			Set (raidtimer, t, Add<Text> (t, complete.transform));

		// Game over
		var over = Canvas ("GameOverCanvas", false);
		over.gameObject.AddComponent<GameOver> ();
		// DaysTimer and the canvas both reach the same GameOver, so whichever calls EndGame first
		// records the run.
		Set (days, "gameover", over.GetComponent<GameOver> ());
		Set (over.GetComponent<GameOver> (), "canvas", over);
		Button ("MainMenu", over, ui, "MainMenu");

		// Prefabs: the dead survivor's dialog, zombies, bullets, defences, people
		var dead = Prefab ("DeadMenu", typeof(Canvas), typeof(DeadMenu));
		// The button lives inside the prefab and calls its own DeadMenu, whose DeadOK destroys the
		// object the dialog is on.
		Button ("DeadOK", dead.GetComponent<DeadMenu> (), dead.GetComponent<DeadMenu> (), "DeadOK");
		Set (days, "deadcanvas", dead);
		prefabs.Add (dead);

		var bullet = Prefab ("BulletTrail", typeof(MoveTrail), typeof(Rigidbody2D), typeof(BoxCollider2D));
		bullet.tag = "Bullet";
		var zombie = Prefab ("Zombie", typeof(Move), typeof(RandomZombie), typeof(Animation), typeof(AudioSource), typeof(Rigidbody2D), typeof(BoxCollider2D));
		zombie.tag = "Enemy";
		// Zombies get a move speed of 10 and a 10 by 40 collider.
		zombie.GetComponent<Move> ().MoveSpeed = 10;
		zombie.GetComponent<BoxCollider2D> ().size = new Vector2 (10, 40);
		Set (cam.GetComponent<Spawn> (), "zombie", zombie);
		prefabs.Add (zombie);

		var block = Prefab ("Block", typeof(BlockScript), typeof(BoxCollider2D));
		block.tag = "Block";
		block.GetComponent<BoxCollider2D> ().size = new Vector2 (4, 40);
		Set (load, "Block", block);
		prefabs.Add (block);
		for (int i = 1; i <= 3; i++) {
			var pins = Prefab ("Pins" + i, typeof(PinsScript), typeof(BoxCollider2D));
			pins.tag = "Pins";
			pins.GetComponent<BoxCollider2D> ().size = new Vector2 (10, 40);
			// Pins1, Pins2 and Pins3 deal 10, 20 and 30 damage, each with a delay of 1.
			pins.GetComponent<PinsScript> ().pinsdamage = 10 * i;
			pins.GetComponent<PinsScript> ().pinsdelay = 1;
			Set (load, "Pins" + i, pins);
			prefabs.Add (pins);
		}
		foreach (var g in new[] { "AK47", "DE", "Dragunov", "Glock", "Ingram", "Ithaca", "M16", "M21", "Makarov", "Mossberg", "MP5", "Remington", "Winchester" })
			prefabs.Add (Person ("S" + g, "Surv", Type.GetType (g), bullet, load));
		foreach (var g in new[] { "Dragunov", "M21", "Remington" })
			prefabs.Add (Person ("Playerwith" + g, "Player", Type.GetType ("P" + g), bullet, load));

		// Fill runs last so it only covers what the explicit Sets above left empty.
		Fill (prefabs);
	}

	static GameObject GunItem (ChangeGun owner, bool swaps)
	{
		var item = Prefab ("Gunitem", typeof(RectTransform), typeof(Gunitem));
		item.tag = "Gunitem";
		var gunitem = item.GetComponent<Gunitem> ();
		Set (gunitem, "changegun", owner);
		var button = Button ("cgbutton", gunitem, gunitem, "ChangeGun");
		// With swaps false the row's button is disabled, so the gun list shows rows that cannot be
		// pressed.
		button.enabled = swaps;
		Set (gunitem, "cgbutton", button);
		// The owner's gunitem field gets the prefab that ChangeGun clones for each row.
		Set (owner, "gunitem", item);
		return item;
	}

	/// <summary>A survivor or player prefab: gun script, body parts and a gun with its fire point.</summary>
	static GameObject Person (string name, string tag, Type gun, GameObject bullet, DataLoad load)
	{
		var go = Prefab (name, gun, typeof(AudioSource), typeof(Animation), typeof(BoxCollider2D));
		go.tag = tag;
		go.GetComponent<BoxCollider2D> ().size = new Vector2 (4, 40);
		// Only survivors get a SurvScript. Player prefabs get only the gun script.
		if (tag == "Surv")
			go.AddComponent<SurvScript> ();
		var parts = new Dictionary<string, GameObject> ();
		foreach (var part in new[] { "Head", "Arm-1", "Arm-2", "Body", "Leg-1", "Leg-2" })
			parts[part] = Obj (part, go.transform, typeof(SpriteRenderer));
		var barrel = Obj ("Gun", go.transform);
		var fire = Obj ("FirePoint", barrel.transform).transform;
		// The fire point sits 3 units along negative x from the gun object.
		fire.localPosition = new Vector3 (-3, 0, 0);
		var script = go.GetComponent (gun);
		Set (script, "BulletTrailPrefab", bullet);
		// Only player gun scripts get the aiming references. Survivor guns get only the bullet
		// trail.
		if (tag == "Player") {
			Set (script, "gun", barrel);
			Set (script, "Arm1", parts["Arm-1"]);
			Set (script, "Arm2", parts["Arm-2"]);
			Set (script, "Head", parts["Head"]);
			Set (script, "player", go);
			Set (script, "firePoint", fire);
		}
		// The DataLoad field is named after the prefab, for example SAK47 or PlayerwithDragunov.
		Set (load, name, go);
		return go;
	}
}

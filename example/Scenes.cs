/*
 * Creates every scene and shared asset in code for the engine host. Register hands Host a build
 * callback that fills static fields with the cars, garage cars, sound object and blink material,
 * and adds the 70 per-level resources; it then registers Menu for "main" and Level for each level
 * scene name. Menu and Level build their objects again on each load and read those statics, so
 * they rely on the callback having filled them first. Small helpers such as Make, Tappable,
 * Button, Panel and Popup create children, copy the parent's layer and attach the components the
 * scripts' public fields point at.
 */
using System.Collections.Generic;
using DarkArtsStudios.ScreenshotCreator.Examples;
using UnityEngine;

/// <summary>
/// Builds the game's scenes and assets in code, with the scripts wired as the scenes wired them, and
/// registers them with the engine stand-in. Assets are plain placeholders: no art.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Levels / PerPage gives the menu's page count: 70 / 14 = 5 pages of level buttons, dividing
	/// exactly so every level gets one; Themes bounds the theme buttons and the T2..T7 scene names.
	/// </summary>
	public const int Themes = 7, Levels = 70, PerPage = 14;
	public const int BundleVersion = 10;
	/// <summary>
	/// The array's length sets how many cars, garage cars and garage star dots are made, and index
	/// i matches entry i of the wheel type table in Car.
	/// </summary>
	public static readonly string[] CarNames = { "Beetle", "Hot Rod", "Pickup", "Coupe", "Six Wheeler" };
	/// <summary>
	/// Set on the UI camera and the touch controls root; Make copies a parent's layer only when a
	/// child is created, so only children made after the layer is set get 5.
	/// </summary>
	const int UILayer = 5;
	/// <summary>
	/// Filled once by the Build callback and handed to versionCs and textSpin by each Menu build.
	/// </summary>
	static GameObject[] cars, garageCars;
	static GameObject dontDestroySound;
	static Material blink;

	public static void Register()
	{
		// Assets are made once in this callback, not on each scene load, so every load of a level
		// shares the same car prefabs, sound object and blink material.
		Host.Build(() => {
			cars = new GameObject[CarNames.Length];
			garageCars = new GameObject[CarNames.Length];
			for (int i = 0; i < CarNames.Length; i++) {
				cars[i] = Asset(Car(i));
				garageCars[i] = Asset(Make("garage_car" + (i + 1), null));
				// Each garage car gets its own new material, named garage1 to garage5 by index.
				Add<MeshRenderer>(garageCars[i]).sharedMaterials = new[] { new Material { name = "garage" + (i + 1) } };
			}
			dontDestroySound = Asset(Make("DontDestroySound", null));
			Add<AudioSource>(dontDestroySound);
			Add<dntDestroyed>(dontDestroySound);
			blink = new Material { name = "blink", color = new Color(1, 0, 0) };
			// One car position and one level layout per level number, looked up as n/carPosition
			// and n/level; the car position's x grows with n, e.g. n = 10 gives (2, 0.5, -8).
			for (int n = 1; n <= Levels; n++) {
				Host.AddResource(n + "/carPosition", Asset(Make("carPosition", null, new Vector3(n * 0.2f, 0.5f, -8))));
				// LevelAsset runs once per n, so the 70 layouts are separate objects with the same
				// content.
				Host.AddResource(n + "/level", Asset(LevelAsset()));
			}
			Host.AddResource("T1", Asset(Make("T1", null)));
			Host.AddResource("cevre", Asset(Make("cevre", null)));
		});
		Host.AddScene("main", Menu);
		// Theme 1 registers only its first level while themes 2 to 7 register all 70, so 1 + 6 ×
		// 70 = 421 level scene names share the Level builder.
		Host.AddScene("T1_L01", Level);
		for (int t = 2; t <= Themes; t++)
			for (int n = 1; n <= Levels; n++)
				Host.AddScene("T" + t + "_L" + n.ToString("00"), Level);
	}

	static GameObject Asset(GameObject go)
	{
		Host.Asset(go);
		return go;
	}

	/// <summary>
	/// Creates an object, optionally under parent, at a local position; active false leaves it
	/// inactive, and then children made under it later are inactive in the hierarchy too.
	/// </summary>
	static GameObject Make(string name, GameObject parent, Vector3 localPosition = default(Vector3), bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) {
			// Parenting comes before the local position so that position is relative to the
			// parent; the layer is copied once here and does not follow later changes to the
			// parent's layer.
			go.transform.parent = parent.transform;
			go.layer = parent.layer;
		}
		go.transform.localPosition = localPosition;
		go.SetActive(active);
		return go;
	}

	// An object that takes taps: NGUI sends OnClick only to an object with an enabled collider.
	static GameObject Tappable(string name, GameObject parent)
	{
		GameObject go = Make(name, parent);
		Add<BoxCollider>(go);
		return go;
	}

	static T Add<T>(GameObject go) where T : Component
	{
		return go.AddComponent<T>();
	}

	static UILabel Label(string name, GameObject parent, string text = "")
	{
		// Each label sits on its own child object named name, with the text defaulting to empty.
		UILabel label = Add<UILabel>(Make(name, parent));
		label.text = text;
		return label;
	}

	// A button that calls a method on another object, as bybutton does in the scenes.
	static GameObject Button(string name, GameObject parent, GameObject target, string function)
	{
		GameObject go = Tappable(name, parent);
		bybutton b = Add<bybutton>(go);
		// bybutton gets the target object and the method name as a string; nothing here checks
		// that the target has such a method.
		b.target = target;
		b.function = function;
		return go;
	}

	// A level button that calls LevelManager by name, as inplayButtons does.
	static GameObject PlayButton(string name, GameObject parent, string function)
	{
		GameObject go = Tappable(name, parent);
		inplayButtons b = Add<inplayButtons>(go);
		// The target is the string LevelManager, the name Level gives to the object holding
		// levelControl.
		b.targetName = "LevelManager";
		b.function = function;
		return go;
	}

	static UIPopupList Popup(GameObject go, MonoBehaviour target, string method, params string[] items)
	{
		UIPopupList popup = Add<UIPopupList>(go);
		// Items keep the given order; the select command accepts only an item text listed here,
		// matched exactly, e.g. select quality High.
		popup.items.AddRange(items);
		// NGUI's EventDelegate resolves method by name on target, so each method string must name
		// a method of target's script.
		popup.onChange.Add(new EventDelegate(target, method));
		return popup;
	}

	static GameObject Panel(string name, GameObject parent, bool active, bool animated = false)
	{
		GameObject go = Make(name, parent, default(Vector3), active);
		// Each panel gets a TweenAlpha that starts disabled, so nothing fades until a script
		// enables it; animated panels also get guiAnm_panel.
		Add<TweenAlpha>(go).enabled = false;
		if (animated)
			Add<guiAnm_panel>(go);
		return go;
	}

	static GameObject[] Dots(string name, GameObject parent, int count)
	{
		GameObject[] dots = new GameObject[count];
		for (int i = 0; i < count; i++)
			Add<UISprite>(dots[i] = Make(name + (i + 1), parent)).spriteName = "hui dian";
		return dots;
	}

	// A touch control: tagged, with a BoxCollider laid out in screen pixels.
	static GameObject Touchable(string name, GameObject parent, string tag, float size, bool anchored, Vector3 localPosition = default(Vector3))
	{
		GameObject go = Make(name, parent, localPosition);
		// The tag, not the name, marks the control: wheel, pedals and left and right buttons each
		// get their own tag.
		go.tag = tag;
		// The collider is a square of size by size, one deep: 240 gives (240, 240, 1).
		Add<BoxCollider>(go).size = new Vector3(size, size, 1);
		Add<UISprite>(go);
		// The left and right buttons pass false and keep their local offsets under
		// LeftRightButtons, which carries the UIAnchor.
		if (anchored)
			Add<UIAnchor>(go);
		return go;
	}

	static void Box(GameObject go, Vector3 size)
	{
		Add<BoxCollider>(go).size = size;
	}

	static void Common()
	{
		GameObject camera = Make("UICamera", null, new Vector3(0, 0, -50));
		camera.layer = UILayer;
		Add<Camera>(camera);
		GameObject loader = Make("LOADER", null);
		loadingCode code = Add<loadingCode>(loader);
		// loaderBack starts inactive, so its progressBar child stays inactive in the hierarchy
		// until loaderBack is switched on.
		code.loaderBack = Make("loaderBack", loader, default(Vector3), false);
		code.ldr = Add<UIProgressBar>(Make("progressBar", code.loaderBack));
	}

	static GameObject Car(int index)
	{
		GameObject root = Make("car" + (index + 1), null);
		// The car tag is what CarSmoothFollow, the spin command and the level's collTrigger, with
		// collTag car, use to pick out the car.
		root.tag = "car";
		// One body material per car, named car1 to car5; materialColorMemory builds its saved
		// colour keys from this name, e.g. car2_R.
		Material body = new Material { name = "car" + (index + 1) };
		Add<Rigidbody>(root);
		Add<MeshRenderer>(root).sharedMaterials = new[] { body };
		car c = Add<car>(root);
		Add<CarPlay>(root);
		materialColorMemory memory = Add<materialColorMemory>(root);
		memory.material = body;
		memory.Car = root;
		c.motor = Add<AudioSource>(root);
		// Wheel type by car index: 0 and 3 share vw, 1 is hotroad, 2 is truck and 4 is wheel6.
		c.wheelType = new[] { car.wheel_type.vw, car.wheel_type.hotroad, car.wheel_type.truck, car.wheel_type.vw, car.wheel_type.wheel6 }[index];
		// Only index 4 ends up with _6Wheel, which adds the extra rear pair below.
		c._6Wheel = c.wheelType == car.wheel_type.wheel6;
		c.speedLimit = 40f;
		c.pitch = 1f;
		c.pitchMin = 0.5f;
		c.pitchMax = 2f;
		c.centerOfMass = new Vector3(0, -0.3f, 0.1f);
		c.breakOfMass = new Vector3(0, -0.3f, 0.5f);
		c.far = Make("brakeLight", root);
		c.backlight = Make("reverseLight", root);
		// Wheel returns the visible wheel object and passes the collider out; both are direct
		// children of the root at the same spot, which is why the spin command finds the colliders
		// among the car's children.
		c.on_sol = Wheel(root, "FL", new Vector3(-0.8f, 0, 1.2f), out c.wOn_sol);
		c.on_sag = Wheel(root, "FR", new Vector3(0.8f, 0, 1.2f), out c.wOn_sag);
		c.arka_sol = Wheel(root, "RL", new Vector3(-0.8f, 0, -1.2f), out c.wArka_sol);
		c.arka_sag = Wheel(root, "RR", new Vector3(0.8f, 0, -1.2f), out c.wArka_sag);
		if (c._6Wheel) {
			// The extra pair sits one unit behind the rear axle, at z -2.2 against -1.2.
			c.arka_sol_extra = Wheel(root, "RL2", new Vector3(-0.8f, 0, -2.2f), out c.wArka_sol_extra);
			c.arka_sag_extra = Wheel(root, "RR2", new Vector3(0.8f, 0, -2.2f), out c.wArka_sag_extra);
		}
		return root;
	}

	static GameObject Wheel(GameObject car, string name, Vector3 position, out WheelCollider collider)
	{
		collider = Add<WheelCollider>(Make("collider_" + name, car, position));
		collider.radius = 0.4f;
		collider.suspensionDistance = 0.2f;
		return Make("wheel_" + name, car, position);
	}

	static GameObject LevelAsset()
	{
		// The ground is a 40 by 1 by 40 box centred at y -0.5, so its top is at y 0, where the
		// other parts stand.
		GameObject level = Make("level", null);
		Box(Make("ground", level, new Vector3(0, -0.5f, 0)), new Vector3(40, 1, 40));
		GameObject finish = Make("finish", level, new Vector3(0, 0.5f, 12));
		finish.tag = "finish";
		Box(finish, new Vector3(3, 1, 5));
		GameObject probe = Make("probe", level, new Vector3(3, 0.5f, 4));
		probe.tag = "probe";
		Box(probe, Vector3.one);
		Add<MeshRenderer>(probe).sharedMaterials = new[] { new Material { name = "probe" } };
		GameObject first = null;
		// Four mechanics at x -4 and z = 2k, so z 2, 4, 6 and 8, each with animation type k - 1.
		for (int k = 1; k <= 4; k++) {
			GameObject go = Make("mechanic_0" + k, level, new Vector3(-4, 0.5f, 2 * k));
			Box(go, Vector3.one);
			mechanic_anm m = Add<mechanic_anm>(go);
			m.anmType = (mechanic_anm.anm_type)(k - 1);
			// Odd k (1 and 3) get a TweenPosition whose from and to are both the current spot;
			// even k (2 and 4) get a TweenRotation instead.
			if (k % 2 == 1) {
				m.tp = Add<TweenPosition>(go);
				m.tp.from = m.tp.to = go.transform.localPosition;
			} else {
				m.tr = Add<TweenRotation>(go);
			}
			m.startPos_y = 0.5f;
			m.stopPos_y = 2.5f;
			m.openTime = 4f;
			m.closeTime = 4f;
			// first ends up as mechanic_01, which becomes the trigger's target.
			if (first == null)
				first = go;
		}
		GameObject collTrigger = Make("collTrigger", level, new Vector3(-2, 0.5f, 0));
		Box(collTrigger, Vector3.one);
		myCollTrigger trigger = Add<myCollTrigger>(collTrigger);
		trigger.target = first;
		trigger.function = "open";
		trigger.collTag = "car";
		return level;
	}

	static void Menu()
	{
		Common();
		versionCs versions = Add<versionCs>(Make("versionCs", null));
		// versionCs keeps only its first instance across scenes; later menu builds make duplicates
		// that it destroys, but those carry the same static arrays, so the kept lists match.
		versions.cars = cars;
		versions.Carage = garageCars;
		versions.carName = CarNames;
		CytarenSdk sdk = Add<CytarenSdk>(Make("CytarenSdk", null));
		// Both id lists name the same two products; the theme buttons below use theme_unlock as
		// their purchase id.
		sdk.iapItemOriginId = new List<string> { "coins_100", "theme_unlock" };
		sdk.iapItemIntegrateId = new List<string> { "coins_100", "theme_unlock" };
		sdk.intouchIapItemOriginId = new List<string>();
		Add<TestSdk>(Make("TestSdk", null));
		Add<ScreenshotOnKeyPress>(Make("Screenshot", null));

		GameObject menuObject = Make("MainMenu", null);
		mainmenu menu = Add<mainmenu>(menuObject);
		// bg and pan_first stay active, while the level select, garage and settings panels start
		// inactive, and GameObject.Find, used by click, finds only active objects.
		menu.bg = Make("bg", null);
		GameObject first = menu.pan_first = Make("pan_first", null);
		ToSelectPanel play = Add<ToSelectPanel>(Tappable("btn_play", first));
		play.index = 1;
		play.menuItem = menu;
		// Seven theme buttons, theme1 to theme7, each with a child lock1 to lock7 handed to
		// thmButton as lookObj.
		for (int t = 1; t <= Themes; t++) {
			GameObject go = Tappable("theme" + t, first);
			thmButton theme = Add<thmButton>(go);
			theme.thmIndex = t;
			theme.menuItem = menu;
			theme.lookObj = Make("lock" + t, go);
			theme.purchasesID = "theme_unlock";
		}
		Button("btn_fast", first, menuObject, "ClickFastStart");
		Button("btn_garage", first, menuObject, "Click_OpenCarage");
		Button("btn_setting", first, menuObject, "Click_OpenSetting");
		Button("btn_exit", first, menuObject, "clicExit");
		Button("btn_other", first, menuObject, "clickExbutton");
		Button("btn_more", first, menuObject, "clickMoreGame");

		GameObject select = menu.levelSelectPanel = Panel("levelSelect", null, false);
		// Page p holds levels p × 14 + 1 to (p + 1) × 14, e.g. page index 2 holds 29 to 42.
		int pages = Levels / PerPage;
		menu.levelNumerPanel = new GameObject[pages];
		for (int p = 0; p < pages; p++) {
			GameObject page = menu.levelNumerPanel[p] = Panel("page" + (p + 1), select, false);
			Add<TweenPosition>(page).enabled = false;
			for (int n = p * PerPage + 1; n <= (p + 1) * PerPage; n++) {
				// Each level button is named by its number alone, so click 29 finds it once its
				// page and levelSelect are active.
				GameObject go = Tappable(n.ToString(), page);
				Add<levelButton>(go).levelLB = Label("Label", go);
				Add<UISprite>(Make("Sprite", go)).spriteName = "guanka1";
			}
		}
		menu.star2 = Dots("dot", select, pages);
		menu.btn_levelR = Button("btn_levelR", select, menuObject, "btn_Click_LevelR");
		menu.btn_levelL = Button("btn_levelL", select, menuObject, "btn_Click_LevelL");
		Button("btn_closeLevels", select, menuObject, "Click_CloseLevelSelect");

		GameObject garage = menu.pan_selectCar = Panel("pan_selectCar", null, false);
		Button("btn_right", garage, menuObject, "Click_btn_Right");
		Button("btn_left", garage, menuObject, "Click_btn_left");
		Button("btn_closeGarage", garage, menuObject, "Click_CloseCarage");
		menu.btn_equip = Button("btn_equip", garage, menuObject, "Click_btn_equip");
		Add<UISprite>(menu.btn_equip);
		Add<UIButton>(menu.btn_equip);
		Label("label", menu.btn_equip, "EQUIP");
		GameObject buy = menu.btn_buy = Tappable("btn_buy", garage);
		WatchVideo share = Add<WatchVideo>(buy);
		share.btn = Add<UIButton>(buy);
		share.ani = Add<Animation>(buy);
		share.des = Label("des", buy);
		share._timeleft = Label("timeleft", buy);
		menu.btn_qd = Make("btn_qd", garage);
		menu.suo = Make("suo", garage);
		menu.carName = Label("carName", garage);
		menu.stars = Dots("star", garage, CarNames.Length);
		// pan_showCar starts inactive; carSlot is its only child and is handed to mainmenu as the
		// first car position.
		menu.pan_showCar = Make("pan_showCar", null, default(Vector3), false);
		menu.firstCarPosition = Make("carSlot", menu.pan_showCar);

		GameObject settings = menu.settingPanel = Panel("settings", null, false);
		mainsetting setting = Add<mainsetting>(settings);
		setting.small = Add<UISprite>(Button("btn_size1", settings, settings, "clickSize1"));
		setting.medium = Add<UISprite>(Button("btn_size2", settings, settings, "clickSize2"));
		setting.big = Add<UISprite>(Button("btn_size3", settings, settings, "clickSize3"));
		// The three popups call SelectQuality, SelectControlStyle and SelectControlSelect on
		// mainsetting.
		setting.qualityPopup = Popup(Make("quality", settings), setting, "SelectQuality", "Low", "Medium", "High");
		setting.controlStyle = Popup(Make("controlStyle", settings), setting, "SelectControlStyle", "Left", "Right");
		setting.controlSelect = Popup(Make("controlSelect", settings), setting, "SelectControlSelect", "Steering", "Tilt", "Buttons");
		menu.sfx = Make("sfx", settings);
		// The sound popup reports to mainmenu's Click_SFX, not to mainsetting.
		Popup(menu.sfx, menu, "Click_SFX", "ON", "OFF");
		Button("btn_closeSetting", settings, menuObject, "Click_CloseSetting");

		GameObject update = Make("autoUpdate", null);
		autoUpdate updater = Add<autoUpdate>(update);
		updater.bundleVersion = BundleVersion;
		// The message box starts hidden with its label and both buttons under it; the buttons call
		// clickClose and clickGo on the autoUpdate object.
		updater.messageBox = Make("messageBox", update, default(Vector3), false);
		updater.messageLB = Label("message", updater.messageBox);
		Button("btn_updateClose", updater.messageBox, update, "clickClose");
		Button("btn_updateGo", updater.messageBox, update, "clickGo");

		Make("Garage", null);
		// The showroom spins the same garage car assets the menu gives versionCs.
		Add<textSpin>(Make("showroom", null)).cars = garageCars;
		sceneManager showroom = Add<sceneManager>(Make("sceneManager", null));
		showroom.car01_obj = Make("car01", null);
		showroom.car02_obj = Make("car02", null);
		showroom.car01 = new List<myLightMapData> { new myLightMapData { prob = showroom.car01_obj, tOfset = new Vector4(1, 1, 0, 0) } };
		showroom.car02 = new List<myLightMapData> { new myLightMapData { prob = showroom.car02_obj, tOfset = new Vector4(0.5f, 0.5f, 0.5f, 0) } };
		Add<MeshRenderer>(showroom.car01_obj);
		Add<MeshRenderer>(showroom.car02_obj);
		showroom.car01_lightmap = new Texture2D(1, 1) { name = "car01_lightmap" };
		showroom.car02_lightmap = new Texture2D(1, 1) { name = "car02_lightmap" };
	}

	static void Level()
	{
		Add<init>(Make("init", null));
		Common();
		GameObject cam = Make("cam", null);
		Add<CarSmoothFollow>(cam);
		// Main Camera is a child of cam, so it moves with the follow script on cam while
		// gyroCamera works on the child itself.
		GameObject mainCamera = Make("Main Camera", cam);
		Add<Camera>(mainCamera);
		Add<gyroCamera>(mainCamera);
		GameObject light = Make("Light", null);
		Add<Light>(light);
		Add<setRTS>(light);

		// The name LevelManager is what inplayButtons and sfx are given as their target.
		GameObject manager = Make("LevelManager", null);
		levelControl control = Add<levelControl>(manager);
		control.crashMusic = Add<AudioSource>(manager);
		// Both come from the one-time Build, so every level shares the same sound object and blink
		// material.
		control.DontDestroySound = dontDestroySound;
		control.blinkMaterial = blink;

		// Only the play screen starts active; the success, crash, pause and settings panels start
		// hidden.
		GameObject play = control.GUI_playscreen = Panel("playScreen", null, true, true);
		Controls(play);
		GameObject pause = Tappable("btn_pause", play);
		Add<UIAnchor>(pause);
		Add<smartAnchor>(pause);
		Add<pauseButton>(pause);
		Add<settingbutton>(Tappable("btn_setting", play));
		Add<camswitchbutton>(Tappable("btn_camera", play));
		GameObject skip = Tappable("btn_skip", play);
		Add<UISprite>(skip);
		WatchVideo video = Add<WatchVideo>(skip);
		video.btn = Add<UIButton>(skip);
		video.ani = Add<Animation>(skip);
		video._timeleft = Label("timeleft", skip);
		// The skip button carries both WatchVideo and skipbutton, with the timeleft and skipcount
		// labels as its children.
		Add<skipbutton>(skip).skipcount = Label("skipcount", skip);
		Add<levelLB>(Label("levelLabel", play).gameObject);

		GameObject success = control.GUI_onsuccess = Panel("successPanel", null, false, true);
		// btn_next is what fills levelControl's btn_skin field.
		control.btn_skin = PlayButton("btn_next", success, "ClickNext");
		control.btn_replay = PlayButton("btn_restart", success, "ClickRestart");
		control.btn_main = PlayButton("btn_main", success, "ClickMain");
		GameObject crash = control.GUI_oncrash = Panel("crashPanel", null, false, true);
		// The crash and pause panels reuse the names btn_restart and btn_main; as GameObject.Find
		// skips inactive objects, a click by name reaches the button of whichever of these panels
		// is active, when just one is.
		PlayButton("btn_restart", crash, "ClickRestart");
		PlayButton("btn_main", crash, "ClickMain");
		GameObject paused = control.GUI_onpause = Panel("pausePanel", null, false, true);
		PlayButton("btn_continue", paused, "ClickPauseContunie");
		PlayButton("btn_restart", paused, "ClickRestart");
		PlayButton("btn_main", paused, "ClickMain");
		control.GUI_setting = Settings();
	}

	static void Controls(GameObject play)
	{
		GameObject controls = Make("direksiyonControl", play);
		// The layer is set before any child is made, so every control under it copies UILayer.
		controls.layer = UILayer;
		direksiyon_v1 wheel = Add<direksiyon_v1>(controls);
		// The steering wheel takes a 240 square touch area; the gas and brake pedals take 150.
		wheel.direksiyon = Touchable("wheel", controls, "direksiyon", 240, true);
		wheel.direksiyonTexture = Make("wheelTexture", controls);
		Add<UISprite>(wheel.direksiyonTexture);
		Add<UIAnchor>(wheel.direksiyonTexture);
		wheel.gazSprite = Touchable("gaz", controls, "gaz", 150, true);
		wheel.frenSprite = Touchable("fren", controls, "fren", 150, true);
		// The gear button calls OnClickVites on the controls object itself, where direksiyon_v1
		// sits.
		wheel.vitesSprite = Button("gear", controls, controls, "OnClickVites");
		Add<UISprite>(wheel.vitesSprite);
		Add<UIAnchor>(wheel.vitesSprite);
		wheel.LeftRightButtons = Make("LeftRightButtons", controls);
		Add<UIAnchor>(wheel.LeftRightButtons);
		// Left and right sit 200 apart inside LeftRightButtons, at x 150 and 350.
		Touchable("left", wheel.LeftRightButtons, "left", 150, false, new Vector3(150, 0, 0));
		Touchable("right", wheel.LeftRightButtons, "right", 150, false, new Vector3(350, 0, 0));
		wheel.gazNorm = "gaz_norm";
		wheel.gazClick = "gaz_click";
		wheel.frenNorm = "fren_norm";
		wheel.frenClick = "fren_click";
		wheel.vites_r = "vites_r";
		wheel.vites_d = "vites_d";
	}

	static GameObject Settings()
	{
		GameObject settings = Panel("settingPanel", null, false, true);
		playsetting setting = Add<playsetting>(settings);
		// The size buttons call clickSize1 to clickSize3 on the panel itself, where playsetting
		// sits, and each gets an S, M or L label child.
		setting.smallSprite = Add<UISprite>(Button("btn_size1", settings, settings, "clickSize1"));
		setting.mediumSprite = Add<UISprite>(Button("btn_size2", settings, settings, "clickSize2"));
		setting.bigSprite = Add<UISprite>(Button("btn_size3", settings, settings, "clickSize3"));
		setting.small = Label("label", setting.smallSprite.gameObject, "S");
		setting.medium = Label("label", setting.mediumSprite.gameObject, "M");
		setting.big = Label("label", setting.bigSprite.gameObject, "L");
		string[] names = { "red", "blue", "green", "yellow" };
		Color32[] colors = { new Color32(200, 30, 30, 255), new Color32(30, 60, 200, 255), new Color32(30, 160, 60, 255), new Color32(240, 210, 20, 255) };
		// Four colour buttons, color_red to color_yellow, each pointing back at playsetting with
		// its own Color32 at alpha 255.
		for (int i = 0; i < names.Length; i++) {
			setcolorBUtton button = Add<setcolorBUtton>(Tappable("color_" + names[i], settings));
			button.setting = setting;
			button.color = colors[i];
		}
		setting.controlStyle = Popup(Make("controlStyle", settings), setting, "SelectControlStyle", "Left", "Right");
		setting.controlSelect = Popup(Make("controlSelect", settings), setting, "SelectControlSelect", "Steering", "Tilt", "Buttons");
		GameObject sound = Make("sfx", settings);
		// sfx is given LevelManager and the SfxON and SfxOFF method names; its popup calls
		// ChangeCombobox on sfx, not on playsetting.
		sfx effects = Add<sfx>(sound);
		effects.targetName = "LevelManager";
		effects.functionON = "SfxON";
		effects.functionOFF = "SfxOFF";
		setting.sfx = Popup(sound, effects, "ChangeCombobox", "ON", "OFF");
		GameObject music = Make("music", settings);
		setMusic tune = Add<setMusic>(music);
		tune.targetName = string.Empty;
		setting.music = Popup(music, tune, "ChangeCombobox", "ON", "OFF");
		// Closing goes through LevelManager's ClickCloseSetting, not through the panel.
		PlayButton("btn_closeSetting", settings, "ClickCloseSetting");
		return settings;
	}
}

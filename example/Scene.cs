// The host's part: the game scene and the prefabs that the engine's scene and prefab files would
// hold, built in code. Art is blank placeholder textures named after what they stand for.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the game scene and every prefab the game instantiates in code. Load passes Build to
/// World.Load. Build empties both registries and makes all prefabs first, because the scene part
/// reads them by name and a missing key throws. It then makes the scene objects and wires their
/// components.
/// </summary>
public static class Scene
{
	/// <summary>The prefabs by name, for the spawn command.</summary>
	public static readonly Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();
	/// <summary>
	/// Holds every object that Obj makes, keyed by its full path, so a child can find its parent
	/// and later code can fetch parts. Making the same path again overwrites the entry, as the
	/// enemy prefabs do.
	/// </summary>
	static readonly Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();
	/// <summary>
	/// World x of the four gun buttons, shared by the buttons, the select box and the overheat bars
	/// and ready markers above them.
	/// </summary>
	static readonly float[] gunX = { -2.54f, -1.786f, -1.01f, -0.255f };

	public static void Load() => World.Load(Build);

	/// <summary>
	/// The as cast gives null for anything that is not a Texture2D.
	/// </summary>
	static Texture2D Art(string name) => Resources.Load("art/" + name) as Texture2D;

	/// <summary>
	/// One object: its path names its parent, the position and size are in the world, and a tag
	/// (Untagged too) gives it a box collider.
	/// </summary>
	static GameObject Obj(string path, float x, float y, float z, string tag = null, float w = 0.3f, float h = 0.3f)
	{
		// The name is the part after the last slash, and the part before it must already be in
		// made or the lookup throws. For example, UI_down/game_UI_ready1 is named game_UI_ready1
		// and parented to UI_down. With no slash, LastIndexOf gives -1 and the whole path becomes
		// the name.
		int slash = path.LastIndexOf('/');
		var g = new GameObject(path.Substring(slash + 1));
		// Every object gets a renderer whose texture is the art of the same name.
		g.AddComponent<Renderer>().material.mainTexture = Art(g.name);
		g.transform.position = new Vector3(x, y, z);
		g.transform.localScale = new Vector3(w, h, 1);
		// Position and scale are set before parenting, and the stub's parent setter keeps world
		// position and scale, so the numbers passed stay world values under any parent.
		if (slash > 0) g.transform.parent = made[path.Substring(0, slash)].transform;
		// A null tag means no collider, so the object cannot be hit. Passing Untagged gives a
		// collider without a tag. The stub's BoxCollider takes its size from the world scale, so w
		// and h are also the clickable area.
		if (tag != null) { g.tag = tag; g.AddComponent<BoxCollider>(); }
		// The assignment records the object and returns it in one step.
		return made[path] = g;
	}

	static T With<T>(GameObject g) where T : Component => g.AddComponent<T>();

	/// <summary>
	/// Registers what World.Prefab returns under the name and returns it, so calls can be chained
	/// into With.
	/// </summary>
	static GameObject Prefab(string name, GameObject root) => Prefabs[name] = World.Prefab(root);

	/// <summary>
	/// The AudioSource plays on awake, so each instance starts playing as soon as it is awoken;
	/// only shopBgm loops.
	/// </summary>
	static GameObject Sound(string name, bool loop = false)
	{
		var g = Obj(name, 0, 0, 0);
		var audio = With<AudioSource>(g);
		audio.playOnAwake = true;
		audio.loop = loop;
		return Prefab(name, g);
	}

	static Animation Clips(GameObject g, params string[] clips)
	{
		var a = With<Animation>(g);
		// Every clip is 0.3 seconds long.
		foreach (var clip in clips) a.AddClip(clip, 0.3f);
		return a;
	}

	static GameObject Body(string name, float size, string tag = "Untagged")
	{
		// The default tag Untagged is not null, so every body gets a collider as well as the
		// Rigidbody.
		var g = Obj(name, 0, 0, 5, tag, size, size);
		With<Rigidbody>(g);
		return Prefab(name, g);
	}

	/// <summary>A comic: its panels, a full-screen UI_Next collider and a two-second "Take 001".</summary>
	static T Comic<T>(string name, params string[] panels) where T : Component
	{
		var root = Obj(name, 0, 0, 1, null, 8, 4.8f);
		// A panel path may name an earlier panel as its parent, so nested panels must come after
		// their parent in the list, as 1-2 stage_1 comes before 1-2 stage_1/1-2 stage_1_d. Panels
		// get no tag and no collider; only Next, sized to the whole 8 by 4.8 screen, takes clicks.
		foreach (var p in panels) Obj(name + "/" + p, 0, 0, 1.1f, null, 4, 2.4f);
		Obj(name + "/Next", 0, 0, 0.9f, "UI_Next", 8, 4.8f);
		With<Animation>(root).AddClip("Take 001", 2);
		// The script is added after the children and the clip exist, and the prefab is registered
		// last.
		var script = With<T>(root);
		Prefab(name, root);
		return script;
	}

	static T Popup<T>(string name, float z, params (string child, string tag, float x)[] buttons) where T : Component
	{
		var root = Obj(name, 0, 0, z, null, 4, 2.5f);
		// Buttons sit 0.6 below the popup's centre and 0.4 nearer the camera. Untagged buttons
		// still get colliders.
		foreach (var b in buttons) Obj(name + "/" + b.child, b.x, -0.6f, z - 0.4f, b.tag, 0.8f, 0.4f);
		var script = With<T>(root);
		Prefab(name, root);
		return script;
	}

	static void Build()
	{
		// Clearing both registries lets Build run again without stale entries.
		Prefabs.Clear();
		made.Clear();
		BuildPrefabs();

		// The robot, its parts and its controls.
		var robot = Obj("ZROBOT", 3.234254f, 0, 5, "ZRobot", 0.5f, 0.9f);
		Obj("ZROBOT/z_shield", 3.3f, 0, 4.9f, null, 0.2f, 0.9f);
		var body = Clips(Obj("ZROBOT/body", 3.234254f, 0, 5), "jumpidle", "seatup", "seatdown", "defence", "redefence", "push", "repush", "seatpush", "seatrepush");
		var arm = Clips(Obj("ZROBOT/arm", 3.1f, 0.1f, 5), "fire", "defence", "redefence", "push", "repush");
		Obj("ZROBOT/armJoint", 3.1f, 0.1f, 5, null, 0.1f, 0.1f);
		Obj("ZROBOT/fixSpawnJoint", 3.1f, 0.1f, 5, null, 0.1f, 0.1f);
		With<Overheat>(Obj("focus", 0, 0, -1));

		Obj("UI_up", 0, 0, 9.9f, null, 1, 1);
		Obj("UI_up/game_UI_mainBT", -3.6f, 2.1f, 9.9f, "UI_GAME_PAUSE", 0.4f, 0.4f);
		Obj("UI_up/game_UI_hp", 2.141f, 2.2f, 9.9f, null, 1.8f, 0.15f);
		Obj("UI_down", 0, 0, 9.9f, null, 1, 1);
		Obj("UI_down/message_overheat", 0, -0.6f, 9.9f, null, 1.5f, 0.3f);
		for (int i = 0; i < 4; i++)
		{
			// The bars stand 0.25 right of their gun button; for example, gun 1 at -2.54 gives
			// -2.29.
			Obj("UI_down/game_UI_overheat" + (i + 1), gunX[i] + 0.25f, -1.75f, 9.9f, null, 0.05f, 1);
			Obj("UI_down/game_UI_overheat_b" + (i + 1), gunX[i] + 0.25f, -1.75f, 9.9f, null, 0.05f, 1);
			Obj("UI_down/game_UI_overheat_bm" + (i + 1), gunX[i], -1.75f, 9.9f);
			With<OverheatReady>(Obj("UI_down/game_UI_ready" + (i + 1), gunX[i], -1.75f, 9.9f));
		}
		var upDown = Obj("UpDown", -3.3f, -1.3f, 9.9f, "UpDown", 0.9f, 2);
		var upDownKnob = Obj("UpDownKnob", -3.3f, -1.3f, 9.8f);
		var rightPad = Obj("RightPad", 2.4f, -1.33f, 9.9f, "RightPad", 0.8f, 1.3f);
		var rightKnob = Obj("RightPadKnob", 2.4f, -1.33f, 8.01f);
		Obj("Left", -2.3f, -1.9f, 9.9f, "Left", 0.5f, 0.5f);
		Obj("Right", 1.5f, -1.9f, 9.9f, "Right", 0.5f, 0.5f);
		var gunButtons = new GameObject[4];
		for (int i = 0; i < 4; i++) gunButtons[i] = Obj("UI_GAME_GUN" + (i + 1), gunX[i], -2.15f, 9.9f, "UI_GAME_GUN" + (i + 1), 0.6f, 0.3f);
		var selectBox = Obj("gunSelectBox", gunX[0], -2.15f, 9.95f, null, 0.7f, 0.35f);
		var special = Obj("UI_GAME_SPECIAL", 0.6f, -2.0f, 9.9f, "UI_GAME_SPECIAL", 0.5f, 0.5f);

		var camera = Obj("Main Camera", 0, 0, 0, null, 1, 1);
		// The tag is set after Obj so the camera gets no collider. The stub's Camera.main looks
		// for an active object tagged MainCamera that has a Camera.
		camera.tag = "MainCamera";
		With<Camera>(camera);
		var ui = With<MainUI>(camera);
		ui.number = Prefabs["digit"];
		ui.specialButton = special;
		ui.specialTextures = new Texture[] { Art("special_strike"), Art("special_blackhole"), Art("special_blaster"), Art("special_shield") };
		ui.specialOffTexture = Art("special_off");
		// Three slots 0.22 apart, at x 0.1, 0.32 and 0.54.
		for (int i = 0; i < 3; i++) ui.powerStoneSlots[i] = Obj("stoneSlot" + i, 0.1f + 0.22f * i, 2.0f, 9.9f, null, 0.2f, 0.2f);
		ui.stoneTextures = new Texture[] { Art("slot_red"), Art("slot_green"), Art("slot_blue") };
		ui.emptySlotTexture = Art("slot_empty");
		ui.gameOverPopUp = Prefabs["gameOver"];
		ui.hpPosition = new Vector3(3.3f, 2.2f, 9.8f);
		ui.pointPosition = new Vector3(-2.0f, 2.2f, 9.8f);
		ui.moneyPosition = new Vector3(-2.0f, 1.95f, 9.8f);

		// Alpha 0 makes the overlay start fully transparent.
		With<BlackView>(Obj("BlackView", 0, 0, 0.5f, null, 8, 4.8f)).renderer.material.color = new Color(0, 0, 0, 0);
		var wave = With<Wave>(Obj("Wave", 0, 0, 0));
		wave.shop = Prefabs["shop"];
		wave.endingCutScene = Prefabs["ending"];
		wave.waveTime = 30;

		var globalEnemy = With<GlobalEnemy>(Obj("GlobalEnemy", 0, 0, 0));
		// Fills every public GameObject field of GlobalEnemy from the prefab keyed by the field
		// name upper-cased. A field that upper-cases to MARINE_B gets Prefabs["MARINE_B"], and a
		// field with no matching key throws.
		foreach (var f in typeof(GlobalEnemy).GetFields())
			if (f.FieldType == typeof(GameObject)) f.SetValue(globalEnemy, Prefabs[f.Name.ToUpper()]);
		// These reuse the names of the enemy prefab objects, so made now points at these scene
		// copies.
		Obj("BOOSTER", -1.5f, 0.1f, 5, "NormalEnemy", 0.5f, 0.5f);
		Obj("MARINE", -2.5f, 0.7f, 5, "NormalEnemy", 0.5f, 0.5f);
		Obj("LANDROBOT", -1.0f, -1.0f, 5, "NormalEnemy", 0.5f, 0.5f);

		// Added after every part and prefab it is given exists; its fields are set right after.
		var z = With<ZRobot>(robot);
		z.bodyAni = body;
		z.armAni = arm;
		z.armJoint = made["ZROBOT/armJoint"];
		z.fixSpawnJoint = made["ZROBOT/fixSpawnJoint"];
		z.focus = made["focus"];
		z.leftPad = upDown;
		z.leftPadButton = upDownKnob;
		z.rightPadButton = rightKnob;
		z.gunSelectBox = selectBox;
		z.ui_Gun1 = gunButtons[0]; z.ui_Gun2 = gunButtons[1]; z.ui_Gun3 = gunButtons[2]; z.ui_Gun4 = gunButtons[3];
		z.gun1on = Art("gunBT_01_on"); z.gun2on = Art("gunBT_02_on"); z.gun3on = Art("gunBT_03_on"); z.gun4on = Art("gunBT_04_on");
		z.gun1off = Art("gunBT_01"); z.gun2off = Art("gunBT_02"); z.gun3off = Art("gunBT_03"); z.gun4off = Art("gunBT_04");
		z.gun1 = Prefabs["gun1"]; z.gun2 = Prefabs["gun2"]; z.gun3 = Prefabs["gun3"]; z.gun4 = Prefabs["gun4"];
		z.bullet = Prefabs["bullet"]; z.bullet2 = Prefabs["bullet2"];
		z.specialBullet = Prefabs["specialBullet"]; z.crossBullet = Prefabs["crossBullet"];
		z.gunFireEffect = Prefabs["gunFireEffect"];
		z.bulletSound = Prefabs["bulletSound"];
		z.zolraPawerSound = Prefabs["zolraPowerSound"];
		z.strikeCut = Prefabs["strikeCut"]; z.blackholeCut = Prefabs["blackholeCut"]; z.balsterCut = Prefabs["blasterCut"];
		z.blackHole = Prefabs["blackHole"]; z.zolraBeam = Prefabs["zolraBeam"]; z.zolraPower = Prefabs["zolraPower"];
		z.shield = Prefabs["shield"];
		z.number = Prefabs["digit"];
		z.gameExitPopup = Prefabs["gameExit"];
		z.mainPause = Prefabs["mainPause"];
		z.pausedPopUp = Prefabs["pausedPopUp"];
	}

	static void BuildPrefabs()
	{
		// Digit prefabs for the number displays, 0.08 by 0.1 each.
		foreach (var digit in new[] { "digit", "digitGreen", "digitYellow" }) Prefab(digit, Obj(digit, 0, 0, 9.5f, null, 0.08f, 0.1f));
		Prefab("gameOver", Obj("gameOver", 0, 0, 2, null, 4, 2));
		foreach (var name in new[] { "gunFireEffect", "shield", "innerFocus", "moneyEff" }) Prefab(name, Obj(name, 0, 0, 5));
		foreach (var name in new[] { "bulletSound", "selectSound", "goldSound", "powerStoneGetSound", "zolraPowerSound" }) Sound(name);
		// The component goes onto the registered prefab, after Prefab has stored it.
		With<MoneyEff>(Prefabs["moneyEff"]);
		for (int i = 1; i <= 4; i++)
		{
			var gun = Obj("gun" + i, 0, 0, 5, null, 0.4f, 0.15f);
			// Each gun has a spawnPoint child 0.25 left of its centre.
			Obj("gun" + i + "/spawnPoint", -0.25f, 0, 5, null, 0.05f, 0.05f);
			Prefab("gun" + i, gun);
		}
		foreach (var name in new[] { "bullet", "bullet2", "specialBullet", "crossBullet" }) Body(name, 0.1f);
		With<CrossBullet>(Prefabs["crossBullet"]);
		Body("blackHole", 1, "BlackHole");
		Body("zolraBeam", 1, "ZolraBeam");
		Body("zolraPower", 0.5f, "ZolraPower");
		// Six kinds times three grades give 18 prefabs keyed like NINJA_B, the keys that
		// GlobalEnemy's fields are filled from. The object itself is named by kind alone, so
		// clones carry no grade in their name.
		foreach (var kind in new[] { "BOOSTER", "LANDROBOT", "MARINE", "NINJA", "SKYROBOT", "TERMINATOR" })
			foreach (var grade in new[] { "_A", "_B", "_C" })
				Prefab(kind + grade, Obj(kind, 0, 0, 5, "NormalEnemy", 0.5f, 0.5f));

		With<CutSceneSpecial_Strike>(Prefab("strikeCut", Obj("strikeCut", 0, 0, 1, null, 8, 2)));
		With<CutSceneSpecial_BlackHole>(Prefab("blackholeCut", Obj("blackholeCut", 0, 0, 1, null, 8, 2)));
		With<CutSceneSpecial_Blaster>(Prefab("blasterCut", Obj("blasterCut", 0, 0, 1, null, 8, 2)));

		With<MungeMunge>(Prefab("mungemunge", Obj("mungemunge", 0, 0, 5)));
		var blackStone = With<BlackStone>(Obj("blackStone", 0, 0, 5, "EnemyBullet", 0.2f, 0.2f));
		// mungemunge is built just before this line because boomEffect takes it.
		blackStone.boomEffect = Prefabs["mungemunge"];
		blackStone.stoneTex = Art("blackstone");
		// The stone starts with velocity (3, 0, 0), which the stub's Rigidbody copies into every
		// clone.
		With<Rigidbody>(blackStone.gameObject).velocity = new Vector3(3, 0, 0);
		Prefab("blackStone", blackStone.gameObject);

		// The fly effect and the get sound are built before both power stones reference them.
		With<PowerStoneEff>(Prefab("powerStoneEff", Obj("powerStoneEff", 0, 0, 5, null, 0.1f, 0.1f)));
		// The stone is Untagged but still collidable. Its bling child, 0.1 nearer the camera, is
		// handed to the script.
		var stone = With<PowerStone>(Obj("powerStone", 0, 0, 5, "Untagged", 0.25f, 0.25f));
		Obj("powerStone/bling", 0, 0, 4.9f);
		stone.bling = made["powerStone/bling"];
		stone.powerStoneGetSound = Prefabs["powerStoneGetSound"];
		stone.stoneFlyEff = Prefabs["powerStoneEff"];
		(stone.redStone, stone.greenStone, stone.blueStone) = (Art("stone_red"), Art("stone_green"), Art("stone_blue"));
		(stone.jewelleryStone, stone.moneyStone, stone.healStone, stone.blingTexture) = (Art("stone_jewel"), Art("stone_money"), Art("stone_heal"), Art("bling"));
		Prefab("powerStone", stone.gameObject);
		var mini = With<PowerStoneMini>(Obj("powerStoneMini", 0, 0, 5, "Untagged", 0.2f, 0.2f));
		Obj("powerStoneMini/bling", 0, 0, 4.9f);
		mini.bling = made["powerStoneMini/bling"];
		mini.powerStoneGetSound = Prefabs["powerStoneGetSound"];
		mini.stoneFlyEff = Prefabs["powerStoneEff"];
		(mini.redStone, mini.greenStone, mini.blueStone, mini.jewelleryStone, mini.blingTexture) = (Art("stone_red"), Art("stone_green"), Art("stone_blue"), Art("stone_jewel"), Art("bling"));
		Prefab("powerStoneMini", mini.gameObject);

		// money must exist before the two money animations take it as their plane.
		With<Money>(Prefab("money", Obj("money", 0, 0, 5))).moneyFlyEff = Prefabs["moneyEff"];
		var moneyAni = With<MoneyAni>(Obj("moneyAni", 0, 0, 9.8f));
		moneyAni.moneyPlane = Prefabs["money"];
		Prefab("moneyAni", moneyAni.gameObject);
		var moneyAniCash = With<MoneyAniCash>(Obj("moneyAniCash", 0, 0, 10));
		moneyAniCash.moneyPlane = Prefabs["money"];
		Prefab("moneyAniCash", moneyAniCash.gameObject);
		With<Jijijic>(Prefab("jijijic", Obj("jijijic", 0, 0, 5))).effect = Art("jijijic");
		With<BossWeakPoint>(Prefab("bossWeakPoint", Obj("bossWeakPoint", 0, 0, 6))).innerFocus = Prefabs["innerFocus"];
		With<Number>(Prefab("numberSpinner", Obj("numberSpinner", 0, 0, 5))).mainTex = Art("number_sheet");

		// The tutorial is built before the intro comic, which is given it.
		var tutorial = Obj("Tutorial", 0, 0, 2, null, 8, 4.8f);
		Obj("Tutorial/Close", 3.5f, 2.0f, 1.9f, "UI_Next", 0.5f, 0.4f);
		With<Tutorial>(Prefab("tutorial", tutorial));
		Comic<CutSceneStage1>("stage1", "1-2 stage_1", "1-2 stage_1/1-2 stage_1_d", "1-2 stage_1/1-2 stage_1_tell", "1-2 stage_1_ka", "1-2 stage_2", "1-2 stage_2/1-2 stage_1_d01", "1-2 stage_2/1-2 stage_1_d02");
		Comic<CutSceneStage2>("stage2", "2-3 stage_1", "2-3 stage_1_ka", "2-3 stage_1_kr", "2-3 stage_1_ma", "2-3 stage_1_ma/1-2 stage_1_d03", "2-3 stage_2", "2-3 stage_2/1-2 stage_1_d04", "2-3 stage_2/1-2 stage_1_d05", "2-3 stage_2/1-2 stage_1_d06");
		Comic<CutSceneStage3>("stage3", "3-4 stage_1", "3-4 stage_1/Plane02", "3-4 stage_1/Plane03", "3-4 stage_2", "3-4 stage_2/Plane04", "3-4 stage_2/Plane05", "Plane01", "Plane06", "Plane07");
		Comic<CutSceneStage4>("stage4", "4-5 stage_1", "4-5 stage_1/Plane03", "4-5 stage_1/Plane04", "4-5 stage_2", "4-5 stage_2/Plane02", "4-5 stage_2/Plane05", "4-5 stage_2/Plane07", "Plane01", "Plane01/Plane08", "Plane06");
		Comic<CutSceneInfinite>("infinite", "infinite_1", "infinite_2");
		Comic<CutSceneEnding>("ending");
		Comic<CutSceneInt>("intro", "int_1", "int_2", "int_1_ha", "int_1/int_1_no").tutorial = Prefabs["tutorial"];
		Comic<CutSceneBoss1>("boss1", "Plane01", "Plane03");
		Comic<CutSceneBoss2>("boss2", "Plane01", "Plane03");
		Comic<CutSceneBoss3>("boss3", "Plane01", "Plane03");
		Comic<CutSceneBoss4>("boss4", "Plane01", "Plane03");
		Comic<CutSceneBoss5>("boss5", "Plane01", "Plane03");

		// Both buttons are Untagged, so they have colliders without a tag.
		Popup<GameExit>("gameExit", 2, ("ok", "Untagged", -0.6f), ("no", "Untagged", 0.6f));
		Popup<MainPause>("mainPause", 2, ("resumeBT", "MainPause", 0));
		// Built by hand because its buttons carry their own tags and it has no script.
		var paused = Obj("pausedPopUp", 0, 0, 2, null, 4, 2.5f);
		Obj("pausedPopUp/resume", -0.6f, -0.6f, 1.6f, "UI_PAUSED_RESUME", 0.8f, 0.4f);
		Obj("pausedPopUp/mainmenu", 0.6f, -0.6f, 1.6f, "UI_PAUSED_MAINMENU", 0.8f, 0.4f);
		Prefab("pausedPopUp", paused);
		// The prefab is the 1 by 1 root, while the popup and the WarningReset script sit on its
		// Warning child.
		var reset = Obj("resetPopUp", 0, 0, 2, null, 1, 1);
		Obj("resetPopUp/Warning", 0, 0, 2, null, 4, 2.5f);
		Obj("resetPopUp/Warning/ok", -0.6f, -0.6f, 1.6f, "Untagged", 0.8f, 0.4f);
		Obj("resetPopUp/Warning/no", 0.6f, -0.6f, 1.6f, "Untagged", 0.8f, 0.4f);
		With<WarningReset>(made["resetPopUp/Warning"]);
		Prefab("resetPopUp", reset);

		var iab = Obj("IABINManager", 0, 0, 0);
		With<IABINManager>(iab);
		// Kept out of Prefabs and registered with Resources under that path instead.
		Resources.Register("IABAndroid/IABINManager", World.Prefab(iab));
		var cash = Popup<CashShop>("cashShop", 3, ("Cancel", "BuyCancel", 1.2f), ("Buy50000", "Buy50000", -1.2f), ("Buy500000", "Buy500000", 0));
		cash.moneyAni = Prefabs["moneyAniCash"];
		cash.goldSound = Prefabs["goldSound"];
		// Both popups sit at z 9.6, where Att2.Start also puts its popup. Their buy and no buttons
		// are Untagged here and get their real tags in the scripts' Awake.
		Popup<Cool2>("cool2PopUp", 9.6f, ("buy", "Untagged", -0.6f), ("no", "Untagged", 0.6f)).selectSound = Prefabs["selectSound"];
		Popup<Att2>("att2PopUp", 9.6f, ("buy", "Untagged", -0.6f), ("no", "Untagged", 0.6f)).selectSound = Prefabs["selectSound"];
		// shopBgm must exist before BuildShop hands it to the shop.
		With<SoundLoop>(Sound("shopBgm", true));
		BuildShop();
	}

	static void BuildShop()
	{
		// Att2 finds this root by the name Shop.
		var root = Obj("Shop", 0, 0, 9.8f, null, 1, 1);
		Obj("Shop/shop_05_lv_up", 2.85f, -1.1f, 9.5f, null, 0.1f, 0.2f);
		Obj("Shop/game_UI_hp", 1.6f, 2.3f, 9.5f, null, 1, 0.1f);
		Obj("Shop/shop_UI_android_sel2", 0.2f, 0, -8.5f, null, 3, 3);
		Obj("Shop/shop_UI_android_sel2/shop_armor_upgrade_hp", 1.0f, 0.95f, -8.8f, "UI_1", 0.8f, 0.4f);
		Obj("Shop/shop_UI_android_sel2/shop_armor_upgrade_auto", 1.0f, 0.04f, -8.8f, "UI_2", 0.8f, 0.4f);
		Obj("Shop/shop_UI_android_sel2/shop_armor_repair", 1.0f, -0.9f, -8.8f, "UI_3", 0.8f, 0.4f);
		float[] tabY = { 1.21658f, 0.59f, -0.027612f, -0.65726f, -1.3924f };
		// Five tab rows; the first four are tagged UI_Gun1 to UI_Gun4 and the fifth UI_HpCenter.
		for (int i = 0; i < 5; i++) Obj("Shop/shop_01_bt_gun0" + (i + 1), -3.4f, tabY[i], 9.5f, i < 4 ? "UI_Gun" + (i + 1) : "UI_HpCenter", 0.9f, 0.5f);
		Obj("Shop/selectBar", -3.4f, 1.04f, 9.6f, null, 1, 0.55f);
		Obj("Shop/shop_05_bt_main", 2.5f, 2.0f, 9.5f, "UI_MAINMENU", 0.6f, 0.4f);
		Obj("Shop/shop_05_bt_next", 2.5f, -2.05f, 9.5f, "UI_Next", 0.6f, 0.4f);
		Obj("Shop/shop_05_bt_upgrade", 0.3f, -1.9f, 9.5f, "UI_UpGradeButton", 0.7f, 0.4f);
		Obj("Shop/shop_05_bt_cashshop", -1.8f, -2.05f, 9.5f, "UI_CashShop", 0.7f, 0.35f);
		Obj("Shop/shop_05_bt_x2", 1.1f, -1.9f, 9.5f, "UI_Button1", 0.5f, 0.4f);
		Obj("Shop/shop_05_bt_max", 1.7f, -1.9f, 9.5f, "UI_Button2", 0.5f, 0.4f);
		Obj("Shop/attx2", 0.5f, 0.9f, 9.5f);
		Obj("Shop/coolx2", 0.9f, 0.9f, 9.5f);
		for (int i = 0; i < 10; i++)
		{
			// Ten pips 0.15 apart in each row, with x running from -1.2 for i 0 to 0.15 for i 9.
			Obj("Shop/shop_05_damage" + i, -1.2f + 0.15f * i, 0.2f, 9.5f, null, 0.12f, 0.1f);
			Obj("Shop/shop_05_speed_on" + i, -1.2f + 0.15f * i, 0, 9.5f, null, 0.12f, 0.1f);
		}
		// GunLock2 to GunLock4 sit on tabs 2 to 4 (tabY[1] to tabY[3]), 0.1 nearer the camera than
		// the tabs.
		for (int i = 2; i <= 4; i++) Obj("Shop/GunLock" + i, -3.4f, tabY[i - 1], 9.4f, "Untagged", 0.9f, 0.5f);
		Obj("Shop/gunImage", -0.6f, 1.0f, 9.6f, null, 1.2f, 0.6f);
		Obj("Shop/gunText", -0.6f, 1.5f, 9.6f, null, 1.2f, 0.2f);
		// The Shop script is added once all its children exist, then given its references.
		var shop = With<Shop>(root);
		shop.shopBgm = Prefabs["shopBgm"];
		shop.number = Prefabs["digit"];
		shop.numberGreen = Prefabs["digitGreen"];
		shop.numberYellow = Prefabs["digitYellow"];
		shop.selectBar = made["Shop/selectBar"];
		shop.gunImage = made["Shop/gunImage"];
		shop.gunText = made["Shop/gunText"];
		shop.moneyAni = Prefabs["moneyAni"];
		shop.att2PopUp = Prefabs["att2PopUp"];
		shop.cool2PopUp = Prefabs["cool2PopUp"];
		shop.goldSound = Prefabs["goldSound"];
		shop.selectSound = Prefabs["selectSound"];
		shop.cashShop = Prefabs["cashShop"];
		(shop.gun1Tex, shop.gun2Tex, shop.gun3Tex, shop.gun4Tex, shop.hpTex) = (Art("gunBT_01"), Art("gunBT_02"), Art("gunBT_03"), Art("gunBT_04"), Art("armorBT"));
		(shop.redBox, shop.blueBox, shop.blackBox) = (Art("box_red"), Art("box_blue"), Art("box_black"));
		(shop.hpRepairTex_on, shop.hpUpgradeTex_on, shop.hpRepairTex_lock, shop.hpUpgradeTex_lock) = (Art("repair_on"), Art("upgrade_on"), Art("repair_lock"), Art("upgrade_lock"));
		// Registered as shop, which Build later gives to the Wave.
		Prefab("shop", root);
	}
}

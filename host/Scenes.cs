/*
 * Builds the two scenes in code for Engine.Start, which takes them in the order Game.Start passes
 * them: Menu is scene 0 and Level is scene 1. Each builder creates GameObjects through Obj and its
 * wrappers and fills the scripts' public fields directly, so all wiring is done before the next
 * frame runs any Awake or Start. Level keeps templates under an inactive root for Instantiate to
 * copy, and the skin and weapon tables are shared by the shop and the player.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// The build list, laid out in code as the editor would: scene 0 the menu, scene 1 the game.
/// Art is left blank. Prefabs are templates under the inactive Prefabs root.
/// </summary>
public static partial class Game
{
	// The player's lane runs along x = Lane; _player keeps it between -11 and -4.5.
	const float Lane = -7.75f;
	/// <summary>
	/// One entry per item, matching the three that Items makes; the same arrays go to the menu's
	/// Spower and Wpower and to the player's activator, so both scenes read one table.
	/// </summary>
	static readonly int[] SkinHealth = { 0, 20, 40 }, WeaponPower = { 0, 5, 10 };

	static void Menu ()
	{
		var menu = Obj ("Menu").AddComponent<_menu> ();
		menu.Buttons = Obj ("Buttons");
		GameObject panel = menu.MenuButtond = Obj ("MenuButtons", menu.Buttons);
		GameObject shop = menu.ShopButtons = Obj ("ShopButtons", menu.Buttons);
		menu.BPl = Button ("Play", panel);
		menu.BSh = Button ("Shop", panel);
		menu.BEx = Button ("Exit", panel);
		menu.MyGames = new[] { Button ("MyGame0", panel, false), Button ("MyGame1", panel, false) };
		menu.TextScore = Text ("BestScore", panel);
		menu.TextCoints = Text ("Coins", panel);
		menu.BBac = Button ("Back", shop);
		menu.BBuySkin = Button ("BuySkin", shop);
		menu.BTakeSkin = Button ("TakeSkin", shop);
		menu.BNxtSkin = Button ("NextSkin", shop);
		menu.BBacSkin = Button ("PrevSkin", shop);
		menu.BBuyWeapon = Button ("BuyWeapon", shop);
		menu.BTakeWeapon = Button ("TakeWeapon", shop);
		menu.BNexWeap = Button ("NextWeapon", shop);
		menu.BBacWeap = Button ("PrevWeapon", shop);
		menu.TPriceSkin = Obj ("SkinPrice", shop);
		menu.TextPriceSkin = Text ("SkinPriceText", menu.TPriceSkin);
		menu.TPriceWeapom = Obj ("WeaponPrice", shop);
		menu.TextPriceWeapon = Text ("WeaponPriceText", menu.TPriceWeapom);
		menu.SkinPower = Text ("SkinPower", shop);
		menu.WeaponPower = Text ("WeaponPower", shop);
		menu.SkinShop = Items ("SkinPanel", shop);
		menu.WeaponShop = Items ("WeaponPanel", shop);
		menu.True = Obj ("True");
		menu.False = Obj ("False");
		menu.LoadingIcon = Obj ("LoadingIcon");
		menu.Character = Obj ("Character");
		menu.ShpChars = Items ("Skin", menu.Character);
		menu.ShpWeapons = Items ("Weapon", menu.Character);
		// Zero-filled, one slot per item of the three-item panels; the prices below are indexed
		// the same way, with item 0 costing 0.
		menu.ChSkinStatus = new int[3];
		menu.WStatus = new int[3];
		menu.ChPrices = new[] { 0, 50, 100 };
		menu.WPrices = new[] { 0, 30, 60 };
		menu.Spower = SkinHealth;
		menu.Wpower = WeaponPower;
		// The same component type runs in Level with isGame set; here isMenu is set instead, and
		// its button sits in the main panel.
		var ads = Obj ("Ads").AddComponent<_advertice> ();
		ads.isMenu = true;
		ads.ButtonMenu = Button ("Reward", panel);
	}

	static void Level ()
	{
		// Templates below keep activeSelf true, but with this root inactive their
		// activeInHierarchy is false, so the engine gives them no Awake, Start, Update or gravity
		// and the Find calls skip them; Instantiate copies one to the root with activeSelf true,
		// so only copies run.
		GameObject prefabs = Obj ("Prefabs", active: false);
		GameObject sound = Temporary ("Sound", prefabs, 1), effect = Temporary ("Effect", prefabs, 1);
		GameObject shell = Temporary ("Shell", prefabs, 2);
		shell.AddComponent<Rigidbody> ();
		shell.AddComponent<_bullet> ().JumpForce = 4;
		var shot = Obj ("Bullet", prefabs).AddComponent<BulletShot> ();
		shot.speed = 60;
		shot.TimeToDead = 1;
		GameObject hit = Temporary ("HitText", prefabs, 1);
		hit.AddComponent<TextMesh> ();
		hit.AddComponent<_textDamage> ();
		// _health instantiates this at the player's position and rotation when the player's Health
		// reaches 0 or less.
		GameObject body = Obj ("DeadBody", prefabs);
		body.AddComponent<_DeadBody> ();

		// The player runs inside Character, which carries the camera too: death deactivates the
		// player.
		GameObject character = Obj ("Character");
		GameObject player = Obj ("Player", character, Lane);
		player.tag = "Player";
		var p = player.AddComponent<_player> ();
		p.anim = player.AddComponent<Animator> ();
		var health = player.AddComponent<_health> ();
		health.Health = 100;
		health.DeadBody = body;
		var activator = player.AddComponent<_activator> ();
		activator.SkinHealth = SkinHealth;
		activator.WeaponPower = WeaponPower;
		activator.Skins = Items ("Skin", player);
		activator.Weapons = Items ("Weapon", player);
		// One muzzle flash and one bullet spawn per weapon, each a child of it, so index i of each
		// array belongs to Weapons[i]; the flash sits 1 ahead of the spawn.
		activator.MuzzleFlashs = activator.Weapons.Select (w => Obj ("MuzzleFlash", w, Lane, 1.5f, 1)).ToArray ();
		activator.BulletSpawns = activator.Weapons.Select (w => Obj ("BulletSpawn", w, Lane, 1.5f)).ToArray ();
		Obj ("IsTarget", player, Lane, 1).tag = "IsTarget";
		GameObject head = Obj ("Head", player, Lane, 3);
		p.TargetForShoot = Obj ("TargetForShoot", player, Lane, 1, 20);
		p.Character = character;
		p.Speed = 5;
		p.LookIKWeight = p.headWeight = 1;
		p.BulletUp = shell;
		p.BulletFight = shot.gameObject;
		p.HitEnemy = hit;
		p.FireSound = sound;

		// A sibling of the player, not a child: when _health deactivates the player, the camera
		// and the interface on it stay active and keep updating.
		GameObject cam = Obj ("Camera", character, Lane, 3, -8);
		// _health finds the camera by this tag and reads _gameInterface and _advertice from it, so
		// the tag and both components must stay on this object.
		cam.tag = "MainCamera";
		// A pitch of 16 degrees about x turns forward to about (0, -0.28, 0.96), looking down
		// toward the player from 3 up and 8 behind.
		cam.transform.rotation = Quaternion.Euler (16, 0, 0);
		p.Camera = cam;
		var ui = cam.AddComponent<_gameInterface> ();
		cam.AddComponent<_lookAt> ().Player = player;
		var follow = cam.AddComponent<_camera> ();
		follow.Head = head.transform;
		follow.speed = 0.1f;
		var ads = cam.AddComponent<_advertice> ();
		ads.isGame = true;
		ads.Camera = cam;
		ui.Player = player;
		ui.TimeFOrPause = 2;
		ui.InterfaceButtons = Obj ("InterfaceButtons", cam);
		p.ButtonFire = Button ("Fire", ui.InterfaceButtons);
		ui.PauseBut = Button ("Pause", ui.InterfaceButtons);
		ui.RecordTextInter = Text ("Score", ui.InterfaceButtons);
		ui.MoneyTextInter = Text ("Money", ui.InterfaceButtons);
		ui.PauseBottons = Obj ("PauseButtons", cam);
		ui.ResumePause = Button ("Resume", ui.PauseBottons);
		ui.RestartPause = Button ("RestartPause", ui.PauseBottons);
		ui.MenuPause = Button ("MenuPause", ui.PauseBottons);
		ui.DeadBottons = Obj ("DeadButtons", cam);
		ui.RestartDead = Button ("RestartDead", ui.DeadBottons);
		ui.MenuDead = Button ("MenuDead", ui.DeadBottons);
		ui.RecordTextDead = Text ("DeadScore", ui.DeadBottons);
		ui.MoneyTextDead = Text ("DeadMoney", ui.DeadBottons);
		ui.MaxScoreText = Obj ("NewRecord", ui.DeadBottons);
		ads.ButtonGame = Button ("Revive", ui.DeadBottons);
		ui.Loading = Obj ("Loading", cam);
		ui.Lesson = Obj ("Lesson", cam, active: false);
		ui.ButtonLesson = Button ("LessonOk", cam, false);
		p.Timer = Text ("Timer", cam);
		p.TextHp = Text ("Hp", cam);

		// CreatePoint spawns chunks ahead, the first at once; the start ground goes with it.
		GameObject point = Obj ("CreatePoint", null, 0, 0, 30);
		point.tag = "CreatePoint";
		var create = point.AddComponent<_createPoint> ();
		create.ObjectForDestroy = Obj ("Ground");
		create.Player = player;
		create.MaxDist = 35;
		// Two templates mirrored by side: with Lane at -7.75, Chunk0 puts the turret at x -1, the
		// mine at -10.5 and the bot at -14, while Chunk1 gives -14.5, -5 and -1.5; both mines stay
		// within the player's -11 to -4.5.
		create.Scenes = new[] { Chunk ("Chunk0", prefabs, 1, sound, effect), Chunk ("Chunk1", prefabs, -1, sound, effect) };
		ui.CreatePoint = point;
		// Inactive at build; NewPForCreate gets world (0, 0, 20) because Obj sets world positions,
		// so its local x is 7.75.
		ui.SceneNew = Obj ("SceneNew", null, Lane, active: false);
		ui.NewPForCreate = Obj ("NewPForCreate", ui.SceneNew, 0, 0, 20);

		// Two renderers share the animated material.
		GameObject water = Obj ("Water");
		water.AddComponent<MeshRenderer> ().sharedMaterial = new Material ();
		Obj ("Water2").AddComponent<MeshRenderer> ().sharedMaterial = water.GetComponent<MeshRenderer> ().sharedMaterial;
		var animated = water.AddComponent<AnimatedTexture> ();
		animated.fps = 10;
		animated.frames = new[] { new Texture2D (1, 1), new Texture2D (1, 1), new Texture2D (1, 1) };
	}

	// One stretch of level, 30 long: coin, health and mine in the lane, a turret and a bot beside
	// it (side 1 or -1 mirrors them), and the point for the next chunk at its end.
	static GameObject Chunk (string name, GameObject prefabs, float side, GameObject sound, GameObject effect)
	{
		// A child of the inactive Prefabs root, so it only runs once copied; copies carry the
		// Scene tag too, since Copy keeps tags.
		GameObject chunk = Obj (name, prefabs);
		chunk.tag = "Scene";
		// Along z: coin at 8, health pack at 14, mine at 20, turret at 22, bot at 26, end point at
		// 30.
		var coin = Pickup ("Coin", chunk, Lane, 8, sound);
		coin.IsCoint = true;
		var pack = Pickup ("HealthPack", chunk, Lane, 14, sound);
		pack.IsHealth = true;
		pack.HealthInt = 20;
		var mine = Pickup ("Mine", chunk, Lane - 2.75f * side, 20, sound);
		mine.IsMine = true;
		mine.IsSounBahh = effect;

		GameObject turret = Obj ("Turret", chunk, Lane + 6.75f * side, 1, 22);
		var enemy = turret.AddComponent<_enemy> ();
		turret.AddComponent<_health> ().Health = 30;
		enemy.Gun = Obj ("Gun", turret, Lane + 6.75f * side, 2, 22);
		enemy.Flash = Obj ("Flash", enemy.Gun, Lane + 6.75f * side, 2, 21);
		enemy.IsChoiseMe = Obj ("Selected", turret);
		enemy.clickMe = Obj ("ClickMe", turret);
		// These point outside the chunk, so Instantiate's remap leaves them on the templates under
		// Prefabs, while fields pointing into the chunk, such as Gun or DestroyScript, move to the
		// copy's parts.
		enemy.HitPlayer = effect;
		enemy.FireSound = enemy.ChoiseSound = sound;

		GameObject b = Obj ("Bot", chunk, Lane - 6.25f * side, 0, 26);
		var bot = b.AddComponent<_bot> ();
		bot.anim = b.AddComponent<Animator> ();
		b.AddComponent<_health> ().Health = 20;
		bot.DestroyScript = b.AddComponent<_destroyObj> ();
		// While disabled, the engine neither starts nor updates it; a copy keeps enabled false,
		// since components are cloned field by field.
		bot.DestroyScript.enabled = false;
		bot.DestroyScript.TimeDestroy = 2;
		bot.MuzzleFlash = Obj ("BotFlash", b, Lane - 6.25f * side, 1.5f, 25);
		bot.IsChoiseMe = Obj ("Selected", b);
		bot.clickMe = Obj ("ClickMe", b);
		bot.FireSound = bot.ChoiseSound = bot.DeadSound = sound;
		bot.Damage = 1;
		bot.LookIKWeight = bot.headWeight = 1;

		Obj ("End", chunk, 0, 0, 30).AddComponent<_pointforcreate> ();
		return chunk;
	}

	static _sceneObj Pickup (string name, GameObject chunk, float x, float z, GameObject sound)
	{
		var pickup = Obj (name, chunk, x, 1, z).AddComponent<_sceneObj> ();
		pickup.MinDist = 3;
		pickup.IsSoundTake = sound;
		return pickup;
	}

	/// <summary>
	/// Sets the parent first and then the world position, so coordinates are world ones; active
	/// only sets activeSelf, and an inactive parent still hides an active child.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
	{
		var o = new GameObject (name);
		o.transform.SetParent (parent?.transform);
		o.transform.position = new Vector3 (x, y, z);
		o.SetActive (active);
		return o;
	}

	static GameObject Button (string name, GameObject parent, bool active = true)
	{
		GameObject o = Obj (name, parent, active: active);
		o.AddComponent<_button> ();
		return o;
	}

	static GameObject Text (string name, GameObject parent)
	{
		GameObject o = Obj (name, parent);
		o.AddComponent<TextMesh> ();
		return o;
	}

	// Sounds and effects go after their time.
	static GameObject Temporary (string name, GameObject parent, float time)
	{
		GameObject o = Obj (name, parent);
		o.AddComponent<_destroyObj> ().TimeDestroy = time;
		return o;
	}

	/// <summary>
	/// Names carry the index: Items ("Skin", p) makes Skin0, Skin1 and Skin2.
	/// </summary>
	static GameObject[] Items (string name, GameObject parent) => Enumerable.Range (0, 3).Select (i => Obj (name + i, parent)).ToArray ();
}

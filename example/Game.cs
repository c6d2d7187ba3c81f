// Unity's part of the game, done by hand: the three levels that its scenes would hold, built from the game's
// own scripts with plain numbers and blank placeholder art, and typed clicks passed to their buttons.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds only the level last built: each level builder clears buttons and homes first, so Do and
/// Status never see an earlier level's entries.
/// </summary>
public static class Game
{
	/// <summary>
	/// One typed command: the name Do matches, the object whose activeInHierarchy decides whether
	/// it can be clicked, and the handler it calls.
	/// </summary>
	class Button { public string name; public GameObject shown; public Action click; }

	/// <summary>
	/// What Status reads for one castle: its PlayerSkripts, the team tag it counts cats by, and the
	/// four panels whose active state names the open one.
	/// </summary>
	class Home
	{
		public string name, team;
		public PlayerSkripts pls;
		public GameObject main, type, up, build;
	}

	/// <summary>
	/// Filled by Click. Names can repeat, since each human home has three buttons named with Exit,
	/// and Do then takes the first one shown.
	/// </summary>
	static readonly List<Button> buttons = new List<Button>();
	static readonly List<Home> homes = new List<Home>();
	/// <summary>
	/// Menu gives this same object to MenuSkript as panelLoad, so Status can tell whether the menu
	/// has shown it.
	/// </summary>
	static GameObject loadPanel;
	static MusicSkript music;

	/// <summary>
	/// Layers 8 and 9 are the ones Castle puts each team's catapult and castle on (7 + n), and 10
	/// is the distance marker's. Load builds the level at once. The one frame run after it (0.02 /
	/// 0.02 rounds to 1) gives every script its Start before the first command.
	/// </summary>
	public static void Start(int level = 0)
	{
		Player.layers["Team1"] = 8;
		Player.layers["Team2"] = 9;
		Player.layers["Distans"] = 10;
		Player.levels[0] = Menu;
		Player.levels[1] = () => Battle(false);
		Player.levels[2] = () => Battle(true);
		Player.quit = false;
		Time.timeScale = 1;
		Player.Load(level);
		Player.Run(Player.step);
	}

	// A button's name, or "wait SECONDS"; what it did not do is said.
	public static string Do(string command)
	{
		command = command.Trim();
		string[] words = command.Split(' ');
		if (words[0] == "wait")
		{
			// Runs Math.Round(seconds / 0.02) frames, and the number is read with a dot in any
			// culture: "wait 1" runs 50 frames, while "wait 0.01" runs none.
			Player.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
			return null;
		}
		// The whole trimmed command must equal a name, so battle buttons need their home prefix,
		// as in "Home1 Cat2", with words one space apart.
		List<Button> named = buttons.Where(b => b.name == command).ToList();
		if (named.Count == 0) return "no button '" + command.Trim() + "' in level " + Player.level;
		// Hidden panels make their child buttons inactive, so "Home1 Exit" reaches the Exit of
		// whichever of the type, upgrade or build panels is open.
		Button button = named.FirstOrDefault(b => b.shown.activeInHierarchy);
		if (button == null) return "'" + command + "' is not shown";
		button.click();
		return null;
	}

	public static IEnumerable<string> Status()
	{
		if (Player.level == 0)
		{
			GameObject shown = Player.objects.FirstOrDefault(o => o.tag.StartsWith("language/") && o.activeInHierarchy);
			AudioSource source = music.GetComponent<AudioSource>();
			// Only objects still in Player.objects are counted, so the cloud templates are left
			// out and only spawned clouds count.
			yield return "menu: language " + (shown == null ? "none" : shown.GetComponent<Text>().text)
				+ " | music " + (source.isPlaying ? source.clip.name : "none")
				+ " | clouds " + Player.objects.Count(o => o.GetComponent<OblakoSkript>() != null)
				+ " | loading panel " + (loadPanel.activeSelf ? "shown" : "hidden");
			yield break;
		}
		foreach (Home h in homes)
		{
			PlayerSkripts p = h.pls;
			string panel = h.main.activeSelf ? "main" : h.type.activeSelf ? "type" : h.up.activeSelf ? "upgrade" : h.build.activeSelf ? "build" : "none";
			// cats counts level objects tagged with the home's team whose UnitController has hp
			// above 0; charge is the gun slider's value cut to an int, 0 to 100 as Castle sets it.
			yield return h.name + ": " + p.moneyGobgText.text + " | " + p.opitTextUI.text
				+ " | " + p.powerGunText.text + " " + p.SliderGunForce.value.ToString("0.0", CultureInfo.InvariantCulture) + " charge " + (int)p.gunSlider.value
				+ " | castle " + p.numberUnits + " cats " + Player.objects.Count(o => o.tag == h.team && o.GetComponent<UnitController>() != null && o.GetComponent<UnitController>().unitHp > 0)
				+ " | gates " + p.Vorota.GetComponent<VorotaSkript>().vorotaHp + (p.vorotaOpen ? " open" : " shut")
				+ " | catapult " + p.katapultSkript.katapultHp + " | mine " + p.mine.GetComponent<MineSkript>().mineHp
				+ " | archer " + p.Archer.GetComponent<ArcherSkript>().archerHp + " | king " + (p.CatKingActiv ? "yes" : "no")
				+ " | up " + string.Join("/", p.upCat.Select(u => u.ToString("0.0", CultureInfo.InvariantCulture)))
				+ " | panel " + panel + (p.GunPanel.activeSelf ? "+fire" : "");
		}
	}

	/// <summary>
	/// The position is set after parenting, so it is an offset from the parent: ArrowStart at -s *
	/// 0.5 under Home1's archer at x -16 lands at x -15.5.
	/// </summary>
	static GameObject Obj(string name, float x = 0, float y = 0, string tag = "Untagged", int layer = 0, GameObject parent = null)
	{
		GameObject o = new GameObject(name) { tag = tag, layer = layer };
		if (parent != null) o.transform.parent = parent.transform;
		// A child of a template, whose parent is already outside Player.objects, is taken out too,
		// so it is copied with the template and never runs on its own.
		if (parent != null && !Player.objects.Contains(parent)) Player.Prefab(o);
		o.transform.localPosition = new Vector3(x, y);
		return o;
	}

	static void Box(GameObject o, float width, float height, bool trigger = false)
	{
		BoxCollider2D box = o.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
	}

	static GameObject Hidden(GameObject o)
	{
		o.SetActive(false);
		return o;
	}

	/// <summary>
	/// Takes the object and its present children out of the level, so it serves only as something
	/// to copy; children added later are dropped by Obj.
	/// </summary>
	static GameObject Template(GameObject o)
	{
		Player.Prefab(o);
		return o;
	}

	/// <summary>
	/// Each button is an empty object on layer 5 under its panel, so the panel's active state
	/// decides whether Do can click it.
	/// </summary>
	static void Click(string name, GameObject panel, Action click)
	{
		buttons.Add(new Button { name = name, shown = Obj(name, 0, 0, "Untagged", 5, panel), click = click });
	}

	static Text Label(string name, string text = "")
	{
		Text t = Obj(name).AddComponent<Text>();
		t.text = text;
		return t;
	}

	static void Menu()
	{
		buttons.Clear();
		homes.Clear();
		MenuSkript menu = Obj("Menu").AddComponent<MenuSkript>();
		menu.panelLoad = loadPanel = Hidden(Obj("LoadPanel"));
		Label("Russian", "Играть").tag = "language/russian";
		Label("English", "Play").tag = "language/english";
		Label("Chinese", "玩").tag = "language/chinese";
		Obj("Lang").AddComponent<Lang>();
		music = Obj("Music").AddComponent<MusicSkript>();
		// Two clips of 20 and 15 seconds; the stub's AudioSource counts a clip as playing until
		// its length has passed, unless it loops.
		music.music = new[] { new AudioClip("Track1", 20), new AudioClip("Track2", 15) };

		OblakaSkript sky = Obj("Clouds").AddComponent<OblakaSkript>();
		sky.startPoint = Obj("CloudStart", -14, 6).transform;
		sky.Oblako = new[] { Cloud("Cloud1", 3), Cloud("Cloud2", 2) };
		sky.scatterMin = -1;
		sky.scatterMax = 1;
		sky.timeInstObl = 4;
		sky.OblSpeedMin = 1;
		sky.OblSpeedMax = 2;
		sky.koefSpeed = 1;
		// A trigger box 10 high at x 14, opposite the spawn point at x -14; clouds carry a body,
		// so an overlapping cloud gets trigger messages.
		Box(Obj("SkyEdge", 14, 6, "sky"), 1, 10, true);

		GameObject canvas = Obj("Buttons");
		Click("TwoPlayers", canvas, menu.TwoPlayers);
		Click("Battle", canvas, menu.Battle);
		Click("Exit", canvas, menu.Exit);
	}

	/// <summary>
	/// Gravity 0 and no drag, so a cloud keeps whatever velocity it is given instead of falling.
	/// </summary>
	static GameObject Cloud(string name, float width)
	{
		GameObject cloud = Template(Obj(name));
		cloud.AddComponent<OblakoSkript>();
		Box(cloud, width, 1);
		cloud.AddComponent<Rigidbody2D>().gravityScale = 0;
		return cloud;
	}

	static void Battle(bool computer)
	{
		buttons.Clear();
		homes.Clear();
		Box(Obj("Ground", 0, -1.1f, "Graund"), 60, 1);
		LangBattle lang = Obj("LangBattle").AddComponent<LangBattle>();
		lang.rusGold = "Золото: ";
		lang.rusExp = "Опыт: ";
		lang.rusPowerGun = "Сила";
		lang.chineGold = "金币: ";
		lang.chineExp = "经验: ";
		lang.chinePowerGun = "力量";
		lang.engGold = "Gold: ";
		lang.engExp = "Exp: ";
		lang.engPowerGun = "Power";
		Castle(1, false);
		Castle(2, computer);

		GameObject finish = Obj("FinishPanel");
		Click("Finish", finish, finish.AddComponent<FinishPanel>().Finish);
		Obj("DistansPoint", -8, 3).AddComponent<DistanspointScript>();
		Box(Obj("DistansMarker", -2, 3, "Untagged", 10), 1, 1);
	}

	// Home1 stands on the left (side -1), Home2 on the right (side 1), facing left.
	static void Castle(int n, bool computer)
	{
		// s mirrors every x offset: Home1 at -15, catapult -12.9, gates -10.5; Home2 at 15, 12.9,
		// 10.5, so both sides build toward the middle.
		float s = n == 1 ? -1 : 1;
		string team = "Team" + n, name = "Home" + n;
		int layer = 7 + n;

		GameObject home = Obj(name, s * 15, 0, name);
		if (n == 2) home.transform.right = new Vector3(-1, 0);
		PlayerSkripts pls = home.AddComponent<PlayerSkripts>();
		pls.tagUnits = team;
		pls.money = 60;
		pls.timeMoney = 0.5f;
		pls.Cat1Money = 20;
		pls.Cat2Money = 30;
		pls.Cat3Money = 40;
		pls.catOpit = new[] { 10, 15, 20 };
		pls.coastUpCat = new[] { 10, 15, 20, 25, 30 };
		pls.catapultOpit = 20;
		pls.catapultDestoyMoney = 30;
		pls.CatKingMoney = 60;
		pls.katapultMoney = 60;
		pls.vorotaMoney = 40;
		pls.mineMoney = 50;
		pls.moneyArcher = 50;
		pls.gunSpeed = 10;
		pls.stepForceGun = 0.05f;
		pls.minForce = 4;
		pls.maxForce = 11;
		pls.vorotaClip = new AudioClip("Gates", 1);
		pls.clipKatapult = new AudioClip("Catapult", 1);
		pls.clipMoney = new AudioClip("Money", 0.5f);
		pls.clipLvlUp = new AudioClip("LevelUp", 1);
		pls.moneyGobgText = Label(name + "Gold");
		pls.opitTextUI = Label(name + "Exp");
		pls.powerGunText = Label(name + "Power");
		pls.gunSlider = Obj(name + "Charge").AddComponent<Slider>();
		pls.gunSlider.maxValue = 100;
		pls.SliderGunForce = Obj(name + "Force").AddComponent<Slider>();
		// Hidden at start, and the Whizbang button is its child, so that button cannot be clicked
		// until the panel is shown.
		pls.GunPanel = Hidden(Obj(name + "GunPanel"));

		pls.catapult = Obj("Katapult", s * 12.9f, 0, team, layer);
		pls.katapultSkript = pls.catapult.AddComponent<Katapult>();
		pls.catapult.AddComponent<SpriteRenderer>();
		Box(pls.catapult, 0.8f, 1);
		pls.animKatapult = pls.catapult.AddComponent<Animator>();
		pls.whizbangTransform = Obj("WhizbangStart", s * 12.9f, 2).transform;
		// A gravity body, a 1.2 trigger box and a 0.15 solid circle, so the shell falls and can
		// get both trigger and collision messages.
		GameObject whiz = Template(Obj("Whizbang"));
		whizbangSkript w = whiz.AddComponent<whizbangSkript>();
		w.patikalSistem = Template(Obj("Burst"));
		w.clipWhizbang1 = new AudioClip("Whizbang1", 1);
		w.clipWhizbang2 = new AudioClip("Whizbang2", 1);
		whiz.AddComponent<Rigidbody2D>();
		Box(whiz, 1.2f, 1.2f, true);
		whiz.AddComponent<CircleCollider2D>().radius = 0.15f;
		pls.whiz = whiz;

		pls.Vorota = Obj("Vorota", s * 10.5f, 0.5f, team);
		pls.Vorota.AddComponent<VorotaSkript>().openDoor = Hidden(Obj("OpenDoor", s * 10.5f, 0.5f));
		pls.Vorota.AddComponent<SpriteRenderer>();
		Box(pls.Vorota, 1, 2);

		pls.mine = Obj("Mine", s * 14, 0, team);
		MineSkript mine = pls.mine.AddComponent<MineSkript>();
		mine.mineHp = mine.mineMaxHp = 200;
		mine.timeMoney = 1;
		pls.mine.AddComponent<SpriteRenderer>();
		Box(pls.mine, 1, 1);

		pls.Archer = Obj("Archer", s * 16, 2.5f, team);
		ArcherSkript archer = pls.Archer.AddComponent<ArcherSkript>();
		// Frame neither starts nor updates a disabled script, yet the 16 by 6 trigger box still
		// passes contacts to it, since Touch sends to every MonoBehaviour on the object.
		archer.enabled = false;
		pls.Archer.AddComponent<SpriteRenderer>().enabled = false;
		pls.Archer.AddComponent<Animator>();
		Box(pls.Archer, 16, 6, true);
		// No collider or body: ArrowSkript moves the arrow to its Dest by itself.
		archer.arrow = Template(Obj("Arrow"));
		archer.arrow.AddComponent<ArrowSkript>();
		archer.arrowPosition = Obj("ArrowStart", -s * 0.5f, 0, "Untagged", 0, pls.Archer).transform;
		archer.arrowDamage = 25;
		archer.timeInst = 2;
		archer.speed = 8;
		archer.animZadergTime = 0.3f;
		archer.clip = new[] { new AudioClip("Arrow1", 0.5f), new AudioClip("Arrow2", 0.5f) };

		pls.cat1 = Cat("Cat1", 100, 10);
		pls.cat2 = Cat("Cat2", 80, 12);
		SpearSkript spear = pls.cat2.AddComponent<SpearSkript>();
		spear.spear = Template(Obj("Spear"));
		spear.spear.AddComponent<Spear2Skript>();
		spear.spear.AddComponent<Rigidbody2D>();
		Box(spear.spear, 0.4f, 0.2f, true);
		spear.spearPosition = Obj("SpearStart", 0.6f, 0.3f, "Untagged", 0, pls.cat2).transform;
		spear.spearDamage = 40;
		spear.Force = 7.5f;
		spear.distansThrow = 5;
		spear.timeStop = 1;
		spear.zadergka = 0.3f;
		pls.cat3 = Cat("Cat3", 150, 15);
		pls.kingCat = Template(Obj("KingCat", 0, 0, "Untagged", 8));
		KingSkript king = pls.kingCat.AddComponent<KingSkript>();
		king.kingHp = 300;
		king.tipeCat = "Cat3";
		king.distansDestroy = 1.5f;
		king.timeAttack = 1;
		king.unitDamage = 30;
		pls.kingCat.AddComponent<SpriteRenderer>();
		Box(pls.kingCat, 1, 1.5f);

		GameObject castle = Obj("Castle" + n, s * 16.5f, 0, team, layer);
		castle.AddComponent<OcheredSkript>();
		castle.AddComponent<ProverkaNaVihodSkript>().home = name;
		Box(castle, 3.8f, 1.2f, true);

		// Four start points one unit apart from x ±18.2 to ±15.2 behind the gates, and the king's
		// beyond them at ±9.5.
		Transform[] points = { Obj("Start1", s * 18.2f).transform, Obj("Start2", s * 17.2f).transform, Obj("Start3", s * 16.2f).transform, Obj("Start4", s * 15.2f).transform };
		Transform kingPoint = Obj("KingStart", s * 9.5f).transform;
		Home h = new Home { name = name, team = team, pls = pls, main = Obj(name + "Buttons"), type = Hidden(Obj(name + "TypeCat")), up = Hidden(Obj(name + "UpCat")), build = Hidden(Obj(name + "Build")) };
		homes.Add(h);
		// Home2 is already in homes, so Status still reports the computer's castle; it gets no
		// buttons, so Do finds none named Home2.
		if (computer)
		{
			pls.act = "attack";
			AIMain ai = home.AddComponent<AIMain>();
			ai.tac = AIMain.Tactics.Tactics1;
			ai.pointStart1 = points[0];
			ai.pointStart2 = points[1];
			ai.pointStart3 = points[2];
			ai.pointStart4 = points[3];
			ai.pointKingStart = kingPoint;
			ai.rayPoint = Obj("GatesRay", s * 11.6f).transform;
			ai.distansToOpenVorota = 0.8f;
			ai.tacticOnePoint = Obj("TacticPoint", s * 9).transform;
			ai.tacticDist = new[] { 6f, 12f };
			AICatapult gun = home.AddComponent<AICatapult>();
			gun.RayPoint = Obj("GunRay", s * 11).transform;
			gun.DistansToObg = new[] { 8f, 3f };
			gun.currentForceMax = new[] { 7f, 5f };
			gun.currentForceMin = new[] { 5.5f, 4.2f };
			gun.timeDelay = 1;
			return;
		}

		Panel1Skript panel = Obj("Panel" + n).AddComponent<Panel1Skript>();
		panel.home = name;
		panel.tag1 = team;
		panel.pointStart1 = points[0];
		panel.pointStart2 = points[1];
		panel.pointStart3 = points[2];
		panel.pointStart4 = points[3];
		panel.pointKingStart = kingPoint;
		panel.panelButton = h.main;
		panel.panelTypeCat = h.type;
		panel.panelUpCat = h.up;
		panel.panelBuild = h.build;
		typeCatSkript typeCat = h.type.AddComponent<typeCatSkript>();
		typeCat.panelButtons = h.main;
		typeCat.panelTypeCat = h.type;

		string b = name + " ";
		Click(b + "AttackButton", h.main, panel.AttackButton);
		Click(b + "VorotaButton", h.main, panel.VorotaButton);
		Click(b + "Build", h.main, panel.Build);
		Click(b + "UpCat", h.main, panel.UpCat);
		Click(b + "TypeCat", h.main, panel.TypeCat);
		Click(b + "Cat1", h.type, panel.Cat1);
		Click(b + "Cat2", h.type, panel.Cat2);
		Click(b + "Cat3", h.type, panel.Cat3);
		Click(b + "ArcherKat", h.type, panel.ArcherKat);
		Click(b + "KingKat", h.type, panel.KingKat);
		Click(b + "Exit", h.type, typeCat.Exit);
		Click(b + "UpCat1", h.up, panel.UpCat1);
		Click(b + "UpCat2", h.up, panel.UpCat2);
		Click(b + "UpCat3", h.up, panel.UpCat3);
		Click(b + "UpCat4", h.up, panel.UpCat4);
		Click(b + "UpCat5", h.up, panel.UpCat5);
		Click(b + "Exit", h.up, panel.Exit);
		Click(b + "InstKatapult", h.build, panel.InstKatapult);
		Click(b + "InstGates", h.build, panel.InstGates);
		Click(b + "InstMine", h.build, panel.InstMine);
		Click(b + "Exit", h.build, panel.Exit);
		Click(b + "Whizbang", pls.GunPanel, panel.Whizbang);
	}

	/// <summary>
	/// A cat template on layer 8 whichever team uses it. Its body has no gravity and drag 10, so
	/// each frame keeps 1 - 10 * 0.02 = 0.8 of its velocity.
	/// </summary>
	static GameObject Cat(string name, int hp, int damage)
	{
		GameObject cat = Template(Obj(name, 0, 0, "Untagged", 8));
		UnitController unit = cat.AddComponent<UnitController>();
		unit.ObgRay = Obj("ObgRay", 0.6f, 0, "Untagged", 0, cat);
		unit.unitHp = hp;
		unit.unitDamage = damage;
		unit.unitDamageRandom = 2;
		unit.distansDestroy = 1.2f;
		unit.distansLine = 1.5f;
		unit.timeAttack = 1;
		unit.speed = 1;
		unit.motion = true;
		Box(cat, 1, 1);
		cat.AddComponent<CircleCollider2D>().radius = 0.3f;
		Rigidbody2D body = cat.AddComponent<Rigidbody2D>();
		body.gravityScale = 0;
		body.drag = 10;
		cat.AddComponent<Animator>();
		cat.AddComponent<SpriteRenderer>();
		return cat;
	}
}

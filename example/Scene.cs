/*
 * Builds the game's one scene in code, between Engine.BeginScene and Engine.EndScene. Prefabs come
 * first: placeholder art, named effects, pets per kind and level, and monsters. Then come the
 * world objects, the screen UI and every panel, with each game script's public fields pointed at
 * the objects made for it. The small helpers stack on one another: Obj creates and parents an
 * object, UI adds a RectTransform, Txt, Img and Btn return the typed component, and Panel hangs a
 * closed panel under the shared root. The last pass walks every root object and prefab and gives
 * still-null public strings, arrays and lists an empty value.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Type = System.Type;

// The game's one scene, built in code: what the engine would load from the scene file.
public static class Scene
{
	/// <summary>
	/// Index order sets the pet kind number: skeleton names, the pets array, the gc.prefab fields
	/// and the raider skeletons at index 2 and 7 all rely on it.
	/// </summary>
	public static readonly string[] Kinds = { "pig", "cow", "lion", "elephant", "dog", "giraffe", "cat", "lion2", "elephant2", "elephant3" };
	/// <summary>
	/// Every object made through Prefab is recorded here so the final Serialize pass reaches
	/// prefabs as well as the scene's root objects.
	/// </summary>
	static readonly List<GameObject> prefabs = new List<GameObject>();
	/// <summary>
	/// The open generic AddComponent&lt;T&gt;() with no parameters; Add closes it for each
	/// requested type with MakeGenericMethod.
	/// </summary>
	static readonly MethodInfo addComponent = typeof(GameObject).GetMethod("AddComponent", Type.EmptyTypes);
	static Transform root;

	/// <summary>
	/// Adds the components in the order given to an object that already exists, as Prefab does with
	/// Engine.NewPrefab.
	/// </summary>
	static GameObject Add(GameObject go, Type[] comps)
	{
		foreach (var t in comps)
			addComponent.MakeGenericMethod(t).Invoke(go, null);
		return go;
	}

	static GameObject Obj(string name, Transform parent, params Type[] comps)
	{
		var go = new GameObject(name, comps);
		// A child starts at its parent's origin; a root object keeps the position it was created
		// with.
		if (parent != null)
		{
			go.transform.SetParent(parent);
			go.transform.localPosition = Vector3.zero;
		}
		return go;
	}

	static GameObject UI(string name, Transform parent, params Type[] comps)
	{
		// RectTransform goes first in the component list, ahead of the caller's types.
		return Obj(name, parent, comps.Prepend(typeof(RectTransform)).ToArray());
	}

	static Text Txt(string name, Transform parent, string text = "")
	{
		var t = UI(name, parent, typeof(Text)).GetComponent<Text>();
		t.text = text;
		return t;
	}

	static Image Img(string name, Transform parent)
	{
		return UI(name, parent, typeof(Image)).GetComponent<Image>();
	}

	static Button Btn(string name, Transform parent)
	{
		return UI(name, parent, typeof(Image), typeof(Button)).GetComponent<Button>();
	}

	static GameObject Panel(string name, params Type[] comps)
	{
		// Every panel gets an Image and hangs under root, so root must be set (inside Build)
		// before the first Panel call. It starts closed; loading_panel and loginPanel are reopened
		// by hand.
		var p = UI(name, root, comps.Prepend(typeof(Image)).ToArray());
		p.SetActive(false);
		return p;
	}

	/// <summary>
	/// Sets the local position and returns the same component, so placement can be chained inline.
	/// </summary>
	static T At<T>(T c, float x, float y) where T : Component
	{
		At(c.gameObject, x, y);
		return c;
	}

	static GameObject At(GameObject g, float x, float y)
	{
		g.transform.localPosition = new Vector3(x, y);
		return g;
	}

	static GameObject Prefab(string name, params Type[] comps)
	{
		var p = Add(Engine.NewPrefab(name), comps);
		prefabs.Add(p);
		return p;
	}

	static Sprite Spr(string name)
	{
		// All placeholder sprites share a 2x2 texture, a centred pivot and 100 pixels per unit;
		// only their names tell them apart.
		var s = Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), new Vector2(0.5f, 0.5f), 100);
		s.name = name;
		return s;
	}

	static Sprite[] Sprs(string name, int n)
	{
		// Numbered from 1: Sprs("Medal", 3) gives Medal1, Medal2, Medal3.
		return Enumerable.Range(1, n).Select(i => Spr(name + i)).ToArray();
	}

	static string Cap(string s)
	{
		// Uppercases only the first character: "lion2" becomes "Lion2". An empty string would
		// throw on s[0].
		return char.ToUpper(s[0]) + s.Substring(1);
	}

	static SkeletonAnimation Skeleton(Transform parent, SkeletonDataAsset data = null, string name = "Skeleton")
	{
		// Data may stay null, as it does for the preview skeletons inside panels.
		var s = Obj(name, parent, typeof(SkeletonAnimation), typeof(MeshRenderer)).GetComponent<SkeletonAnimation>();
		s.skeletonDataAsset = data;
		return s;
	}

	public static void Build()
	{
		// Emptied first so a second Build, after Host.Start's Engine.Reset, does not serialize
		// prefabs from the earlier run.
		prefabs.Clear();
		Engine.BeginScene();

		// Art and prefabs
		var skeletons = new SkeletonDataAsset[Pet.numPet * Pet.maxlv];
		// Flattened as kind * Pet.maxlv + (lv - 1), so Kinds needs an entry for each of Pet.numPet
		// kinds. Index Pet.maxlv, for example, is named "Cow_1_SkeletonData".
		for (int i = 0; i < skeletons.Length; i++)
			skeletons[i] = new SkeletonDataAsset { name = Cap(Kinds[i / Pet.maxlv]) + "_" + (i % Pet.maxlv + 1) + "_SkeletonData" };
		var spriteHungry = Spr("Hungry");
		var spriteHeart = Spr("Heart");

		var fx = new Dictionary<string, GameObject>();
		// Effect prefabs carry no components and are handed out later by key; a key missing from
		// this list would throw at the lookup.
		foreach (var n in new[] { "EffEat", "EffDie", "EffDie2", "EffElephant", "EffLevelUp", "EffBonus", "EffEgg", "EffFusion", "EffWin", "EffTap",
			"EffAttack", "EffFight", "EffMonsterDead", "EffElephantDead", "EffMachine", "EffUnlock", "EffNewAnimal", "GemSpark", "ExpSpark" })
			fx[n] = Prefab(n);
		// The only particle prefab; it goes to the loading controller as fisheff.
		var fish = Prefab("Fish", typeof(ParticleSystem), typeof(VelocityOverlifetime));
		fish.GetComponent<VelocityOverlifetime>().isRight = true;

		// One health-bar prefab is shared as objHealth by every pet and monster prefab.
		var health = Prefab("HealthBar", typeof(Health));
		Img("Fill", health.transform);

		var coin = Prefab("Coin", typeof(Coin), typeof(CircleCollider2D));
		Obj("Sprite", coin.transform, typeof(SpriteRenderer));

		// The gem and the exp orb both start with their sprite child inactive and get a named
		// spark effect as expr.
		var gem = Prefab("Gem", typeof(gemmonster));
		Obj("Sprite", gem.transform, typeof(SpriteRenderer)).SetActive(false);
		gem.GetComponent<gemmonster>().expr = fx["GemSpark"];

		// GemPiece is not used on its own; it is GemBonus's childGem, and GemBonus uses GemSpark
		// for both of its effects.
		var gemPiece = Prefab("GemPiece", typeof(Rigidbody2D), typeof(SpriteRenderer));
		var gemBonus = Prefab("GemBonus", typeof(Gemeff), typeof(CircleCollider2D));
		Obj("Sprite", gemBonus.transform, typeof(SpriteRenderer));
		var ge = gemBonus.GetComponent<Gemeff>();
		ge.childGem = gemPiece;
		ge.efftarget = fx["GemSpark"];
		ge.effect = fx["GemSpark"];

		var expOrb = Prefab("Exp", typeof(exp));
		Obj("Star", expOrb.transform, typeof(SpriteRenderer)).SetActive(false);
		expOrb.GetComponent<exp>().expr = fx["ExpSpark"];

		var egg = Prefab("Egg", typeof(Egg), typeof(CircleCollider2D));
		Obj("Sprite", egg.transform, typeof(SpriteRenderer));

		// EffectCoin is itself a Text with an Icon child, handed to the Gamecontroller as effCoin.
		var effCoin = Prefab("EffectCoin", typeof(EffectCoin), typeof(Text));
		Img("Icon", effCoin.transform);

		// The same SheepAnimal prefab goes to the warehouse panel, the mature-pet panel and the
		// Gamecontroller.
		var sheepAnimal = Prefab("SheepAnimal", typeof(AnimalSteal));
		Skeleton(sheepAnimal.transform);
		Txt("Text", sheepAnimal.transform);

		var medals = Sprs("Medal", 3);
		// The attacker row's fields point at its own children; the Name text, btnAttack and Tick
		// have no field and stay reachable by name.
		var attackerItem = Prefab("AttackerItem", typeof(Image), typeof(attackercontroller));
		var ac = attackerItem.GetComponent<attackercontroller>();
		ac.avarta = Img("Avatar", attackerItem.transform);
		Txt("Name", attackerItem.transform);
		ac.lv = Txt("Level", attackerItem.transform);
		ac.rank = Txt("Rank", attackerItem.transform);
		ac.medal = Img("Medal", attackerItem.transform);
		ac.stolencoin = Txt("Coins", attackerItem.transform);
		Btn("btnAttack", attackerItem.transform);
		UI("Tick", attackerItem.transform, typeof(Image), typeof(Button));
		ac.medelsprite = medals;

		// Friend rows follow the same pattern, given to the friends panel as Obj_friend.
		var friendItem = Prefab("FriendItem", typeof(Image), typeof(FriendItem));
		var fi = friendItem.GetComponent<FriendItem>();
		fi.avarta = Img("Avatar", friendItem.transform);
		fi.name_player = Txt("Name", friendItem.transform);
		fi.status = Img("Status", friendItem.transform);
		fi.fb_id = Txt("FbId", friendItem.transform);
		fi.lv = Txt("Level", friendItem.transform);
		Btn("btnAttack", friendItem.transform);

		// Builds one pet prefab, named for example "Cow_2" for kind 1 at level 2, with its
		// skeleton from the flattened index and the shared sprites, health bar, drop prefabs and
		// effects captured from above.
		GameObject PetPrefab(int kind, int lv)
		{
			var p = Prefab(Cap(Kinds[kind]) + "_" + lv, typeof(Animal), typeof(CircleCollider2D));
			Skeleton(p.transform, skeletons[kind * Pet.maxlv + lv - 1]);
			Obj("Icon", p.transform, typeof(SpriteRenderer));
			var a = p.GetComponent<Animal>();
			a.name = Kinds[kind];
			a.lv = lv;
			a.spriteHungry = spriteHungry;
			a.spriteHeart = spriteHeart;
			a.objHealth = health;
			a.coin = coin;
			a.exp = expOrb;
			a.gem = gem;
			a.effele = fx["EffElephant"];
			a.effdie = fx["EffDie"];
			a.effdie2 = fx["EffDie2"];
			return p;
		}
		var pets = new GameObject[Pet.numPet][];
		// A jagged array: pets[kind][lv - 1].
		for (int k = 0; k < Pet.numPet; k++)
			pets[k] = Enumerable.Range(1, Pet.maxlv).Select(lv => PetPrefab(k, lv)).ToArray();

		// Shared setup for habitat monsters and both raider sets: stats plus the same health bar,
		// effects and drops, with an absorb sprite that starts hidden.
		GameObject Monster(string name, SkeletonDataAsset data, int dame, int hp)
		{
			var p = Prefab(name, typeof(Wolf), typeof(CircleCollider2D));
			Skeleton(p.transform, data);
			var w = p.GetComponent<Wolf>();
			w.absorbEff = Obj("Absorb", p.transform, typeof(SpriteRenderer));
			w.absorbEff.SetActive(false);
			w.dame = dame;
			w.health = hp;
			w.objHealth = health;
			w.efftap = fx["EffTap"];
			w.effattack = fx["EffAttack"];
			w.fight = fx["EffFight"];
			w.monsdead = fx["EffMonsterDead"];
			w.eledead = fx["EffElephantDead"];
			w.exp = expOrb;
			w.gem = gem;
			return p;
		}
		// One monster per habitat, with damage equal to the habitat number and health 20:
		// Monster_3 has dame 3.
		var monsters = Enumerable.Range(1, Pet.maxcote).Select(c => Monster("Monster_" + c, new SkeletonDataAsset { name = "Monster_" + c + "_SkeletonData" }, c, 20)).ToArray();
		// Raiders reuse the lion skeletons (kind 2), and the second set the lion2 skeletons (kind
		// 7); their damage and health come from Pet for that kind and level.
		var raiders = Enumerable.Range(1, Pet.maxlv).Select(lv => Monster("Raider_" + lv, skeletons[2 * Pet.maxlv + lv - 1], Pet.GetDame(lv, "lion"), Pet.Gethealth(lv, "lion"))).ToArray();
		var raiders2 = Enumerable.Range(1, Pet.maxlv).Select(lv => Monster("Raider2_" + lv, skeletons[7 * Pet.maxlv + lv - 1], Pet.GetDame(lv, "lion2"), Pet.Gethealth(lv, "lion2"))).ToArray();

		// World
		var camera = Obj("Main Camera", null, typeof(Camera), typeof(PinchZoom));
		// The MainCamera tag is what lets Camera.main find this object, which Host relies on for
		// drags and the zoom readout.
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -10);
		var cam = camera.GetComponent<Camera>();
		// Orthographic at size 5, placed at z = -10 so the habitats at z = 5 lie in front of it.
		cam.isOrthoGraphic = true;
		cam.orthographicSize = 5;
		Obj("EventSystem", null, typeof(UnityEngine.EventSystems.EventSystem));

		var gc = Obj("Gamecontroller", null, typeof(Gamecontroller)).GetComponent<Gamecontroller>();

		var sm = Obj("SoundManager", null, typeof(SoundManager)).GetComponent<SoundManager>();
		// Each public AudioSource field of SoundManager gets its own child source, and each
		// AudioSource array gets seven named after the field with 0 to 6; fields of other types
		// are left alone.
		foreach (var f in typeof(SoundManager).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (f.FieldType == typeof(AudioSource))
				f.SetValue(sm, Obj("Sound " + f.Name, sm.transform, typeof(AudioSource)).GetComponent<AudioSource>());
			else if (f.FieldType == typeof(AudioSource[]))
				f.SetValue(sm, Enumerable.Range(0, 7).Select(i => Obj(f.Name + i, sm.transform, typeof(AudioSource)).GetComponent<AudioSource>()).ToArray());
		}
		// The music source is a child of SoundManager but belongs to the Gamecontroller.
		gc.bg = Obj("Music", sm.transform, typeof(AudioSource)).GetComponent<AudioSource>();

		Obj("Ads", null, typeof(startAppInit), typeof(VideoAds));
		Obj("Billing", null, typeof(GameBillingManager));
		var rs = Obj("ResourceLoader", null, typeof(downloadRS)).GetComponent<downloadRS>();

		var habitats = new GameobjectCote[Pet.maxcote];
		var machines = new Hybridmachine[Pet.maxcote];
		// Habitats are spaced Pet.rangeCote apart along x and numbered from 1; each has its hybrid
		// machine at the same x, seven units up.
		for (int c = 0; c < Pet.maxcote; c++)
		{
			var h = Obj("Habitat" + (c + 1), null, typeof(SpriteRenderer), typeof(GameobjectCote));
			h.transform.position = new Vector3(c * Pet.rangeCote, 0, 5);
			habitats[c] = h.GetComponent<GameobjectCote>();
			habitats[c].cote = c + 1;
			habitats[c].effect = Obj("Effect", h.transform);
			var m = Obj("Machine" + (c + 1), null, typeof(SkeletonAnimation), typeof(MeshRenderer), typeof(Hybridmachine));
			m.transform.position = new Vector3(c * Pet.rangeCote, 7);
			m.GetComponent<SkeletonAnimation>().skeletonDataAsset = new SkeletonDataAsset { name = "Machine_SkeletonData" };
			machines[c] = m.GetComponent<Hybridmachine>();
			machines[c].animation = m.GetComponent<SkeletonAnimation>();
			machines[c].eff = fx["EffMachine"];
		}
		// Both arrays stay index-aligned with habitats, one entry per habitat.
		rs.Ground = habitats.Select(h => h.GetComponent<SpriteRenderer>()).ToArray();
		rs.Ground_obj = habitats.Select(h => h.gameObject).ToArray();

		// Both canvases are bare objects with no components.
		var canvas = Obj("Canvas", null);
		var canvas3 = Obj("Canvas3", null);
		for (int c = 0; c < Pet.maxcote; c++)
		{
			// One overlay per habitat at the habitat's x, fully transparent black and hidden until
			// its machine shows it.
			machines[c].img = At(Img("Overlay" + (c + 1), canvas.transform), c * Pet.rangeCote, 0);
			machines[c].img.color = new Color(0, 0, 0, 0);
			machines[c].img.gameObject.SetActive(false);
		}
		var selected = Img("Selected", canvas.transform).gameObject;
		selected.SetActive(false);
		// The Timer panel starts hidden; btnCancel has no field, and the selection marker object
		// is shared with it.
		var timer = UI("Timer", canvas.transform, typeof(Timer)).GetComponent<Timer>();
		timer.btnGrow = Btn("btnGrow", timer.transform);
		timer.price = Txt("Price", timer.btnGrow.transform);
		timer.time = Txt("Time", timer.btnGrow.transform);
		timer.btnPetinfo = Btn("btnPetinfo", timer.transform);
		timer.btnCallSpaceship = Btn("btnCallSpaceship", timer.transform);
		Btn("btnCancel", timer.transform);
		timer.selected = selected;
		timer.gameObject.SetActive(false);

		// UI root: the screen-space canvas, kept in front of the camera
		var ui = UI("UI", null, typeof(UIControl), typeof(sparkscontroller), typeof(NewBehaviourScript)).GetComponent<UIControl>();
		// Every Panel call after this line hangs under this root, which is also what Host's show
		// command walks.
		root = ui.transform;
		var sp = ui.GetComponent<sparkscontroller>();
		sp.attackerItem = attackerItem;
		// The UI root gets the camera's transform as target.
		ui.GetComponent<NewBehaviourScript>().target = camera.transform;
		ui.canvas = canvas;

		// Top-bar items are placed in the canvas's local units, for example coins at (-3.5, 4.4)
		// and gems at (1.6, 4.4).
		var top = UI("Top", root, typeof(UpdateActive));
		ui.coin = At(UI("CoinIcon", top.transform, typeof(Image), typeof(Animation), typeof(UnityEngine.Animation)), -3.5f, 4.4f);
		ui.coinAM = ui.coin.GetComponent<Animation>();
		ui.coinText = Txt("CoinText", ui.coin.transform);
		ui.gem = At(UI("GemIcon", top.transform, typeof(Image), typeof(Animation), typeof(UnityEngine.Animation)), 1.6f, 4.4f);
		ui.gemAM = ui.gem.GetComponent<Animation>();
		ui.gemText = Txt("GemText", ui.gem.transform);
		ui.expObj = At(Img("ExpIcon", top.transform), -7.5f, 4.4f).gameObject;
		ui.expText = Txt("ExpText", ui.expObj.transform);
		At(Btn("btnBuyCoins", top.transform), -1.5f, 4.4f);
		At(Btn("btnBuyGems", top.transform), 3.6f, 4.4f);
		sp.User_avarta = At(Img("Avatar", top.transform), 6.5f, 4.4f);
		sp.User_name = At(Txt("UserName", top.transform), 8, 4.4f);
		sp.stt_log = UI("Log", top.transform, typeof(Text), typeof(cleartext)).GetComponent<Text>();
		// The log text starts empty.
		sp.stt_log.text = "";
		// The Visiting label starts hidden; UpdateActive on the top bar gets it as target
		// alongside friendHome below.
		var visiting = Txt("Visiting", top.transform, "Visiting").gameObject;
		visiting.SetActive(false);

		// Made with UI rather than Panel, so the home view starts open and has no Image.
		var home = UI("homepanel", root);
		sp.homepanel = home;
		ui.btnstore = At(Btn("btnstore", home.transform), 7.5f, -3.8f).gameObject;
		ui.btnGoal = At(UI("btnGoal", home.transform, typeof(Image), typeof(Button), typeof(GoalPercent)), 7.5f, 4.4f);
		// GoalPercent lives on btnGoal, but its second bar is created later inside pannelGoal.
		var gp = ui.btnGoal.GetComponent<GoalPercent>();
		gp.imgPercent = Img("Bar", ui.btnGoal.transform);
		gp.txtPercent = Txt("Percent", ui.btnGoal.transform);
		ui.updatecote = At(UI("Habitats", home.transform, typeof(UpdateCote)), 8, 0).GetComponent<UpdateCote>();
		var uc = ui.updatecote;
		// Buttons, counts and marks are index-aligned, one per habitat, and each mark holds an
		// Alert image.
		uc.button = new Button[Pet.maxcote];
		uc.text = new Text[Pet.maxcote];
		uc.img = new Image[Pet.maxcote];
		for (int c = 0; c < Pet.maxcote; c++)
		{
			uc.button[c] = Btn("btnHabitat" + (c + 1), uc.transform);
			uc.text[c] = Txt("Count", uc.button[c].transform);
			uc.img[c] = Img("Mark", uc.button[c].transform);
			Img("Alert", uc.img[c].transform);
		}
		uc.monster = Spr("MonsterMark");
		uc.hungry = Spr("HungryMark");
		// The second habitat's button, so Pet.maxcote has to be at least 2.
		ui.habitatSea = uc.button[1];
		sp.friend_btn = At(Btn("btnFriends", home.transform), -7.5f, -3.8f).gameObject;
		// These buttons have no field; Host finds them by name.
		foreach (var n in new[] { "btnSwapcote", "btnSetting", "btnLeaderboard", "btnWarehouse", "btnEvolution", "btnInvite", "btnPause" })
			Btn(n, home.transform);
		var btnActivity = Btn("btnActivity", home.transform);
		ui.imgWh = Img("Badge", btnActivity.transform).gameObject;
		ui.txtWh = Txt("Count", ui.imgWh.transform);
		// Find depends on btnInvite having been created by the loop above.
		UI("Label", home.transform.Find("btnInvite"), typeof(Text), typeof(detectLANG)).GetComponent<detectLANG>().idInput = 6;

		var friendHome = UI("home_friend_obj", root);
		sp.home_friend_obj = friendHome;
		// The fight view starts hidden with friendHome; its attack button holds the energy and
		// gem-cost readouts.
		var fight = UI("Fight", friendHome.transform, typeof(UpdateFight), typeof(UpdateStoreMonster));
		var uf = fight.GetComponent<UpdateFight>();
		var usm = fight.GetComponent<UpdateStoreMonster>();
		usm.btn = At(Btn("btnAttack", fight.transform), 3.5f, -4);
		usm.attack = Txt("Label", usm.btn.transform);
		Img("EnergyIcon", usm.btn.transform);
		uf.text = Txt("Energy", usm.btn.transform);
		Img("GemIcon", usm.btn.transform);
		Txt("GemCost", usm.btn.transform);
		usm.txtAttack = Txt("Status", fight.transform);
		var btnHome = At(Btn("btnHome", fight.transform), -7.5f, -3.8f);
		var lions = UI("Lions", fight.transform);
		Txt("AttackCost", fight.transform);
		usm.draw = Btn("btnRetreat", fight.transform);
		usm.reatreat = Txt("Label", usm.draw.transform);
		usm.draw.gameObject.SetActive(false);
		// The objects UpdateFight gets in listobject, with the retreat button starting hidden.
		uf.listobject = new[] { usm.btn.gameObject, usm.txtAttack.gameObject, btnHome.gameObject, lions, usm.draw.gameObject };
		// Makes three images named n1 to n3 under Lions, each with a Count and a Level text; the
		// out arrays line up with the returned images.
		Image[] LionRow(string n, out Text[] counts, out Text[] levels)
		{
			var imgs = Enumerable.Range(1, 3).Select(i => Img(n + i, lions.transform)).ToArray();
			counts = imgs.Select(i => Txt("Count", i.transform)).ToArray();
			levels = imgs.Select(i => Txt("Level", i.transform)).ToArray();
			return imgs;
		}
		usm.imageMonster1 = LionRow("Lion", out usm.textMonster1, out usm.levelMonster1);
		usm.imageMonster2 = LionRow("LionB", out usm.textMonster2, out usm.levelMonster2);
		// One sprite per pet level for each lion row.
		usm.listSprite1 = Sprs("Lion_", Pet.maxlv);
		usm.listSprite2 = Sprs("Lion2_", Pet.maxlv);
		friendHome.SetActive(false);
		var ua = top.GetComponent<UpdateActive>();
		ua.obj = friendHome;
		ua.target = visiting;

		var warning = UI("Warning", root);
		gc.warningImage = Img("WarningImage", warning.transform);
		gc.warningImage.gameObject.SetActive(false);
		ui.warningMonster = Txt("WarningText", warning.transform);
		ui.attackMonster = Btn("btnAttackMonster", warning.transform);
		ui.attackMonster.gameObject.SetActive(false);

		// Panels, closed unless the game starts with them
		var loading = Panel("loading_panel", typeof(loadingcontroller), typeof(Pausegame));
		sp.loading_panel = loading;
		var lc = loading.GetComponent<loadingcontroller>();
		Txt("Status", loading.transform);
		Img("Splash", loading.transform);
		lc.progress_img = Img("Progress", Img("ProgressBar", loading.transform).transform);
		lc.progress_img.transform.parent.gameObject.SetActive(false);
		lc.AMcontroller = UI("Clouds", loading.transform, typeof(Animator)).GetComponent<Animator>();
		lc.fisheff = fish;
		loading.SetActive(true);

		gc.loginPanel = Panel("loginPanel");
		Txt("Title", gc.loginPanel.transform);
		gc.loginPanel.SetActive(true);

		// The intro panel's four pictures come from gc.intro, not from its own children.
		gc.pannelIntro = Panel("pannelIntro", typeof(DrawCicle));
		Img("Picture1", gc.pannelIntro.transform);
		Img("Picture2", gc.pannelIntro.transform);
		Txt("Caption", gc.pannelIntro.transform);
		gc.intro = Sprs("Intro", 4);

		gc.pannelRename = Panel("pannelRename");
		UI("Title", gc.pannelRename.transform, typeof(Text), typeof(detectLANG)).GetComponent<detectLANG>().idInput = 9;
		// The rename field is an InputField, so Host's type command can fill it.
		sp.rename_input = UI("NameInput", gc.pannelRename.transform, typeof(Image), typeof(InputField)).GetComponent<InputField>();
		Btn("btnOk", gc.pannelRename.transform);

		var tut = Panel("pannelTutorial");
		gc.pannelTutorial = tut;
		// The fake-friends list, with its one button, starts hidden; the Circle's DrawCicle gets
		// that button as friendItem.
		var fakeFriends = Img("FakeFriends", tut.transform);
		var tracy = Btn("Tracy", fakeFriends.transform);
		Txt("Name", tracy.transform, "Tracy");
		fakeFriends.gameObject.SetActive(false);
		gc.txtTutorial = Txt("Text", Img("Dialog", tut.transform).transform);
		UI("Circle", tut.transform, typeof(Image), typeof(DrawCicle)).GetComponent<DrawCicle>().friendItem = tracy.gameObject;
		// The speaker image and the Next button start hidden inside the tutorial panel.
		gc.imgTutorial = At(Img("Speaker", tut.transform), -5.5f, -4);
		gc.imgTutorial.gameObject.SetActive(false);
		UI("Next", Img("NextBox", tut.transform).transform, typeof(Image), typeof(Button), typeof(DrawCicle)).SetActive(false);
		gc.spriteTutorials = Sprs("Alien", 2);
		gc.spriteTutorials2 = Sprs("MonsterTalk", 2);
		gc.targetavarta = Spr("TracyAvatar");

		var storePanel = Panel("store", typeof(UpdateStore));
		ui.store = storePanel;
		var us = storePanel.GetComponent<UpdateStore>();
		// Three scroll views share the store, and us.obj and us.btn below stay index-aligned as
		// pets, coins, gems.
		ui.store1 = UI("PetsScrollView", storePanel.transform, typeof(UpdateStoreAnimal));
		ui.store2 = UI("CoinsScrollView", storePanel.transform, typeof(store));
		ui.store3 = UI("GemsScrollView", storePanel.transform, typeof(store));
		var usa = ui.store1.GetComponent<UpdateStoreAnimal>();
		us.listBtnAnimal = UI("listBtnAnimal", ui.store1.transform);
		string[] rows = { "BuyPig", "BuyCow", "BuyLion", "BuyElephant", "BuyDog", "BuyGiraffe", "BuyCat", "BuyLion2", "BuyElephant2", "BuyDragon" };
		// Ten pet buttons in a grid five wide: x = -6 + 3 * (i % 5) and y = 1 - 3 * (i / 5), so i
		// = 7 sits at (0, -2).
		usa.button = rows.Select((n, i) => At(Btn(n, us.listBtnAnimal.transform), -6 + 3 * (i % 5), 1 - 3 * (i / 5))).ToArray();
		usa.price = usa.button.Select(b => Txt("Price", b.transform)).ToArray();
		foreach (var b in usa.button)
		{
			Txt("Name", b.transform);
			Txt("Info", b.transform);
		}
		// Makes one list with a button per name, each with an Icon and four texts; the buttons
		// keep the names' order.
		GameObject Rows(Transform parent, string list, string[] names)
		{
			var l = UI(list, parent);
			foreach (var n in names)
			{
				var b = Btn(n, l.transform);
				Img("Icon", b.transform);
				foreach (var t in new[] { "Name", "Desc", "Extra", "Bonus" })
					Txt(t, b.transform);
			}
			return l;
		}
		us.listBtnCoin = Rows(ui.store2.transform, "listBtnCoin", new[] { "ResetPrice", "Coins20k", "Coins100k", "Coins250k", "Coins1m", "Coins2m5", "Coins5m", "Coins10m" });
		us.listBtnGem = Rows(ui.store3.transform, "listBtnGem", new[] { "FreeGems", "RemoveAds", "Gems100", "Gems250", "Gems600", "Gems1500", "Gems3500" });
		var gemStore = ui.store3.GetComponent<store>();
		// The first two children are the first two names, FreeGems and RemoveAds, so reordering
		// that list changes which buttons these are.
		gemStore.videoAds_btn = us.listBtnGem.transform.GetChild(0).GetComponent<Button>();
		gemStore.removeAds_btn = us.listBtnGem.transform.GetChild(1).GetComponent<Button>();
		us.obj = new[] { ui.store1, ui.store2, ui.store3 };
		us.btn = new[] { Btn("tabPets", storePanel.transform), Btn("tabCoins", storePanel.transform), Btn("tabGems", storePanel.transform) };
		us.txtpets = Txt("Text", us.btn[0].transform);
		us.txtcoins = Txt("Text", us.btn[1].transform);
		us.txtgems = Txt("Text", us.btn[2].transform);
		Btn("btnClose", storePanel.transform);

		ui.steal = Panel("steal", typeof(UpdateWarehouse));
		var uw = ui.steal.GetComponent<UpdateWarehouse>();
		Txt("Title", ui.steal.transform);
		// The warehouse content doubles as the Animation source for UpdateWarehouse.
		uw.parentTransform = UI("Content", ui.steal.transform, typeof(Animation)).transform;
		uw.animation = uw.parentTransform.GetComponent<Animation>();
		uw.sheepanimal = sheepAnimal;
		ui.steal1 = UI("steal1", ui.steal.transform);
		ui.steal2 = UI("steal2", ui.steal.transform);
		ui.steal3 = UI("steal3", ui.steal.transform);
		Btn("btnClose", ui.steal.transform);

		ui.swapcote = Panel("swapcote");
		// One swap button per habitat, numbered from 1.
		for (int c = 0; c < Pet.maxcote; c++)
			Btn("btnSwap" + (c + 1), ui.swapcote.transform);

		ui.congratulation = Panel("congratulation", typeof(UpdateNewAnimal), typeof(Pausegame));
		var una = ui.congratulation.GetComponent<UpdateNewAnimal>();
		una.awesome = Txt("Awesome", ui.congratulation.transform);
		una.newhubrid = Txt("NewHybrid", ui.congratulation.transform);
		una.share = Txt("Text", Btn("btnShare", ui.congratulation.transform).transform);
		una.animation = Skeleton(ui.congratulation.transform, null, "Pet");
		una.particle = fx["EffNewAnimal"];
		Btn("btnClose", ui.congratulation.transform);
		// The same panel is held in both fields, so closing one closes the other.
		ui.panelevolution = ui.congratulation;

		ui.sheepEvolutionn = Panel("sheepEvolutionn", typeof(UpdateAnimalMature));
		Txt("Title", ui.sheepEvolutionn.transform);
		Btn("btnClose", ui.sheepEvolutionn.transform);
		UI("Content", ui.sheepEvolutionn.transform);
		ui.sheepEvolutionn.GetComponent<UpdateAnimalMature>().sheepanimal = sheepAnimal;

		ui.setting = Panel("setting");
		// Settings and the pause panel each hold their own MusicOff and SoundOff images.
		ui.disablebg = Img("MusicOff", Btn("btnMusic", ui.setting.transform).transform).gameObject;
		ui.disablesound = Img("SoundOff", Btn("btnSound", ui.setting.transform).transform).gameObject;
		foreach (var n in new[] { "btnReset", "btnHowto", "btnLikeGame", "btnRate", "btnFacebook", "btnTwitter", "btnGooglePlus", "btnMoreGames", "btnClose" })
			Btn(n, ui.setting.transform);
		var report = UI("report", ui.setting.transform, typeof(Image), typeof(Button), typeof(reporttxt));
		report.GetComponent<reporttxt>().report = Txt("Text", report.transform);
		sp.setting_avarta = Img("Avatar", ui.setting.transform);

		var howto = Panel("howto", typeof(Howto)).GetComponent<Howto>();
		howto.howto = Txt("Title", howto.transform);
		howto.vn = Img("vn", howto.transform).gameObject;
		howto.us = Img("us", howto.transform).gameObject;
		Btn("btnClose", howto.transform);

		// The pet-info panel is also the Timer's panelInfo, one object in two fields.
		ui.petInfo = Panel("petInfo", typeof(Animalinfo));
		foreach (var n in new[] { "Name", "Level", "Habitat", "Coins", "Time" })
			Txt(n, ui.petInfo.transform);
		Skeleton(ui.petInfo.transform, null, "Pet");
		Btn("btnClose", ui.petInfo.transform);
		timer.panelInfo = ui.petInfo;

		// Wraps a panel's list in Scroll/Content and returns the inner Content, where rows are
		// added.
		Transform Content(GameObject panel)
		{
			return UI("Content", UI("Scroll", panel.transform).transform).transform;
		}
		// A text whose detectLANG gets the given id.
		void Label(Transform parent, string name, int id)
		{
			UI(name, parent, typeof(Text), typeof(detectLANG)).GetComponent<detectLANG>().idInput = id;
		}

		ui.leaderBoard = Panel("leaderBoard");
		Label(Btn("tabGlobal", ui.leaderBoard.transform).transform, "Text", 1);
		Label(Btn("tabFriends", ui.leaderBoard.transform).transform, "Text", 2);
		Label(Btn("tabNearby", ui.leaderBoard.transform).transform, "Text", 3);
		Label(Btn("tabEvent", ui.leaderBoard.transform).transform, "Text", 10);
		Label(ui.leaderBoard.transform, "NoEntry", 0);
		// NoEntry exists only after the Label call above, so the Find has to follow it.
		ui.leaderBoard.transform.Find("NoEntry").gameObject.AddComponent<noEntry>();
		sp.leaderboard_list = Content(ui.leaderBoard);
		Btn("btnClose", ui.leaderBoard.transform);

		ui.dailyBonus = Panel("dailyBonus", typeof(Dailybonus));
		gc.dailybonus = ui.dailyBonus.GetComponent<Dailybonus>();
		Txt("Title", ui.dailyBonus.transform);
		Txt("Coins", ui.dailyBonus.transform);
		Btn("btnClose", ui.dailyBonus.transform);

		ui.activity = Panel("activity", typeof(activityTitle));
		ui.activity.GetComponent<activityTitle>().title = Txt("Title", ui.activity.transform);
		Label(ui.activity.transform, "Enemy", 4);
		Label(ui.activity.transform, "You", 5);
		Label(ui.activity.transform, "NoEntry", 11);
		sp.activity_list = Content(ui.activity);
		Btn("btnClose", ui.activity.transform);
		// The activity panel is also ui.panelAttacker.
		ui.panelAttacker = ui.activity;

		ui.pannelPause = Panel("pannelPause", typeof(showBannerAds));
		// Pause panel and pauseGame are one object.
		ui.pauseGame = ui.pannelPause;
		Btn("btnResume", ui.pannelPause.transform);
		ui.disablebg2 = Img("MusicOff", Btn("btnMusic", ui.pannelPause.transform).transform).gameObject;
		ui.disablesound2 = Img("SoundOff", Btn("btnSound", ui.pannelPause.transform).transform).gameObject;
		Btn("btnQuit", ui.pannelPause.transform);

		ui.moreCoin = Panel("moreCoin");
		Btn("btnShop", ui.moreCoin.transform);
		Btn("btnClose", ui.moreCoin.transform);
		ui.moreGem = Panel("moreGem");
		Btn("btnShop", ui.moreGem.transform);
		Btn("btnClose", ui.moreGem.transform);

		ui.pannelGoal = Panel("pannelGoal", typeof(Goal));
		var goal = ui.pannelGoal.GetComponent<Goal>();
		goal.txtGoal = Txt("Title", ui.pannelGoal.transform);
		goal.imgHabitat = Img("Habitat", ui.pannelGoal.transform);
		goal.txtHabitat = Txt("Name", goal.imgHabitat.transform);
		goal.spriteHabitat = Sprs("Habitat", Pet.maxcote);
		goal.imgPercent = Img("Bar", ui.pannelGoal.transform);
		goal.txtPercent = Txt("Percent", goal.imgPercent.transform);
		// These belong to GoalPercent on btnGoal even though they sit in this panel.
		gp.imgPercent2 = Img("PartialBar", ui.pannelGoal.transform);
		gp.txtPercent2 = Txt("Percent", gp.imgPercent2.transform);
		goal.txtUnlock = Txt("Unlock", ui.pannelGoal.transform);
		goal.txtReward = Txt("Reward", ui.pannelGoal.transform);
		goal.txtCoin = Txt("Coins", goal.txtReward.transform);
		goal.txtGem = Txt("Gems", goal.txtReward.transform);
		// Builds goal slot k with a skip group, a done mark, a text and a preview skeleton;
		// goal.item1 to item3 get slots 1 to 3.
		GameObject GoalItem(int k)
		{
			var item = Img("Goal" + k, ui.pannelGoal.transform).gameObject;
			var skip = UI("SkipGroup", item.transform);
			Img("Bg", skip.transform);
			var b = Btn("btnSkip" + k, skip.transform);
			Txt("Label", b.transform);
			Img("GemIcon", b.transform);
			Txt("Price", b.transform);
			Img("Done", item.transform);
			Txt("Text", item.transform);
			Skeleton(item.transform, null, "Pet");
			return item;
		}
		goal.item1 = GoalItem(1);
		goal.item2 = GoalItem(2);
		goal.item3 = GoalItem(3);
		Btn("btnClose", ui.pannelGoal.transform);

		ui.unlockHabitat = Panel("unlockHabitat", typeof(UnlockHabitat)).GetComponent<UnlockHabitat>();
		var uh = ui.unlockHabitat;
		uh.txtTitle = Txt("Title", uh.transform);
		uh.txtContent = Txt("Content", uh.transform);
		uh.txtReward = Txt("Reward", uh.transform);
		var rewards = UI("Rewards", uh.transform);
		uh.txtCoin = Txt("Value", Img("CoinIcon", rewards.transform).transform);
		uh.txtGem = Txt("Value", Img("GemIcon", rewards.transform).transform);
		uh.txtClamReward = Txt("Text", Btn("btnClaim", uh.transform).transform);
		uh.txtWanna = Txt("Wanna", uh.transform);
		uh.videoAds = Btn("btnVideo", uh.transform);
		uh.txtSeeVideo = Txt("Text", uh.videoAds.transform);
		uh.particle = fx["EffUnlock"];

		ui.fightwin = Panel("fightwin", typeof(YouWon));
		var won = ui.fightwin.GetComponent<YouWon>();
		won.txtWon = Txt("Title", ui.fightwin.transform);
		// The win panel shows three pet skeletons, Pet1 to Pet3.
		for (int i = 1; i <= 3; i++)
			Skeleton(ui.fightwin.transform, null, "Pet" + i);
		won.txtMonsterLost = Txt("LostLabel", ui.fightwin.transform);
		// Both fight-result panels get the same six Lost rows of count plus skeleton.
		void LostRows(GameObject panel)
		{
			var lost = UI("Lost", panel.transform);
			for (int i = 1; i <= 6; i++)
			{
				var row = UI("Row" + i, lost.transform);
				Txt("Count", row.transform);
				Skeleton(row.transform);
			}
		}
		LostRows(ui.fightwin);
		UI("Center", ui.fightwin.transform);
		won.txtReward = Txt("Reward", ui.fightwin.transform);
		won.txtCoinReward = Txt("Coins", won.txtReward.transform);
		won.txtGemReward = Txt("Gems", won.txtReward.transform);
		won.txtReturn = Txt("Text", Btn("btnReturn", ui.fightwin.transform).transform);
		var stars = UI("Stars", ui.fightwin.transform);
		// Three stars, each with its own AnimationPock.
		for (int i = 1; i <= 3; i++)
			UI("Star" + i, stars.transform, typeof(Image), typeof(AnimationPock));
		gc.effwin = fx["EffWin"];

		ui.fightlose = Panel("fightlose", typeof(YouLost));
		var lose = ui.fightlose.GetComponent<YouLost>();
		lose.txtLost = Txt("Title", ui.fightlose.transform);
		lose.txtMonsterLost = Txt("LostLabel", ui.fightlose.transform);
		UI("Pets", ui.fightlose.transform);
		LostRows(ui.fightlose);
		lose.txtReturn = Txt("Text", Btn("btnReturn", ui.fightlose.transform).transform);

		ui.pannelQuit = Panel("pannelQuit");
		Btn("btnYes", ui.pannelQuit.transform);
		Btn("btnNo", ui.pannelQuit.transform);

		ui.fullpet = Panel("fullpet");
		Img("Bg", ui.fullpet.transform);
		Btn("btnClose", ui.fullpet.transform);
		Txt("Text", ui.fullpet.transform);

		ui.panelResetGame = Panel("panelResetGame", typeof(blockMessageLang));
		var bm = ui.panelResetGame.GetComponent<blockMessageLang>();
		bm.reset = Txt("Message", ui.panelResetGame.transform);
		bm.ok = Txt("Text", Btn("btnOk", ui.panelResetGame.transform).transform);
		Btn("btnCancel", ui.panelResetGame.transform);

		ui.pannelLikeGame = Panel("pannelLikeGame", typeof(likeGame));
		var lg = ui.pannelLikeGame.GetComponent<likeGame>();
		Img("Bg", lg.transform);
		lg.txtLikeGame = Txt("Question", lg.transform);
		lg.txtYes = Txt("Text", Btn("btnYes", lg.transform).transform);
		lg.txtNo = Txt("Text", Btn("btnNo", lg.transform).transform);
		var ifYes = UI("IfYes", lg.transform);
		lg.txtIfYes = Txt("Text", ifYes.transform);
		lg.txtOk1 = Txt("Text", Btn("btnOk", ifYes.transform).transform);
		var ifNo = UI("IfNo", lg.transform);
		lg.txtIfNo = Txt("Text", ifNo.transform);
		lg.txtOk2 = Txt("Text", Btn("btnOk2", ifNo.transform).transform);

		ui.report_panel = Panel("report_panel", typeof(reportController));
		var rc = ui.report_panel.GetComponent<reportController>();
		var reportTitle = UI("Title", rc.transform, typeof(Text), typeof(reporttxt));
		reportTitle.GetComponent<reporttxt>().report = reportTitle.GetComponent<Text>();
		rc.reportString = UI("Input", rc.transform, typeof(Image), typeof(InputField)).GetComponent<InputField>();
		rc.post_btn = Btn("btnPost", rc.transform);
		// The post button starts non-interactable, so Host's press command refuses it until the
		// game enables it.
		rc.post_btn.interactable = false;
		Btn("btnClose", rc.transform);

		var friends = Panel("friends", typeof(friendlistcontroller)).GetComponent<friendlistcontroller>();
		// The friends list's scroll content is where friend rows go.
		friends.childscroll = Content(friends.gameObject).gameObject;
		friends.Obj_friend = friendItem;
		var noFriend = UI("NoFriend", friends.transform, typeof(Text), typeof(langItemControl)).GetComponent<langItemControl>();
		noFriend.titleInput = noFriend.GetComponent<Text>();
		Label(friends.transform, "NoFriendYet", 12);

		sp.invite_obj = Panel("invite_obj", typeof(Invite));
		var inv = sp.invite_obj.GetComponent<Invite>();
		inv.title = Txt("Title", inv.transform);
		inv.seletectnone = Txt("Text", Btn("btnSelectNone", inv.transform).transform);
		var btnInvite = UI("btnInvite", inv.transform, typeof(Image), typeof(Button), typeof(langItemControl));
		inv.invite = Txt("Text", btnInvite.transform);
		var lic = btnInvite.GetComponent<langItemControl>();
		// Only this langItemControl gets type 1; NoFriend keeps the default.
		lic.type = 1;
		lic.titleInput = inv.invite;
		Label(inv.transform, "InviteFriends", 7);
		Label(inv.transform, "FreeGemCoin", 8);
		sp.invite_list = Content(sp.invite_obj);

		var updateGame = Panel("UpdateGame", typeof(UpdateGame)).GetComponent<UpdateGame>();
		sp.updateGame = updateGame.gameObject;
		updateGame.resetGame = Txt("Text", updateGame.transform);
		updateGame.ok = Txt("Text", Btn("btnOk", updateGame.transform).transform);

		// The skip-event panel has nothing in it but its Image.
		gc.pannelSkipEvent = Panel("pannelSkipEvent");

		var more = Panel("moreGames", typeof(moregame));
		foreach (var n in new[] { "btnNinjump", "btnFatHero", "btnDeadSlash", "btnTomCat" })
			Btn(n, more.transform);

		// Gamecontroller's inspector
		gc.ui = ui;
		gc.canvas = canvas;
		gc.canvas3 = canvas3;
		gc.timer = timer.gameObject;
		// A one-element array whose entry stays null.
		gc.button = new GameObject[1];
		gc.listObjectcote = habitats;
		gc.hybridmachine = machines;
		gc.listSkeletonData = skeletons;
		// Pet prefab fields follow Kinds order, so pets[9] ("elephant3") becomes prefabElephant3.
		gc.prefabPig = pets[0];
		gc.prefabCow = pets[1];
		gc.prefabLion = pets[2];
		gc.prefabElephant = pets[3];
		gc.prefabDog = pets[4];
		gc.prefabGiraffe = pets[5];
		gc.prefabCat = pets[6];
		gc.prefabLion2 = pets[7];
		gc.prefabElephant2 = pets[8];
		gc.prefabElephant3 = pets[9];
		gc.prefabMonster = monsters;
		gc.prefabMonsterSteal = raiders;
		gc.prefabMonsterSteal2 = raiders2;
		gc.prefabEgg = new[] { egg };
		gc.coinBonus = coin;
		gc.gemBonus = gemBonus;
		gc.effCoin = effCoin;
		gc.sheepAnimal = sheepAnimal;
		gc.effAnimal = fx["EffLevelUp"];
		gc.effBonusAnimal = fx["EffBonus"];
		gc.effEgg = fx["EffEgg"];
		gc.effFusion = fx["EffFusion"];
		gc.effeat = fx["EffEat"];
		// Both effect times are set to 1.
		gc.timeEffanimal = 1;
		gc.timeEffEgg = 1;

		// Covers every root object, children included, plus each recorded prefab. ToList takes a
		// fixed snapshot before any field is written.
		foreach (var go in Engine.Live.Where(g => g.transform.parent == null).Concat(prefabs).ToList())
			Serialize(go.transform);
		Engine.EndScene();
	}

	// Unity's serializer gives the scripts' public strings, arrays and lists an empty value, never null.
	static void Serialize(Transform tr)
	{
		// Children are handled before the object's own components.
		for (int i = 0; i < tr.childCount; i++)
			Serialize(tr.GetChild(i));
		foreach (var c in tr.GetComponents<Component>())
		{
			// Only the game's own scripts, from Gamecontroller's assembly, are filled; engine
			// components and null entries are skipped.
			if (c == null || c.GetType().Assembly != typeof(Gamecontroller).Assembly)
				continue;
			foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				// Readonly fields, fields marked NonSerialized, and any field already holding a
				// value are left as they are.
				if (f.IsInitOnly || f.IsDefined(typeof(System.NonSerializedAttribute), false) || f.GetValue(c) != null)
					continue;
				var t = f.FieldType;
				// A null string becomes "", an array becomes an empty array of its element type,
				// and a List<T> becomes a new empty list. Null fields of any other type stay null.
				if (t == typeof(string))
					f.SetValue(c, "");
				else if (t.IsArray)
					f.SetValue(c, System.Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
					f.SetValue(c, System.Activator.CreateInstance(t));
			}
		}
	}
}

// The two scenes the scripts load, built from the game's own classes as the Unity editor wired them; the engine's part.
// The camera showed x from -10 to 10 (Engine.view): submarines come in from just beyond it and the ship stops at 9.
using System.Linq;
using UnityEngine;

/// <summary>
/// Each builder runs inside Engine.Load after every object of the old scene is killed, so it must
/// make all that its scripts need. Objects made here get Awake and Start only on the next
/// Engine.Step, after every field below is set.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// Engine.Load looks a scene up by this key, so Register must run before the first load; a
		// name that is not registered throws.
		Engine.scenes[GameManager.LOAD_MENU] = Menu;
		Engine.scenes[GameManager.LOAD_LEVELS] = Levels;
	}

	/// <summary>
	/// The stub's AddComponent builds the component by reflection and attaches it to go, so T needs
	/// a public parameterless constructor.
	/// </summary>
	public static T Add<T>(GameObject go) where T : Component { return (T)go.AddComponent(typeof(T)); }
	static T Make<T>(string name) where T : Component { return Add<T>(new GameObject(name)); }
	static Texture2D Image(string name) { return new Texture2D(32, 32) { name = name }; }

	// Something that touches: tagged, with a renderer of its size and a collider.
	public static GameObject Body(string name, string tag, float width, float height, float y)
	{
		// The Collider puts the object into the engine's overlap pass, and the renderer's size,
		// centred on this position, is the box that pass tests.
		GameObject go = new GameObject(name) { tag = tag };
		Add<Renderer>(go).size = new Vector3(width, height, 1);
		Add<Collider>(go);
		go.transform.position = new Vector3(0, y, 0);
		return go;
	}

	/// <summary>
	/// Both builders run this, since a load destroys every object, these managers included.
	/// </summary>
	static void Managers()
	{
		Make<MusicManager>("music").auxAudioClips = new[] { new AudioClip("music"), new AudioClip("level_completed") };
		Make<EffectManager>("effects").auxAudioClips = new[] { "ship_damage", "ship_death", "nuclear", "underwater", "water_surface",
			"gen_mine", "gen_counters", "gen_nuclear_missile", "gen_charge", "power_up", "achievement" }.Select(n => new AudioClip(n)).ToArray();
		Make<FontsManager>("fonts").auxFonts = new[] { new Font { name = "small" }, new Font { name = "med" }, new Font { name = "big" } };
	}

	static GUITextureControl Fade()
	{
		// The inset stays empty, so the host's Inset prints no rect for it; the colour starts
		// fully opaque black.
		GameObject go = new GameObject("fade");
		Add<GUITexture>(go).color = new Color(0, 0, 0, 1);
		return Add<GUITextureControl>(go);
	}

	static GUITextControl Text(string name)
	{
		GameObject go = new GameObject(name);
		Add<GUIText>(go);
		return Add<GUITextControl>(go);
	}

	public static void Menu()
	{
		Managers();
		MainMenu menu = Make<MainMenu>("mainMenu");
		menu.fade = Fade();
		menu.loading = Text("loading");
		menu.levelInfo = Text("levelInfo");
		menu.style = new GUIStyle();
		menu.skin = new GUISkin();
		menu.buttonOpenFeint = Make<ButtonCustomized>("openFeint");
		menu.fullGameBanner = Make<ButtonCustomized>("fullGameBanner");
	}

	/// <summary>
	/// Taking the prefab and its children out of Engine.objects keeps them out of the frame, the
	/// contact pass and the view check; a clone made by Instantiate is a new GameObject and so
	/// joins them.
	/// </summary>
	static GameObject Asset(GameObject go) { Engine.Asset(go); return go; }

	static GameObject Effect(string name, float timeLife)
	{
		GameObject go = new GameObject(name);
		// With no collider, an effect is checked for entering or leaving the view, never for
		// contacts.
		Add<Renderer>(go).size = new Vector3(1, 1, 1);
		Add<ScheduleDestroyObject>(go).timeLife = timeLife;
		return Asset(go);
	}

	// The enemy's rise from a launcher, the player's fall from the ship; what explodes does so on what it hits,
	// and the player's resets the bonus if it goes without a hit.
	static GameObject Weapon(string name, string tag, bool isEnemyWeapon, GameObject explosion, GameObject explosionBig, GameObject splash)
	{
		GameObject go = Body(name, tag, 0.4f, 0.6f, 0);
		Projectil projectil = Add<Projectil>(go);
		// Only enemy weapons set a direction; the player's keep Projectil's default.
		if (isEnemyWeapon) projectil.currentDirection = GameManager.DIRECTION_UP;
		projectil.currentSpeed = 1.5f;
		// A null explosion, as the counter passes, leaves the weapon with no impact manager.
		if (explosion != null)
		{
			ImpactManagerForComplex impact = Add<ImpactManagerForComplex>(go);
			impact.isEnemyWeapon = isEnemyWeapon;
			impact.isNuclearMissile = (tag == "missile_nuclear");
			impact.effectExplosion = explosion;
			impact.effectExplosionBig = explosionBig;
			impact.effectExplosionWater = splash;
		}
		DestroyOutOfCamera outside = Add<DestroyOutOfCamera>(go);
		outside.timeLife = 10;
		// True only for a player weapon that explodes, which is the charge and the nuclear mine
		// but not the counter.
		outside.bonusAccount = !isEnemyWeapon && explosion != null;
		return Asset(go);
	}

	// A button of the player's weapons, a child of the buttons group: x in screen fractions, the inset in pixels.
	static void FireButton(GameObject group, string name, float x, GameObject weapon, Ship ship)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = group.transform;
		// This is set after the parent because the parent setter keeps the world position and
		// would change localPosition. While the group stays at the origin, world x equals this x.
		go.transform.localPosition = new Vector3(x, 0, 0);
		GUITexture texture = Add<GUITexture>(go);
		texture.texture = Image(name);
		texture.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		// A 48-pixel square centred on x, its bottom 4 pixels above the screen's bottom, which the
		// host prints as GUI y from Screen.height - 52 to Screen.height - 4.
		texture.pixelInset = new Rect(-24, 4, 48, 48);
		WeaponButton button = Add<WeaponButton>(go);
		button.@object = weapon;
		button.ship = ship;
	}

	public static void Levels()
	{
		// The camera's view runs from x -10 to 10 and y -7 to 7; a renderer whose bounds touch
		// this box counts as seen.
		Engine.view = new Rect(-10, -7, 20, 14);
		Managers();
		GameObject smoke = Effect("smoke", 3), explosion = Effect("explosion", 1), damage = Effect("damage", 1), death = Effect("death", 2), splash = Effect("splash", 1);
		// A 3 by 3 body with a collider and its own tag. It is the big explosion of every weapon
		// that explodes, and the normal one of the player's nuclear mine.
		GameObject nuclear = Body("nuclearExplosion", "exp_mine_nuclear", 3, 3, 0);
		Add<MineNuclearExplosion>(nuclear);
		Add<ShockWave>(nuclear);
		Asset(nuclear);
		GameObject mine = Weapon("mine", "mine", true, explosion, nuclear, splash), mineNuclear = Weapon("mine_nuclear", "mine_nuclear", true, explosion, nuclear, splash);
		GameObject missile = Weapon("missile_nuclear", "missile_nuclear", true, explosion, nuclear, splash);
		GameObject charge = Weapon("charge", "charge", false, explosion, nuclear, splash), counter = Weapon("counter", "counter", false, null, null, null);
		GameObject nuclearMine = Weapon("nuclearMine", "mine_nuclear", false, nuclear, nuclear, splash);
		// Its renderer keeps a zero size, so its bounds are a point. The submarines are handed its
		// TextMesh component, not the object.
		GameObject scoreUp = new GameObject("scoreUp");
		Add<Renderer>(scoreUp);
		Add<ScoreUp>(scoreUp);
		TextMesh scoreText = Add<TextMesh>(scoreUp);
		Asset(scoreUp);
		GameObject pow = Body("pow", "pow", 0.6f, 0.6f, 0);
		PowManager powManager = Add<PowManager>(pow);
		powManager.powSpeed = Image("powSpeed");
		powManager.powCounter = Image("powCounter");
		powManager.powLife = Image("powLife");
		powManager.powCharge = Image("powCharge");
		powManager.powNuclear = Image("powNuclear");
		Add<VerticalSlide>(pow);
		Asset(pow);

		GameObject[] subs = new GameObject[14];
		// The launched weapon for the first four submarines, by index; every boss launches the
		// missile instead.
		GameObject[] weapons = { mine, mineNuclear, missile, mine };
		for (int i = 0; i < subs.Length; i++)
		{
			// Worked through: i 0 to 2 give submarine_0 to _2, 2.5, 3 and 3.5 wide with endured 1
			// to 3. i 3 gives submarine_bonus, 4 wide, with endured 1. i 4 to 13 give boss_1 to
			// boss_10, 5 wide, with endured 6 to 15. Dividing by 2f keeps the half widths.
			GameObject go = Body(i < 3 ? "submarine_" + i : i == 3 ? "submarine_bonus" : "boss_" + (i - 3), "submarine", i < 4 ? 2.5f + i / 2f : 5, 1, 0);
			Submarine sub = Add<Submarine>(go);
			sub.currentSpeed = 1.5f;
			sub.sinkSpeed = 0.6f;
			sub.endured = i < 3 ? i + 1 : i == 3 ? 1 : i + 2;
			sub.isBonus = (i == 3);
			sub.isBoss = (i > 3);
			sub.powObject = pow;
			sub.effectSmoke = smoke;
			sub.effectExplosion = explosion;
			sub.scoreUp = scoreText;
			GameObject launcher = new GameObject("launcher");
			// The launcher is made at the origin like its submarine, so it sits at local offset
			// zero, and Asset below takes it out of the frame along with its parent.
			launcher.transform.parent = go.transform;
			Launcher launch = Add<Launcher>(launcher);
			launch.@object = i < 4 ? weapons[i] : missile;
			launch.init = 1;
			launch.rate = 2;
			subs[i] = Asset(go);
		}

		Simulator simulator = Make<Simulator>("simulator");
		simulator.fade = Fade();
		// 80 frames: the next-level state (a fade and 1 s) always holds one of the achievement checks, 3 s apart.
		simulator.fade.fadeSpeed = 0.0125f;
		simulator.loading = Text("loading");
		simulator.levelInfo = Text("levelInfo");
		simulator.submarine_0 = subs[0];
		simulator.submarine_1 = subs[1];
		simulator.submarine_2 = subs[2];
		simulator.submarine_bonus = subs[3];
		simulator.boss_1 = subs[4];
		simulator.boss_2 = subs[5];
		simulator.boss_3 = subs[6];
		simulator.boss_4 = subs[7];
		simulator.boss_5 = subs[8];
		simulator.boss_6 = subs[9];
		simulator.boss_7 = subs[10];
		simulator.boss_8 = subs[11];
		simulator.boss_9 = subs[12];
		simulator.boss_10 = subs[13];

		// The ship's box spans y 2.9 to 3.9 and the surface's spans 3.1 to 3.3, so as built they
		// overlap and both get OnTriggerEnter in the first contact pass.
		GameObject shipObject = Body("ship", "ship", 2.5f, 1, 3.4f);
		// This is a half turn around y: the stub maps (1, 0, 0) to (-1, 0, 0), so Translate along
		// x moves the ship toward smaller world x.
		shipObject.transform.rotation = Quaternion.Euler(0, 180, 0);
		Ship ship = Add<Ship>(shipObject);
		ship.effectDamage = damage;
		ship.effectDeath = death;
		ship.effectSmoke = smoke;
		ship.simulator = simulator;

		GraphicsInterface hud = Make<GraphicsInterface>("graphicsInterface");
		hud.GUIHeartTexture = Image("heart");
		hud.GUICounterTexture = Image("counter");
		hud.GUINuclearTexture = Image("nuclear");
		hud.interfaceBossInfo = new GUISkin();
		hud.interfaceWindowPopup = new GUISkin();
		hud.simulator = simulator;
		hud.ship = ship;
		hud.buttonBack = Make<ButtonCustomized>("buttonBack");
		hud.blackAlpha = Image("blackAlpha");
		hud.firebarBottom = Image("firebarBottom");
		hud.firebarScale = Image("firebarScale");
		hud.style = new GUIStyle();
		GIUButtonsGroup group = Make<GIUButtonsGroup>("buttonsGroup");
		group.simulator = simulator;
		FireButton(group.gameObject, "buttonCounter", 0.3f, counter, ship);
		FireButton(group.gameObject, "buttonCharge", 0.5f, charge, ship);
		FireButton(group.gameObject, "buttonNuclear", 0.7f, nuclearMine, ship);

		// Both are 40 wide, covering x -20 to 20, which is wider than the view; the seabed spans y
		// -5.7 to -5.3, inside it.
		Body("surface", "surface", 40, 0.2f, 3.2f);
		Body("seabed", "seabed", 40, 0.4f, -5.5f);
	}
}

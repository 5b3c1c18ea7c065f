// The example: plays the Unity host's part. It builds the scene that the editor would hold from
// the real classes, runs Awake and Start on every object, then one frame for each line read.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Host {
	public GameObject player, ground, display;
	public ArenaCombatControl control;
	public WeaponShopButton[] buttons;
	public ChooseCharLook looks;
	/// <summary>
	/// Child names under CharacterDisplay. Frame reports their sprites in this order, so the two
	/// legs come last.
	/// </summary>
	public static readonly string[] parts = { "face", "head", "legR", "legL" };

	//build the scene, then Awake on every object before any Start
	public Host () {
		// The scene list is static, so it is emptied first. Otherwise SendToAll would also reach
		// objects of an earlier Host, and each test builds one.
		GameObject.scene.Clear ();
		// Run once with no keys so the first Frame finds no key held before, even when an earlier
		// Host left keys held.
		Input.SetFrame (new (), new ());
		player = new GameObject ("player");
		player.AddComponent<Rigidbody2D> ();
		player.AddComponent<Animator> ();
		control = player.AddComponent<ArenaCombatControl> ();
		//speed is a [SerializeField], set as the inspector sets it
		typeof (ArenaCombatControl).GetField ("speed", BindingFlags.NonPublic | BindingFlags.Instance).SetValue (control, 5f);
		control.weapons = new[] {
			new WeaponStats { weaponName = "Sword", weaponDescription = "A short blade", cost = 10, attackSpeed = 2 },
			new WeaponStats { weaponName = "Dagger", weaponDescription = "Quick and light", cost = 25, attackSpeed = 0.5f },
			new WeaponStats { weaponName = "Axe", weaponDescription = "Slow and heavy", cost = 40, attackSpeed = 3 },
		};
		ground = new GameObject ("ground") { tag = "ground" };

		// Button i gets weapon i, so "buy n" in Frame clicks the button for control.weapons[n].
		buttons = control.weapons.Select ((weapon, i) => {
			WeaponShopButton button = new GameObject ("button" + i).AddComponent<WeaponShopButton> ();
			button.characterLook = control;
			button.weaponNumber = i;
			// Each label is a Text on an object of its own. By the time Main prints them after
			// Start, they hold the weapon's name, description and cost, as the shop test checks.
			button.wepName = new GameObject ("wepName").AddComponent<Text> ();
			button.description = new GameObject ("description").AddComponent<Text> ();
			button.cost = new GameObject ("cost").AddComponent<Text> ();
			return button;
		}).ToArray ();

		display = new GameObject ("CharacterDisplay");
		display.AddComponent<setAppearance> ();
		foreach (string part in parts) {
			GameObject limb = new GameObject (part);
			// FindChild matches by this parent link and the name, which Part relies on.
			limb.transform.parent = display.transform;
			limb.AddComponent<SpriteRenderer> ();
		}
		looks = new GameObject ("looks").AddComponent<ChooseCharLook> ();
		// Three options each. The legs set serves both legR and legL, so both legs show the same
		// sprite.
		looks.headOptions = Placeholders ("head");
		looks.faceOptions = Placeholders ("face");
		looks.legOptions = Placeholders ("legs");

		// Every Awake runs before any Start, as in Unity, so a Start can use what another object's
		// Awake set.
		SendToAll ("Awake");
		SendToAll ("Start");
	}

	//blank placeholder sprites, named so they can be told apart
	static Sprite[] Placeholders (string part) => Enumerable.Range (0, 3).Select (i => new Sprite { name = part + i }).ToArray ();

	static void SendToAll (string message) {
		// ToArray takes a copy, so an object created while the message runs neither breaks the
		// loop nor gets the message in this pass.
		foreach (GameObject o in GameObject.scene.ToArray ()) {
			o.SendMessage (message);
		}
	}

	public SpriteRenderer Part (string part) => display.transform.FindChild (part).GetComponent<SpriteRenderer> ();

	//one frame: the line's words say what the player does, then Update on every object
	public string Frame (string line) {
		// An empty line gives no words: no axis, no keys and no commands, only Update.
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		// With both words present, left wins.
		float horizontal = words.Contains ("left") ? -1 : words.Contains ("right") ? 1 : 0;
		// A key counts as held when a word is its KeyCode name in lower case (space, e, w). A key
		// named in two lines in a row is held, not pressed again, because SetFrame keeps the last
		// set as the one held before.
		Input.SetFrame (new () { ["Horizontal"] = horizontal }, Enum.GetValues<KeyCode> ().Where (k => words.Contains (k.ToString ().ToLower ())).ToHashSet ());
		for (int i = 0; i < words.Length; i++) {
			// A command's value is the next word, or "0" at the end, so a bare "buy" clicks button
			// 0. Value words also pass through the switch but match no case unless they are
			// command names.
			string value = i + 1 < words.Length ? words[i + 1] : "0";
			switch (words[i]) {
			// Sent before Update, so the landing is seen in this frame's Update.
			case "ground": player.SendMessage ("OnCollisionEnter2D", new Collision2D { gameObject = ground }); break;
			case "buy": buttons[int.Parse (value)].OnClick (); break;
			case "face": looks.nextFace (); break;
			case "head": looks.nextHead (); break;
			case "legs": looks.nextLegs (); break;
			case "at": player.transform.localPosition = new Vector3 (Number (value), 0, 0); break;
			// The stub wraps angles into 0..360, so tilt -30 reads back as 330.
			case "tilt": player.transform.rotation = Quaternion.Euler (0, 0, Number (value)); break;
			// The hue is stored first, then applied.
			case "hue": looks.hue = Number (value); looks.setHue (); break;
			}
		}
		// Runs after the commands, so clicks, looks and positions from this line are seen in the
		// same frame.
		SendToAll ("Update");

		Vector2 velocity = player.GetComponent<Rigidbody2D> ().velocity;
		Animator animator = player.GetComponent<Animator> ();
		Color colour = Part ("face").color;
		// Invariant formatting keeps '.' as the decimal point and prints whole numbers without
		// one, which the tests' substring checks rely on, as in "rotation 30 ".
		return FormattableString.Invariant ($"velocity {velocity.x} {velocity.y} facing {player.transform.localScale.x} rotation {player.transform.rotation.eulerAngles.z} speed {animator.GetFloat ("speed")} attack {animator.GetBool ("attack")} block {animator.GetBool ("block")} weapon {control.currentWeapon} sprites {string.Join (" ", parts.Select (p => Part (p).sprite.name))} colour {colour.r} {colour.g} {colour.b}");
	}

	/// <summary>
	/// Throws FormatException on a value that is not a number, which ends the run.
	/// </summary>
	static float Number (string text) => float.Parse (text, CultureInfo.InvariantCulture);

	static void Main () {
		Host host = new Host ();
		foreach (WeaponShopButton button in host.buttons) {
			Console.WriteLine ($"{button.wepName.text} | {button.description.text} | {button.cost.text}");
		}
		string line;
		// One output line per input line, until input ends.
		while ((line = Console.ReadLine ()) != null) {
			Console.WriteLine (host.Frame (line));
		}
	}
}

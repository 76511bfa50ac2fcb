// Plays the part of the Unity host, which can't run here: builds each screen's objects as its scene would
// hold them, runs frames of 0.02 s, and turns typed commands into the clicks, input and collisions that
// iGUI and Unity would deliver. Each command is answered with one line of what the game's objects hold.
using System;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using UnityEngine;
using iGUI;

/// <summary>
/// Runs the game from a console: Main builds the landing screen, then each typed command goes
/// through command to click, touch, press, frames or pause, and the screen is rebuilt when a click
/// has loaded another level. Between commands, gui, player and buttons point at the current
/// screen's objects; build must run before any other entry point, since click and state read gui
/// and state reads player. The tests call build, click, touch and frames directly, skipping the
/// console loop.
/// </summary>
public static class Host {

	/// <summary>
	/// The current screen's script; click finds its NAME_Click handlers by reflection, and it
	/// becomes false once LoadLevel destroys it.
	/// </summary>
	public static MonoBehaviour gui;
	/// <summary>
	/// Only set by buildGameplay; after other screens it still refers to a destroyed object.
	/// </summary>
	public static GameObject player;
	/// <summary>
	/// Only buttons registered here can be clicked; each maps its name to the image passed to the
	/// handler.
	/// </summary>
	public static Dictionary<string, iGUIImage> buttons = new Dictionary<string, iGUIImage> ();

	static void Main () {
		build (SceneManager.LANDING);
		Console.WriteLine (state ());
		string line;
		// Stops when the game calls Application.Quit or input ends; blank lines only get a hint.
		while (!Application.quit && (line = Console.ReadLine ()) != null) {
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			string answer = words.Length == 0 ? "type a command" : command (words[0], words.Length > 1 ? words[1] : "");
			// A click that loads a level destroys every object, gui included, so the screen named
			// by Application.loadedLevelName is built anew before the state is printed.
			if (!gui) {
				build (Application.loadedLevelName);
			}
			// Commands return null on success, which prints the state line; any other answer is an
			// error message.
			Console.WriteLine (answer ?? state ());
		}
	}

	static GameObject make (string name, float x, float y) {
		GameObject o = new GameObject (name);
		o.transform.position = new Vector3 (x, y, 0);
		return o;
	}

	static iGUIImage button (string name, bool shown) {
		iGUIImage b = make (name, 0, 0).AddComponent<iGUIImage> ();
		b.enabled = shown;
		buttons[name] = b;
		return b;
	}

	/// <summary>
	/// Gives a pickup a trigger collider, so touch sends it trigger messages, and an AudioSource
	/// with a clip.
	/// </summary>
	static T pickup<T> (string name, float x, float y) where T : Component, new() {
		GameObject o = make (name, x, y);
		o.AddComponent<AudioSource> ().clip = new AudioClip ();
		o.AddComponent<BoxCollider2D> ().isTrigger = true;
		return o.AddComponent<T> ();
	}

	/// <summary>
	/// Loads the screen of that name with the objects that its scene holds, and starts them.
	/// </summary>
	public static void build (string level) {
		// LoadLevel destroys every existing object first, so stale buttons must be cleared before
		// the new ones are registered.
		Application.LoadLevel (level);
		buttons.Clear ();
		if (level == SceneManager.LANDING) {
			iGUICode_landing landing = make (level, 0, 0).AddComponent<iGUICode_landing> ();
			landing.btnStart = button ("btnStart", true);
			landing.btnHS = button ("btnHS", true);
			landing.btnQuit = button ("btnQuit", true);
			gui = landing;
		} else if (level == SceneManager.HIGH_SCORE) {
			iGUICode_score score = make (level, 0, 0).AddComponent<iGUICode_score> ();
			score.image1 = make ("image1", 0, 0).AddComponent<iGUIImage> ();
			score.image2 = make ("image2", 0, 0).AddComponent<iGUIImage> ();
			score.label1 = make ("label1", 0, 0).AddComponent<iGUILabel> ();
			// Called by hand here, as iGUI would, so the label shows the stored high score.
			score.highScore_Init (score.label1);
			button ("btnBack", true);
			gui = score;
		} else {
			// Any name other than landing or score builds gameplay.
			buildGameplay ();
		}
		// A zero-length frame runs Start on all new components without moving time.
		Time.step (0);
	}

	static void buildGameplay () {
		player = make ("player", 0, 0);
		player.tag = Player.TAG;
		Player p = player.AddComponent<Player> ();
		// Names each Sprite field's sprite after the field, so state can report which one the
		// renderer holds, e.g. jumpLeft.
		foreach (FieldInfo f in typeof (Player).GetFields ().Where (f => f.FieldType == typeof (Sprite))) {
			f.SetValue (p, new Sprite { name = f.Name });
		}
		player.AddComponent<SpriteRenderer> ();
		player.AddComponent<BoxCollider2D> ();
		player.AddComponent<Rigidbody2D> ();
		p.winPosition = make ("winPosition", 0, 55).transform;

		GameObject view = make ("camera", 0, 0);
		view.transform.position = new Vector3 (0, 0, -10);
		view.AddComponent<Camera> ();
		view.AddComponent<SmoothCamera2D> ().target = player.transform;

		Brick brick = make ("brick", 0, -1).AddComponent<Brick> ();
		brick.gameObject.AddComponent<BoxCollider2D> ();
		brick.jumpForce = 500;
		ObjectPool pool = make ("pool", 0, 0).AddComponent<ObjectPool> ();
		// The brick above is the pool's template; the test expects 10 copies in bands 5 apart.
		pool.t = brick.transform;
		pool.stackLimit = 10;
		pool.gap = 5;

		for (int i = 0; i < 3; i++) {
			// Coins sit at y 4, 9 and 14 and share the name coin, so touch reaches the first still
			// in the object list.
			pickup<Coin> ("coin", 1, 4 + 5 * i).point = 10;
		}
		pickup<Boost> ("boost", 0, 20).rotation = 5;
		Laser laser = make ("laser", 0, 30).AddComponent<Laser> ();
		laser.gameObject.tag = Player.LASER;
		laser.gameObject.AddComponent<LineRenderer> ();
		laser.gameObject.AddComponent<BoxCollider2D> ();
		laser.startPoint = make ("laserStart", -3, 30).transform;
		laser.endPoint = make ("laserEnd", 3, 30).transform;
		pickup<Win> ("win", 0, 50);
		// Gravity scale 0 keeps the spaceship from falling under the frame's gravity.
		make ("spaceship", 0, 55).AddComponent<Spaceship> ().gameObject.AddComponent<Rigidbody2D> ().gravityScale = 0;
		make ("background", 0, 0).AddComponent<Scrolling> ().direction = new Vector3 (0, -1, 0);

		iGUICode_gameplay screen = make (SceneManager.GAMEPLAY, 0, 0).AddComponent<iGUICode_gameplay> ();
		screen.label1 = make ("label1", 0, 0).AddComponent<iGUILabel> ();
		screen.label1.label.text = "0";
		screen.label2 = make ("label2", 0, 0).AddComponent<iGUILabel> ();
		screen.label2.label.text = "Score";
		screen.score_Init (screen.label1);
		screen.lblScore_Init (screen.label2);
		screen.btnBoost = button ("btnBoost", false);
		screen.btnResume = button ("btnResume", false);
		screen.btnHS = button ("btnHS", false);
		screen.btnRestart = button ("btnRestart", false);
		screen.btnMainMenu = button ("btnMainMenu", false);
		make ("gameManager", 0, 0).AddComponent<GameManager> ();
		gui = screen;
	}

	public static void frames (int count) {
		for (int i = 0; i < count; i++) {
			Time.step (0.02f);
			// Clearing after each frame makes a press count for one frame only; press itself takes
			// effect on the next frame.
			Input.buttonDown = null;
		}
	}

	/// <summary>
	/// What Unity's physics sends when the player reaches that object: trigger messages when either collider
	/// is a trigger, else collision messages, to both sides.
	/// </summary>
	public static string touch (string name) {
		GameObject other = GameObject.Find (name);
		if (!player || !other || !other.GetComponent<Collider2D> ()) {
			return "nothing to touch named " + name;
		}
		Collider2D mine = player.GetComponent<Collider2D> (), theirs = other.GetComponent<Collider2D> ();
		// The player's collider can be switched to a trigger during play, which changes which
		// messages both sides get.
		if (mine.isTrigger || theirs.isTrigger) {
			player.SendMessage ("OnTriggerEnter2D", theirs);
			other.SendMessage ("OnTriggerEnter2D", mine);
		} else {
			// Collision messages carry a Collision2D naming the other object, while trigger
			// messages carry the other collider.
			player.SendMessage ("OnCollisionEnter2D", new Collision2D { gameObject = other });
			other.SendMessage ("OnCollisionEnter2D", new Collision2D { gameObject = player });
		}
		return null;
	}

	/// <summary>
	/// Calls the screen's NAME_Click with that button, as iGUI does for a shown button.
	/// </summary>
	public static string click (string name) {
		MethodInfo method = gui.GetType ().GetMethod (name + "_Click");
		// Both the handler and a registered button are required; a handler with no registered
		// button is reported as missing.
		if (method == null || !buttons.ContainsKey (name)) {
			return "no button named " + name;
		}
		// Hidden buttons are those whose enabled flag the game has cleared.
		if (!buttons[name].enabled) {
			return name + " is hidden";
		}
		method.Invoke (gui, new object[] { buttons[name] });
		return null;
	}

	static string command (string verb, string name) {
		int count;
		switch (verb) {
		case "click":
			return click (name);
		case "touch":
			return touch (name);
		case "press":
			// Only the keys a and d are accepted.
			if (name != "a" && name != "d") {
				return "no button named " + name;
			}
			Input.buttonDown = name;
			return null;
		case "frames":
			// A negative count parses and runs no frames.
			if (!int.TryParse (name, out count)) {
				return "frames takes a number";
			}
			frames (count);
			return null;
		case "pause":
			// Copied first, since handlers may create or destroy objects.
			foreach (GameObject o in UnityEngine.Object.objects.ToArray ()) {
				o.SendMessage ("OnApplicationPause", true);
			}
			return null;
		}
		return "unknown command " + verb;
	}

	/// <summary>
	/// One line per command: quit, the score screen's label, a bare level name, or for gameplay
	/// e.g. "gameplay: player (0.00, 3.00) jumpLeft, score 10, buttons: btnBoost".
	/// </summary>
	static string state () {
		string level = Application.loadedLevelName;
		// Checked after the level name is read, but ahead of any use of it.
		if (Application.quit) {
			return "quit";
		}
		if (level == SceneManager.HIGH_SCORE) {
			return level + ": high score " + ((iGUICode_score) gui).label1.label.text;
		}
		if (level != SceneManager.GAMEPLAY) {
			return level;
		}
		Vector3 at = player.transform.position;
		return string.Format ("{0}: player ({1:0.00}, {2:0.00}) {3}, score {4}, buttons:{5}", level, at.x, at.y,
			player.GetComponent<SpriteRenderer> ().sprite.name, ((iGUICode_gameplay) gui).label1.label.text,
			string.Concat (buttons.Where (b => b.Value.enabled).Select (b => " " + b.Key)));
	}
}

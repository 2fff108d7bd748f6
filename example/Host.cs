/*
 * Drives the game from text commands and prints what each one changed. Start resets the engine and
 * hooks scene building, so that a snapshot of every freshly built scene is kept in built, then
 * loads scene 0. Execute first takes a State snapshot and each audio source's play count. It then
 * runs one command, most of them followed by one engine frame. A changed first scene object means
 * a new scene, reported against built; otherwise the changed State keys are listed, with board
 * changes read as placements.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Facebook.Unity;
using UnityEngine;

/// <summary>
/// The host's part of the game: loads the main menu, runs one command a line and prints what
/// changed: screens shown or hidden, positions, colliders, texts, sounds, the scene, the board,
/// what the phone started and the game joined. Log lines print as they come.
/// </summary>
public class Host
{
	public bool Ended { get; private set; }

	// The state of the last scene as built, before its scripts woke.
	Dictionary<string, string> built;

	public void Start()
	{
		Engine.Reset();
		Engine.BuildScene = index => {
			Scenes.Build(index);
			// Taken inside LoadScene after the objects exist but before it calls Awake on them, so
			// Execute can tell which texts and sprites the scripts set while waking.
			built = State();
		};
		Engine.LoadScene(0);
		Console.WriteLine("scene 0 loaded");
	}

	public void Execute(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return;
		}
		// LoadScene clears and rebuilds the object list, so a different first object after the
		// command is how a scene change is detected.
		GameObject first = Engine.SceneObjects.FirstOrDefault();
		Dictionary<string, string> before = State();
		// Counts taken now let only the clips played during this command be listed afterwards, by
		// skipping that many entries of each Played list.
		Dictionary<AudioSource, int> played = Engine.SceneObjects.Select(o => o.GetComponent<AudioSource>()).Where(a => a != null).ToDictionary(a => a, a => a.Played.Count);
		switch (words[0]) {
		case "click" when words.Length == 2:
			// Click only queues the click; the Frame below is what delivers OnMouseDown.
			if (!Engine.Click(words[1])) {
				Console.WriteLine(words[1] + ": nothing active with an enabled collider to click");
				return;
			}
			Engine.Frame();
			break;
		case "call" when words.Length == 3:
			if (!Engine.Call(words[1], words[2])) {
				Console.WriteLine(words[1] + ": no script with a public method " + words[2]);
				return;
			}
			Engine.Frame();
			break;
		case "escape":
			Engine.PressEscape();
			Engine.Frame();
			break;
		case "wait" when words.Length == 2:
			// Run turns seconds into rounded frames at 60 a second: wait 2.5 runs 150 frames,
			// stopping early once the game asks to quit.
			Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
			break;
		case "place" when words.Length == 2:
			ExpertComputerVSGameManager game = Engine.SceneObjects.Select(o => o.GetComponent<ExpertComputerVSGameManager>()).FirstOrDefault(g => g != null);
			if (game == null) {
				Console.WriteLine("no board in this scene");
				return;
			}
			// PointTapped is called directly, and no frame is run afterwards.
			game.PointTapped(int.Parse(words[1]));
			break;
		case "account" when words.Length >= 3:
			// Setting the account changes no scene state, so it returns without comparing
			// snapshots.
			FB.Account = new FacebookAccount { Id = words[1], Name = words[2], Friends = words.Skip(3).ToList() };
			Console.WriteLine("Facebook account " + words[1] + " " + words[2]);
			return;
		case "host" when words.Length == 2:
			MasterServer.RegisterHost(NetworkManager.typeName, words[1]);
			Console.WriteLine("a phone hosts " + words[1]);
			return;
		case "quit":
			Ended = true;
			return;
		default:
			Console.WriteLine("commands: click NAME, call NAME METHOD, escape, wait SECONDS, place N, account ID NAME [FRIEND...], host NAME, quit");
			return;
		}
		var changes = new List<string>();
		foreach (KeyValuePair<AudioSource, int> source in played) {
			foreach (AudioClip clip in source.Key.Played.Skip(source.Value)) {
				changes.Add("sound " + clip.name);
			}
		}
		if (Engine.SceneObjects.FirstOrDefault() != first) {
			changes.Add("scene " + Engine.SceneIndex + " loaded");
			// The texts and pictures that the scene's scripts set while it loaded.
			changes.AddRange(State().Where(a => (a.Key.EndsWith(" text") || a.Key.EndsWith(" sprite")) && built[a.Key] != a.Value).Select(a => a.Key + " " + a.Value));
		} else {
			Dictionary<string, string> after = State();
			// Only keys that are new or whose value changed are listed; a key present before but
			// gone after is not reported.
			foreach (KeyValuePair<string, string> item in after.Where(a => !before.TryGetValue(a.Key, out string old) || old != a.Value)) {
				if (item.Key == "board") {
					foreach (char side in "12") {
						for (int i = 0; i < 24; i++) {
							// A point counts as placed by a side when it did not hold that side
							// before and does now: with before 000… and after 100…, index 0 prints
							// "you placed on 1".
							if (before["board"][i] != side && item.Value[i] == side) {
								changes.Add((side == '1' ? "you placed on " : "computer placed on ") + (i + 1));
							}
						}
					}
					// The outer, middle and inner squares: 0 empty, 1 you, 2 the computer.
					changes.Add("board " + item.Value.Substring(0, 8) + " " + item.Value.Substring(8, 8) + " " + item.Value.Substring(16));
				} else {
					changes.Add(item.Key + " " + item.Value);
				}
			}
		}
		Console.WriteLine(changes.Count == 0 ? "nothing changed" : string.Join(Environment.NewLine, changes));
		// Checked after printing so the last changes still show before the host ends.
		if (Engine.QuitRequested) {
			Console.WriteLine("the game quit");
			Ended = true;
		}
	}

	static Dictionary<string, string> State()
	{
		var state = new Dictionary<string, string>();
		foreach (GameObject o in Engine.SceneObjects) {
			// Objects sharing a name share keys, so the later one in the list wins; activeSelf
			// ignores parents, so an active child of a hidden parent still reads shown.
			state[o.name] = o.activeSelf ? "shown" : "hidden";
			state[o.name + " at"] = string.Format(CultureInfo.InvariantCulture, "x {0:0.00}", o.transform.position.x);
			BoxCollider2D collider = o.GetComponent<BoxCollider2D>();
			if (collider != null) {
				state[o.name + " collider"] = collider.enabled ? "on" : "off";
			}
			TextMesh text = o.GetComponent<TextMesh>();
			if (text != null) {
				state[o.name + " text"] = "\"" + text.text + "\"";
			}
			SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
			if (sprite != null) {
				state[o.name + " alpha"] = sprite.color.a.ToString(CultureInfo.InvariantCulture);
				// A sprite is described by its rectangle size, such as 200x200.
				state[o.name + " sprite"] = sprite.sprite == null ? "none" : sprite.sprite.rect.width + "x" + sprite.sprite.rect.height;
			}
			ExpertComputerVSGameManager game = o.GetComponent<ExpertComputerVSGameManager>();
			if (game != null) {
				state["board"] = game.GetBoardState();
			}
		}
		state["audio"] = AudioListener.pause ? "paused" : "on";
		state["joined game"] = Network.ConnectedHost == null ? "none" : Network.ConnectedHost.gameName;
		AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
		state["phone started"] = string.Join("; ", activity.Started.Select(Describe));
		return state;
	}

	static string Describe(AndroidJavaObject intent)
	{
		// Nested intents, such as the one a chooser wraps under its extra, are described
		// recursively inside the parentheses.
		return "intent (" + string.Join(", ", intent.Values.Select(v => v.Key + ": " + (v.Value is AndroidJavaObject inner ? Describe(inner) : v.Value))) + ")";
	}
}

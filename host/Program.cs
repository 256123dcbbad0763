// The start: builds a scene on the engine stand-in and drives it from commands typed on standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using SelbeRio.Visual;

namespace Host
{
	public static class Program
	{
		static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

		/// <summary>
		/// The last bare argument becomes the scene. A flag with no following value, such as a
		/// trailing --seed, is taken as the scene name instead.
		/// </summary>
		public static int Main(string[] args)
		{
			string scene = null;
			int seed = 1;
			// Without --data, saves go to a folder in the system temp directory.
			string data = Path.Combine(Path.GetTempPath(), "edu-host-data");
			for (int i = 0; i < args.Length; i++) {
				if (args[i] == "--seed" && i + 1 < args.Length)
					seed = int.Parse(args[++i], Inv);
				else if (args[i] == "--data" && i + 1 < args.Length)
					data = args[++i];
				else if (args[i] == "--difficulty" && i + 1 < args.Length)
					SelbeRio.Interface.DificultyLevel.SelectedDifficulty = int.Parse(args[++i], Inv);
				else
					scene = args[i];
			}
			// Exit code 2 means no scene was given or it could not be loaded; 0 means input ended
			// or quit was typed.
			if (scene == null) {
				Console.WriteLine("usage: Host SCENE [--seed N] [--data DIR] [--difficulty 0|1]");
				return 2;
			}

			if (!Start(scene, seed, data))
				return 2;

			string line;
			while ((line = Console.ReadLine()) != null) {
				line = line.Trim();
				if (line.Length == 0)
					continue;
				// Each command is echoed before it runs, so its output follows it.
				Console.WriteLine("> " + line);
				if (line == "quit")
					break;
				// A failing command prints the exception type and message, and the loop goes on
				// with the next line.
				try {
					Run(line);
				} catch (Exception e) {
					Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
				}
			}
			return 0;
		}

		// The engine's start: a fresh world with every scene registered, the seed, the data folder and the licence server.
		public static bool Start(string scene, int seed, string data)
		{
			// Every scene is registered before the name is looked up. The seed is set before
			// loading, so random draws while loading follow it, and the data folder exists before
			// its path is handed over. Three steps then let the scene start before the first
			// command.
			Engine.Reset();
			Scenes.RegisterAll();
			UnityEngine.Random.InitState(seed);
			Directory.CreateDirectory(data);
			Engine.PersistentDataPath = data;
			SelbeRio.Interface.DRM.Activator.activationUrl = Stubs.Licence.LicenceServer.Start();
			if (!Engine.HasScene(scene)) {
				Console.WriteLine("error: no scene " + scene);
				return false;
			}
			Engine.LoadScene(scene);
			Frames(3);
			return true;
		}

		static void Frames(int n)
		{
			for (int i = 0; i < n; i++)
				Engine.Step();
		}

		public static void Run(string line)
		{
			// At most two parts: the command word, and the rest as one argument that may hold
			// spaces. Main only passes lines with a non-space character, so words[0] exists.
			string[] words = line.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
			string arg = words.Length > 1 ? words[1].Trim() : string.Empty;
			GameObject target;
			switch (words[0]) {
			case "click":
				if ((target = Find(arg)) == null)
					return;
				Select(target);
				// A UI Button is clicked by invoking its onClick directly. Anything else gets the
				// mouse moved over it, pressed for one frame, then released for one.
				Button button = target.GetComponent<Button>();
				if (button != null) {
					button.onClick.Invoke();
					Frames(1);
					return;
				}
				MouseTo(target);
				Input.SetMouseButton(0, true);
				Frames(1);
				Input.SetMouseButton(0, false);
				Frames(1);
				return;
			case "down":
				// With a name the mouse moves to that object first; without one it presses where
				// the mouse already is. The button stays down until an up command.
				if (arg.Length > 0) {
					if ((target = Find(arg)) == null)
						return;
					Select(target);
					MouseTo(target);
				}
				Input.SetMouseButton(0, true);
				Frames(1);
				return;
			case "up":
				Input.SetMouseButton(0, false);
				Frames(1);
				return;
			case "move":
				string[] xy = arg.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				float x, y;
				// Two numbers are screen coordinates used as given, e.g. "move 100 200". Anything
				// else is taken as an object name, whose world position is converted.
				if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, Inv, out x) && float.TryParse(xy[1], NumberStyles.Float, Inv, out y)) {
					Input.SetMousePosition(new Vector3(x, y, 0f));
				} else {
					if ((target = Find(arg)) == null)
						return;
					MouseTo(target);
				}
				Frames(1);
				return;
			case "key":
				List<KeyCode> keys = new List<KeyCode>();
				// Keys joined by + are all parsed before any is pressed, so one bad name presses
				// none; names match KeyCode members ignoring case.
				foreach (string name in arg.Split('+')) {
					KeyCode key;
					if (!Enum.TryParse(name, true, out key)) {
						Console.WriteLine("error: no key " + name);
						return;
					}
					keys.Add(key);
				}
				// All keys are held together for one frame and released together in the next.
				keys.ForEach(key => Input.SetKey(key, true));
				Frames(1);
				keys.ForEach(key => Input.SetKey(key, false));
				Frames(1);
				return;
			case "set":
				// The first word names the object and the rest, spaces included, is the value;
				// with no space the value is empty.
				int cut = arg.IndexOf(' ');
				if ((target = Find(cut < 0 ? arg : arg.Substring(0, cut))) == null)
					return;
				string text = cut < 0 ? string.Empty : arg.Substring(cut + 1).Trim();
				InputField field = target.GetComponent<InputField>();
				Slider slider = target.GetComponent<Slider>();
				float value;
				// An input field is checked first and takes any text, even empty; a slider needs a
				// number.
				if (field != null) {
					field.text = text;
				} else if (slider != null && float.TryParse(text, NumberStyles.Float, Inv, out value)) {
					slider.value = value;
				} else {
					Console.WriteLine("error: set SLIDER NUMBER or set FIELD TEXT");
					return;
				}
				Frames(1);
				return;
			case "wait":
				float seconds;
				if (!float.TryParse(arg, NumberStyles.Float, Inv, out seconds)) {
					Console.WriteLine("error: wait SECONDS");
					return;
				}
				Engine.Run(seconds);
				return;
			case "dump":
				// Prints every active root and its active descendants, one per line.
				foreach (GameObject root in Engine.RootObjects())
					Dump(root, 0);
				return;
			case "scene":
				Console.WriteLine(Engine.ActiveScene);
				return;
			default:
				Console.WriteLine("error: unknown command " + words[0]);
				return;
			}
		}

		static void Select(GameObject target)
		{
			// Only Selectable objects become selected; any other target clears the selection.
			// Nothing happens without a current EventSystem.
			if (EventSystem.current != null)
				EventSystem.current.SetSelectedGameObject(target.GetComponent<Selectable>() != null ? target : null);
		}

		static void MouseTo(GameObject target)
		{
			Vector3 p = target.transform.position;
			// Without a main camera, the world position is used as the mouse position unchanged.
			Input.SetMousePosition(Camera.main != null ? Camera.main.WorldToScreenPoint(p) : p);
		}

		static GameObject Find(string name)
		{
			// Returns the first match in depth-first order across roots, and prints an error when
			// nothing matches.
			foreach (GameObject root in Engine.RootObjects()) {
				GameObject found = Find(root, name, string.Empty);
				if (found != null)
					return found;
			}
			Console.WriteLine("error: no active object " + name);
			return null;
		}

		static GameObject Find(GameObject go, string name, string path)
		{
			// An inactive object hides its whole subtree from the search.
			if (!go.activeInHierarchy)
				return null;
			path = path.Length == 0 ? go.name : path + "/" + go.name;
			// Matches the bare name, the full path from the root, or a path ending in "/" + name.
			// For cart/wheel1, both "wheel1" and "cart/wheel1" match, while "art/wheel1" does not.
			if (go.name == name || path == name || path.EndsWith("/" + name))
				return go;
			foreach (Transform child in go.transform) {
				GameObject found = Find(child.gameObject, name, path);
				if (found != null)
					return found;
			}
			return null;
		}

		static void Dump(GameObject go, int depth)
		{
			if (!go.activeInHierarchy)
				return;
			StringBuilder line = new StringBuilder();
			// Two spaces of indent per level, then the name and world position.
			line.Append(' ', depth * 2).Append(go.name);
			Vector3 p = go.transform.position;
			line.Append(" (").Append(F(p.x)).Append(", ").Append(F(p.y)).Append(')');
			// Rotation and scale appear only when they differ from 0 and from one.
			if (go.transform.eulerAngles.z != 0f)
				line.Append(" rot=").Append(F(go.transform.eulerAngles.z));
			if (go.transform.localScale != Vector3.one)
				line.Append(" scale=").Append(F(go.transform.localScale.x)).Append(',').Append(F(go.transform.localScale.y));
			ParticleSystem particles = go.GetComponent<ParticleSystem>();
			if (particles != null && particles.isPlaying)
				line.Append(" playing");
			ObjectSequence sequence = go.GetComponent<ObjectSequence>();
			if (sequence != null)
				line.Append(" frame=").Append(sequence.CurrentChildIndex);
			SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
			// A disabled renderer is printed as hidden-sprite, with its colour.
			if (sprite != null)
				line.Append(sprite.enabled ? " sprite=" : " hidden-sprite=").Append(C(sprite.color));
			Graphic graphic = go.GetComponent<Graphic>();
			// Text graphics print their text instead of a colour.
			if (graphic is Text)
				line.Append(" text=\"").Append(((Text)graphic).text).Append('"');
			else if (graphic != null)
				line.Append(" color=").Append(C(graphic.color));
			Slider slider = go.GetComponent<Slider>();
			if (slider != null)
				line.Append(" value=").Append(F(slider.value));
			InputField field = go.GetComponent<InputField>();
			if (field != null)
				line.Append(" text=\"").Append(field.text).Append('"');
			foreach (Component component in go.GetComponents<Component>()) {
				Behaviour behaviour = component as Behaviour;
				// Lists each enabled Behaviour whose type name starts with "_2dxFX_"; only
				// _2dxFX_Color also prints its colour.
				if (behaviour != null && behaviour.enabled && component.GetType().Name.StartsWith("_2dxFX_"))
					line.Append(" fx=").Append(component.GetType().Name).Append(component is _2dxFX_Color ? "(" + C(((_2dxFX_Color)component)._Color) + ")" : string.Empty);
			}
			Console.WriteLine(line.ToString());
			foreach (Transform child in go.transform)
				Dump(child.gameObject, depth + 1);
		}

		static string F(float v)
		{
			// Up to two decimals with trailing zeros dropped: 1.5 gives "1.5", 0.333 gives "0.33"
			// and 2 gives "2".
			return v.ToString("0.##", Inv);
		}

		static string C(Color c)
		{
			// Channels in r, g, b, a order, each formatted by F, so white prints "1,1,1,1".
			return F(c.r) + "," + F(c.g) + "," + F(c.b) + "," + F(c.a);
		}
	}
}

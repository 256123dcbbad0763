// Small helpers that keep the host's scene builders short.
using UnityEngine;
using UnityEngine.UI;
using SelbeRio.Common;
using SelbeRio.Visual;

namespace Host
{
	public static class Build
	{
		/// <summary>
		/// Creates the object and hands it to Place, so x and y are local to the parent when one is
		/// given and are world coordinates at the root when parent is null.
		/// </summary>
		public static GameObject Obj(string name, GameObject parent = null, float x = 0f, float y = 0f)
		{
			return Place(new GameObject(name), parent, x, y);
		}

		/// <summary>
		/// Parenting comes before the position on purpose. Unity's transform.parent assignment
		/// keeps the world position, so the localPosition written afterwards makes x and y a real
		/// offset from the parent. In the reverse order the offset would be lost.
		/// </summary>
		static GameObject Place(GameObject go, GameObject parent, float x, float y)
		{
			if (parent != null)
				go.transform.parent = parent.transform;
			go.transform.localPosition = new Vector3(x, y, 0f);
			return go;
		}

		/// <summary>
		/// Returns the new component rather than the object, so callers that need the object reach
		/// it through .gameObject.
		/// </summary>
		public static T Obj<T>(string name, GameObject parent = null, float x = 0f, float y = 0f) where T : Component
		{
			return Obj(name, parent, x, y).AddComponent<T>();
		}

		/// <summary>
		/// RectTransform is added before Place runs, so the object is a UI element by the time it
		/// is parented and positioned.
		/// </summary>
		public static GameObject UI(string name, GameObject parent = null, float x = 0f, float y = 0f)
		{
			GameObject go = new GameObject(name);
			go.AddComponent<RectTransform>();
			return Place(go, parent, x, y);
		}

		/// <summary>
		/// One shared container for every prefab. It is made on the first Prefab call and kept for
		/// the rest of the run. Because it is inactive, every child under it is inactive in the
		/// hierarchy.
		/// </summary>
		static GameObject shelf;

		// A prefab asset: kept under an inactive shelf, so it is out of play, while Instantiate gives active copies at the root.
		public static GameObject Prefab(string name, float x = 0f, float y = 0f)
		{
			// Unity's null check is also true for a destroyed object, so a destroyed shelf is made
			// again here.
			if (shelf == null)
				shelf = Off(new GameObject("Prefabs"));
			return Obj(name, shelf, x, y);
		}

		/// <summary>
		/// Makes count sprite children named life1 to lifeN, 0.6 apart to the right. For example,
		/// count 3 puts them at x 0, 0.6 and 1.2. A count of 0 leaves an empty HUD. Every life
		/// sprite gets the same sorting order.
		/// </summary>
		public static LifeHUD Lives(float x, float y, int count = 3, GameObject parent = null, int order = 0)
		{
			LifeHUD hud = Obj<LifeHUD>("lifes", parent, x, y);
			for (int i = 0; i < count; i++)
				Sprite(Obj("life" + (i + 1), hud.gameObject, 0.6f * i, 0f), order);
			return hud;
		}

		// An ObjectSequence on go whose frames are sprite children with these names; effect, where given, dresses each frame.
		public static GameObject Frames(GameObject go, string[] frames, int order = 0, System.Action<GameObject> effect = null)
		{
			// Children are made in array order, each with its SpriteRenderer in place before
			// effect runs on it. The ObjectSequence is added only after all frames exist. The
			// object itself is returned, so callers fetch the sequence with
			// GetComponent<ObjectSequence>().
			foreach (string frame in frames) {
				GameObject child = Obj(frame, go);
				Sprite(child, order);
				if (effect != null)
					effect(child);
			}
			go.AddComponent<ObjectSequence>();
			return go;
		}

		/// <summary>
		/// Numbers run from first: ("level", 0, 5) gives level0 to level4. A count of 0 gives an
		/// empty array. A negative count throws when the array is created.
		/// </summary>
		public static string[] Names(string prefix, int first, int count)
		{
			string[] names = new string[count];
			for (int i = 0; i < count; i++)
				names[i] = prefix + (first + i);
			return names;
		}

		public static T Add<T>(GameObject go) where T : Component
		{
			return go.AddComponent<T>();
		}

		/// <summary>
		/// The object is returned unchanged so the call can be nested. Its children become inactive
		/// in the hierarchy with it.
		/// </summary>
		public static GameObject Off(GameObject go)
		{
			go.SetActive(false);
			return go;
		}

		/// <summary>
		/// No sprite is assigned here. Order is the sortingOrder, and a higher value draws on top
		/// within the same sorting layer.
		/// </summary>
		public static SpriteRenderer Sprite(GameObject go, int order = 0)
		{
			SpriteRenderer renderer = go.AddComponent<SpriteRenderer>();
			renderer.sortingOrder = order;
			return renderer;
		}

		/// <summary>
		/// The size is in the object's local units. Trigger defaults to false, so the box is a
		/// solid collider unless asked otherwise.
		/// </summary>
		public static BoxCollider2D Box(GameObject go, float w, float h, bool trigger = false)
		{
			BoxCollider2D box = go.AddComponent<BoxCollider2D>();
			box.size = new Vector2(w, h);
			box.isTrigger = trigger;
			return box;
		}

		public static CircleCollider2D Circle(GameObject go, float radius, bool trigger = false)
		{
			CircleCollider2D circle = go.AddComponent<CircleCollider2D>();
			circle.radius = radius;
			circle.isTrigger = trigger;
			return circle;
		}

		public static GameObject SpriteBox(string name, GameObject parent, float x, float y, float w, float h)
		{
			GameObject go = Obj(name, parent, x, y);
			Sprite(go);
			Box(go, w, h);
			return go;
		}

		public static Text Text(string name, GameObject parent, string text, float x = 0f, float y = 0f)
		{
			Text label = UI(name, parent, x, y).AddComponent<Text>();
			label.text = text;
			return label;
		}

		/// <summary>
		/// The Image is added before the Button. The child label, named "Text" and placed at the
		/// button's own origin, is made only when label is not null.
		/// </summary>
		public static Button Button(string name, GameObject parent, float x = 0f, float y = 0f, string label = null)
		{
			GameObject go = UI(name, parent, x, y);
			go.AddComponent<Image>();
			Button button = go.AddComponent<Button>();
			if (label != null)
				Text("Text", go, label);
			return button;
		}

		public static Slider Slider(string name, GameObject parent, float x = 0f, float y = 0f, float min = 0f, float max = 1f)
		{
			Slider slider = UI(name, parent, x, y).AddComponent<Slider>();
			slider.minValue = min;
			slider.maxValue = max;
			return slider;
		}

		/// <summary>
		/// The MainCamera tag lets Camera.main find this camera.
		/// </summary>
		public static Camera Camera(float x = 0f, float y = 0f)
		{
			Camera cam = Obj<Camera>("Main Camera", null, x, y);
			cam.gameObject.tag = "MainCamera";
			cam.gameObject.AddComponent<EDUCam>();
			return cam;
		}

		public static AudioClip Clip(string name, float length = 1f)
		{
			return new AudioClip(name, length);
		}

		/// <summary>
		/// Makes one clip per name, all with the same length, in the order of names.
		/// </summary>
		public static AudioClip[] Clips(float length, params string[] names)
		{
			AudioClip[] clips = new AudioClip[names.Length];
			for (int i = 0; i < names.Length; i++)
				clips[i] = Clip(names[i], length);
			return clips;
		}

		public static Animator Animator(GameObject go, params AnimationClip[] clips)
		{
			// An Animator already on go is reused. Its controller is replaced by one holding the
			// given clips.
			Animator animator = go.GetComponent<Animator>() ?? go.AddComponent<Animator>();
			animator.runtimeAnimatorController = new RuntimeAnimatorController(clips);
			return animator;
		}

		/// <summary>
		/// With a function name, the clip gets one event at time = length, that is, at its very
		/// end, carrying parameter as the string argument. For example, Anim("good_nano", 1f,
		/// "backToIdle") fires backToIdle at 1 second.
		/// </summary>
		public static AnimationClip Anim(string name, float length, string function = null, string parameter = null)
		{
			if (function == null)
				return new AnimationClip(name, length);
			return new AnimationClip(name, length, new AnimationEvent { time = length, functionName = function, stringParameter = parameter });
		}
	}
}

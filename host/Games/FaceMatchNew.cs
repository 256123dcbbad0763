// Scene of the two-stage face game: three top faces and three bottom faces, the three families, the scrolling face row, the number tiles.
using System.Linq;
using UnityEngine;
using SelbeRio.Visual;

namespace Host
{
	static class FaceMatchNewScene
	{
		/// <summary>
		/// The order red, brown, yellow is shared by the member names, by Family and by the people
		/// arrays the scenes pass in.
		/// </summary>
		internal static readonly string[] Families = { "red", "brown", "yellow" };
		/// <summary>
		/// Each family is followed by 0 to 8, giving 27 names: red0 to red8, then brown0 to brown8,
		/// then yellow0 to yellow8.
		/// </summary>
		internal static readonly string[] Members = Families.SelectMany(f => Enumerable.Range(0, 9).Select(k => f + k)).ToArray();
		/// <summary>
		/// Names the ten digit frames n0 to n9.
		/// </summary>
		internal static readonly string[] Digits = Host.Build.Names("n", 0, 10);

		internal static GameObject Seq(string name, GameObject parent, float x, float y, string[] frames, float w = 0f, float h = 0f, bool negative = false)
		{
			return Seq(Host.Build.Obj(name, parent, x, y), frames, w, h, negative);
		}

		/// <summary>
		/// When negative is set, every frame gets the Negative effect, and frames draw at order 1.
		/// A width of 0 or less adds no collider, and h is then unused.
		/// </summary>
		internal static GameObject Seq(GameObject go, string[] frames, float w, float h, bool negative)
		{
			Host.Build.Frames(go, frames, 1, frame => { if (negative) Host.Build.Add<_2dxFX_Negative>(frame); });
			if (w > 0f)
				Host.Build.Box(go, w, h);
			return go;
		}

		/// <summary>
		/// A plain sprite at sorting order 0.
		/// </summary>
		internal static GameObject Sprite(string name, GameObject parent = null, float x = 0f, float y = 0f)
		{
			GameObject go = Host.Build.Obj(name, parent, x, y);
			Host.Build.Sprite(go);
			return go;
		}

		/// <summary>
		/// Expects at least three family slots and at least ten entries in each people array. Each
		/// family object sits at the origin with ten inactive persons, x -1.5 to 1.65 in steps of
		/// 0.35, with odd k raised by 0.3.
		/// </summary>
		internal static void Family(GameObject[] families, GameObject[][] people)
		{
			for (int f = 0; f < 3; f++) {
				families[f] = Sprite(Families[f] + "Family");
				for (int k = 0; k < 10; k++)
					people[f][k] = Host.Build.Off(Sprite(Families[f] + "Person" + k, families[f], -1.5f + 0.35f * k, 0.3f * (k % 2)));
			}
		}

		/// <summary>
		/// Boards must be at least as long as numbers. Tiles step 1.5 from x -6 at y 5.6, each with
		/// a 1.3 by 1.2 box.
		/// </summary>
		static void Tiles(GameObject[] numbers, GameObject[] boards)
		{
			for (int i = 0; i < numbers.Length; i++) {
				boards[i] = Sprite("smallBoard" + i, null, -6f + 1.5f * i, 5.6f);
				numbers[i] = Seq("smallNr" + i, null, -6f + 1.5f * i, 5.6f, Digits, 1.3f, 1.2f);
				// Tile i gets index i + 1, so tile 0 gets 1 and tile 2 gets 3. With ten digit
				// frames, numbers must hold at most nine tiles for i + 1 to stay within n0 to n9.
				numbers[i].GetComponent<ObjectSequence>().CurrentChildIndex = (uint)(i + 1);
			}
		}

		[Scene("FaceMatchNew")]
		static void Build()
		{
			Host.Build.Camera();
			FaceMatchNew game = Host.Build.Obj<FaceMatchNew>("SCRIPT");
			game.bg = Host.Build.Clip("bg", 60f);
			game.goodFX = Host.Build.Clip("goodFX");
			game.badFX = Host.Build.Clip("badFX");
			game.clickFX = Host.Build.Clip("clickFX", 0.2f);
			game.bigEffect = Host.Build.Prefab("bigEffect");
			game.smallEffect = Host.Build.Prefab("smallEffect");
			game.clickEffect = Host.Build.Prefab("clickEffect");

			float[] slots = { -6.06f, 0.44f, 6.41f };
			for (int i = 0; i < 3; i++) {
				game.facesUpLvl1[i] = Seq("faceUp" + i, null, slots[i], 1.1f, Families, negative: true);
				game.facesDownLvl1[i] = Seq("faceDown" + i, null, -4.4f + 4.4f * i, -3.5f, Families, 3f, 2.5f);
				game.bigbackBoard[i] = Sprite("bigBoard" + i, null, slots[i] + 2.2f, 3.6f);
				game.bigNr[i] = Seq("bigNr" + i, null, slots[i] + 2.2f, 3.6f, Digits);
			}
			Family(game.allColorPeoples, new[] { game.redPeople, game.brownPeople, game.yellowPeople });
			Tiles(game.smallNr, game.smallbackBoard);

			game.arrow = Sprite("arrow", null, slots[0], 3.65f);
			game.leftArrow = Host.Build.SpriteBox("leftArrow", null, -8.8f, -4f, 0.8f, 1.5f);
			game.rightArrow = Host.Build.SpriteBox("rightArrow", null, 8.8f, -4f, 0.8f, 1.5f);
			// The second stage uses one prefab that holds all 27 member frames and one 3.5 by 2.5
			// box, in place of a row of separate faces.
			game.facesDownLvl2 = Seq(Host.Build.Prefab("face"), Members, 3.5f, 2.5f, true);
			game.lifeHUD = Host.Build.Lives(-8.5f, -1.5f);
		}
	}
}

/*
 * Tags a capitol child as lesson or game with a numeric ID and compares that pair with other
 * IElement values.
 */
using System;
using UnityEngine;

namespace SelbeRio.Interface.CapitolInterface {
    [ExecuteInEditMode]
    public class Element : MonoBehaviour,IElement {
        public CapElementType type;
        public int ElementID;
        public bool tryToResolve;
       

        public CapElementType getElementType() {
            return type;
        }

        public int getElementID() {
            return ElementID;
        }

        public bool isSameElementMetadata(IElement b) {
            if (b == null)
                return false;
            return b.getElementID() == ElementID && b.getElementType() == type;
        }

        void Update() {
            // Setting tryToResolve runs one pass. A name starting with "lesson" or "part" in any
            // case gives LESSON, "game" or "joc" gives GAME, and trailing digits give the ID, so
            // "Game12" becomes GAME 12. Without trailing digits the parse fails silently and the
            // ID is kept.
            if (tryToResolve) {
                if (gameObject.name.ToLower().StartsWith("lesson") || gameObject.name.ToLower().StartsWith("part")) {
                    type = CapElementType.LESSON;
                }
                if (gameObject.name.ToLower().StartsWith("game") || gameObject.name.ToLower().StartsWith("joc")) {
                    type = CapElementType.GAME;
                }

                try {
                    ElementID = int.Parse(System.Text.RegularExpressions.Regex.Match(gameObject.name, @"\d+$").Value);
                } catch {
                }
                tryToResolve = false;
            }

        }
    }
}

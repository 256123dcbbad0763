/*
 * Turns the children of its object whose names parse as integers into capitol elements: it removes
 * itself, sorts them by number, and alternates them so even positions become lesson elements with
 * box colliders and odd positions become game elements with circle colliders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using SelbeRio.Common;
using SelbeRio.Interface.CapitolInterface;

[ExecuteInEditMode]
public class CapButtonResolver : MonoBehaviour {

	// Use this for initialization
	public void Awake () {
        List<GameObject> elements = new List<GameObject>();
        // Only direct children whose names parse as integers are kept, so int.Parse in
        // compareNumberName cannot fail.
        foreach(Transform tr in this.gameObject.transform) {
            int v=0;
            if(Int32.TryParse(tr.name,out v)) {
                elements.Add(tr.gameObject);
            }
        }
        //first C=0 G=1...etc
        DestroyImmediate(this);//destroy to prefents endless loop
        elements.Sort(compareNumberName);
        Debug.Log(ArrayUtils.ArrayToString(elements.ToArray()));
        // Example: children 1, 2, 3, 4 become lesson 1, game 1, lesson 2, game 2, since count
        // rises only after a game.
        int count = 1;
        for (int i = 0; i < elements.Count; i++) {
            GameObject obj = elements[i];
            Element capElement = obj.AddComponent<Element>();
            if (i == 0 || (i % 2) == 0) {
                capElement.type=CapElementType.LESSON;
                capElement.ElementID = count;
                obj.AddComponent<BoxCollider2D>();
            } else {
                capElement.type =CapElementType.GAME;
                capElement.ElementID = count; 
                obj.AddComponent<CircleCollider2D>();
                count++;
            }
        }

    }

    int compareNumberName(GameObject a,GameObject b) {
        int numberA =int.Parse(a.name);
        int numberB =int.Parse(b.name);
        if (numberA == numberB)
            return 0;
        if (numberA < numberB)
            return -1;

        return 1;
    }
}

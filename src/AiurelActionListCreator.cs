/*
 * Rebuilds the six chapter action lists in the editor and stores them in the shared ProductConfig.
 * Because of ExecuteInEditMode, Update runs in the editor, and ticking generate starts one build
 * pass. Each chapter is a run of segments: a PART movie, a GAME_INTRO movie, sometimes a
 * GAME_DIFICULTY entry, a GAME PART entry and a NONE separator. Every chapter ends with one
 * closing movie that has no separator. The lists become arrays and replace the contents of
 * config.chapters in chapter order.
 */
using UnityEngine;
using System.Collections.Generic;
using SelbeRio;
using SelbeRio.Interface.InterfacePlayList;
using SelbeRio.Interface;

/// <summary>
/// Lets Update run while the editor is not in play mode, so toggling generate in the inspector is
/// enough to start a rebuild.
/// </summary>
[ExecuteInEditMode()]
public class AiurelActionListCreator : MonoBehaviour
{
    /// <summary>
    /// One-shot trigger, set from the inspector; Update clears it, so each tick of the box gives
    /// one generation pass.
    /// </summary>
    public bool generate = false;

    void Update()
    {
        // Checked every editor update; nothing is built while the flag is false.
        if (!generate)
            return;

        // Cleared before any building, so the flag is already false when the pass finishes, and it
        // stays false even if a later step throws.
        generate = false;

        /**
         * BEGIN CAP1
         * **/

		//PART1
		List<InterfaceAction> LIST1 = new List<InterfaceAction> ();
		// Segment layout used in every chapter: story movie (PART), game intro movie (GAME_INTRO),
		// game (PART), then a NONE entry with an empty id that closes the segment.
		LIST1.Add (new InterfaceAction (ActionType.MOVIE, "cap1part1", ActionSubType.PART));
		LIST1.Add (new InterfaceAction (ActionType.MOVIE, "c1i1", ActionSubType.GAME_INTRO));
		// A GAME_DIFICULTY entry comes just before the GAME PART entry and uses the same game id.
		// This happens only here, in chapter 2 part 4 and in chapter 5 parts 1 and 3.
		LIST1.Add (new InterfaceAction (ActionType.GAME, "cap1game1", ActionSubType.GAME_DIFICULTY));
		LIST1.Add (new InterfaceAction (ActionType.GAME, "cap1game1", ActionSubType.PART));
		// Separator closing the segment; anything that walks the list can use NONE entries as
		// segment boundaries.
		LIST1.Add (new InterfaceAction (ActionType.NONE, string.Empty, ActionSubType.NONE));

		//PART2
		LIST1.Add (new InterfaceAction (ActionType.MOVIE, "cap1part2", ActionSubType.PART));
		// Chapter 1 in total: first segment 5 entries, three more segments of 4, and the closing
		// movie, giving 18 elements.
		LIST1.Add (new InterfaceAction (ActionType.MOVIE, "c1i2", ActionSubType.GAME_INTRO));
		LIST1.Add (new InterfaceAction (ActionType.GAME, "cap1game2", ActionSubType.PART));	
		LIST1.Add (new InterfaceAction (ActionType.NONE, string.Empty, ActionSubType.NONE));

		//PART3
		LIST1.Add (new InterfaceAction (ActionType.MOVIE, "cap1part3", ActionSubType.PART));
		LIST1.Add (new InterfaceAction (ActionType.MOVIE, "c1i3", ActionSubType.GAME_INTRO));
		LIST1.Add (new InterfaceAction (ActionType.GAME, "cap1game3", ActionSubType.PART));
		LIST1.Add (new InterfaceAction (ActionType.NONE, string.Empty, ActionSubType.NONE));

		//PART4
		LIST1.Add (new InterfaceAction (ActionType.MOVIE, "cap1part4", ActionSubType.PART));
		LIST1.Add (new InterfaceAction (ActionType.MOVIE, "c1i4", ActionSubType.GAME_INTRO));
		LIST1.Add (new InterfaceAction (ActionType.GAME, "cap1game4", ActionSubType.PART));
		LIST1.Add (new InterfaceAction (ActionType.NONE, string.Empty, ActionSubType.NONE));

		//FINALPART
		LIST1.Add (new InterfaceAction (ActionType.MOVIE, "cap1part5", ActionSubType.PART));

		/**
         * END CAP1
         * **/

        /**
         * BEGIN CAP2
         * **/

		//PART1
		List<InterfaceAction> LIST2 = new List<InterfaceAction> ();
		// Chapter 2 keeps the same layout; its extra difficulty entry is in part 4 rather than
		// part 1.
		LIST2.Add (new InterfaceAction (ActionType.MOVIE, "cap2part1", ActionSubType.PART));	
		LIST2.Add (new InterfaceAction (ActionType.MOVIE, "c2i1", ActionSubType.GAME_INTRO));	
		LIST2.Add (new InterfaceAction (ActionType.GAME, "cap2game1", ActionSubType.PART));	
		LIST2.Add (new InterfaceAction (ActionType.NONE, string.Empty, ActionSubType.NONE));

		//PART2
		LIST2.Add (new InterfaceAction (ActionType.MOVIE, "cap2part2", ActionSubType.PART));	
		LIST2.Add (new InterfaceAction (ActionType.MOVIE, "c2i2", ActionSubType.GAME_INTRO));	
		LIST2.Add (new InterfaceAction (ActionType.GAME, "cap2game2", ActionSubType.PART));
		LIST2.Add (new InterfaceAction (ActionType.NONE, string.Empty, ActionSubType.NONE));

		//PART3
		LIST2.Add (new InterfaceAction (ActionType.MOVIE, "cap2part3", ActionSubType.PART));	
		LIST2.Add (new InterfaceAction (ActionType.MOVIE, "c2i3", ActionSubType.GAME_INTRO));	
		LIST2.Add (new InterfaceAction (ActionType.GAME, "cap2game3", ActionSubType.PART));
		LIST2.Add (new InterfaceAction (ActionType.NONE, string.Empty, ActionSubType.NONE));

		//PART4
		LIST2.Add (new InterfaceAction (ActionType.MOVIE, "cap2part4", ActionSubType.PART));	
		LIST2.Add (new InterfaceAction (ActionType.MOVIE, "c2i4", ActionSubType.GAME_INTRO));	
		// Difficulty entry for cap2game4, placed just before that game's PART entry; it makes part
		// 4 five entries long, and chapter 2 totals 4+4+4+5+1 = 18 elements.
		LIST2.Add (new InterfaceAction (ActionType.GAME, "cap2game4", ActionSubType.GAME_DIFICULTY));	
		LIST2.Add (new InterfaceAction (ActionType.GAME, "cap2game4", ActionSubType.PART));
		LIST2.Add (new InterfaceAction (ActionType.NONE, string.Empty, ActionSubType.NONE));

		//PART5 | FINAL
		LIST2.Add (new InterfaceAction (ActionType.MOVIE, "cap2part5", ActionSubType.PART));	

		/**
         * END CAP2
         * **/

        /**
         * BEGIN CAP3
         * **/

        //PART1
		List<InterfaceAction> LIST3 = new List<InterfaceAction> ();
		// Chapter 3 has no difficulty entries: four segments of 4 plus the closing movie gives 17
		// elements.
		LIST3.Add (new InterfaceAction (ActionType.MOVIE, "cap3part1", ActionSubType.PART));	
		LIST3.Add (new InterfaceAction (ActionType.MOVIE, "c3i1", ActionSubType.GAME_INTRO));	
		LIST3.Add (new InterfaceAction (ActionType.GAME, "cap3game1", ActionSubType.PART));
		LIST3.Add (new InterfaceAction (ActionType.NONE, string.Empty, ActionSubType.NONE));

		//PART2
		LIST3.Add (new InterfaceAction (ActionType.MOVIE, "cap3part2", ActionSubType.PART));	
		LIST3.Add (new InterfaceAction (ActionType.MOVIE, "c3i2", ActionSubType.GAME_INTRO));	
		LIST3.Add (new InterfaceAction (ActionType.GAME, "cap3game2", ActionSubType.PART));	
		LIST3.Add (new InterfaceAction (ActionType.NONE, string.Empty, ActionSubType.NONE));
	
		//PART3
		LIST3.Add (new InterfaceAction (ActionType.MOVIE, "cap3part3", ActionSubType.PART));	
		LIST3.Add (new InterfaceAction (ActionType.MOVIE, "c3i3", ActionSubType.GAME_INTRO));	
		LIST3.Add (new InterfaceAction (ActionType.GAME, "cap3game3", ActionSubType.PART));
		LIST3.Add (new InterfaceAction (ActionType.NONE, string.Empty, ActionSubType.NONE));

		//PART4
		LIST3.Add (new InterfaceAction (ActionType.MOVIE, "cap3part4", ActionSubType.PART));	
		LIST3.Add (new InterfaceAction (ActionType.MOVIE, "c3i4", ActionSubType.GAME_INTRO));	
		LIST3.Add (new InterfaceAction (ActionType.GAME, "cap3game4", ActionSubType.PART));
		LIST3.Add (new InterfaceAction (ActionType.NONE, string.Empty, ActionSubType.NONE));

		//PART5 | FINAL
		LIST3.Add (new InterfaceAction (ActionType.MOVIE, "cap3part5", ActionSubType.PART));	

		/**
        * END CAP3
        * **/

		 /**
         * BEGIN CAP4
         * **/

        //PART1
		List<InterfaceAction> LIST4 = new List<InterfaceAction> ();
		// Chapter 4 has the same plain layout as chapter 3, also 17 elements.
		LIST4.Add (new InterfaceAction (ActionType.MOVIE, "cap4part1", ActionSubType.PART));	
		LIST4.Add (new InterfaceAction (ActionType.MOVIE, "c4i1", ActionSubType.GAME_INTRO));	
		LIST4.Add (new InterfaceAction (ActionType.GAME, "cap4game1", ActionSubType.PART));
		LIST4.Add (new InterfaceAction (ActionType.NONE, string.Empty, ActionSubType.NONE));

		//PART2
		LIST4.Add (new InterfaceAction (ActionType.MOVIE, "cap4part2", ActionSubType.PART));	
		LIST4.Add (new InterfaceAction (ActionType.MOVIE, "c4i2", ActionSubType.GAME_INTRO));	
		LIST4.Add (new InterfaceAction (ActionType.GAME, "cap4game2", ActionSubType.PART));	
		LIST4.Add (new InterfaceAction (ActionType.NONE, string.Empty, ActionSubType.NONE));
	
		//PART3
		LIST4.Add (new InterfaceAction (ActionType.MOVIE, "cap4part3", ActionSubType.PART));	
		LIST4.Add (new InterfaceAction (ActionType.MOVIE, "c4i3", ActionSubType.GAME_INTRO));	
		LIST4.Add (new InterfaceAction (ActionType.GAME, "cap4game3", ActionSubType.PART));
		LIST4.Add (new InterfaceAction (ActionType.NONE, string.Empty, ActionSubType.NONE));

		//PART4
		LIST4.Add (new InterfaceAction (ActionType.MOVIE, "cap4part4", ActionSubType.PART));	
		LIST4.Add (new InterfaceAction (ActionType.MOVIE, "c4i4", ActionSubType.GAME_INTRO));	
		LIST4.Add (new InterfaceAction (ActionType.GAME, "cap4game4", ActionSubType.PART));
		LIST4.Add (new InterfaceAction (ActionType.NONE, string.Empty, ActionSubType.NONE));

		//PART5 | FINAL
		LIST4.Add (new InterfaceAction (ActionType.MOVIE, "cap4part5", ActionSubType.PART));	

		/**
        * END CAP4
        * **/

		/**
        * BEGIN CAP5
        * **/

        //PART1
		List<InterfaceAction> LIST5 = new List<InterfaceAction> ();
		// Chapter 5 has only three segments, and the fourth movie is its closing one. With
		// difficulty entries in parts 1 and 3 it totals 5+4+5+1 = 15 elements.
		LIST5.Add (new InterfaceAction (ActionType.MOVIE, "cap5part1", ActionSubType.PART));	
		LIST5.Add (new InterfaceAction (ActionType.MOVIE, "c5i1", ActionSubType.GAME_INTRO));	
		// Difficulty entry for cap5game1, ahead of its PART entry.
		LIST5.Add (new InterfaceAction (ActionType.GAME, "cap5game1", ActionSubType.GAME_DIFICULTY));	
		LIST5.Add (new InterfaceAction (ActionType.GAME, "cap5game1", ActionSubType.PART));	
		LIST5.Add (new InterfaceAction (ActionType.NONE, string.Empty, ActionSubType.NONE));	

		//PART2
		LIST5.Add (new InterfaceAction (ActionType.MOVIE, "cap5part2", ActionSubType.PART));	
		LIST5.Add (new InterfaceAction (ActionType.MOVIE, "c5i2", ActionSubType.GAME_INTRO));	
		LIST5.Add (new InterfaceAction (ActionType.GAME, "cap5game2", ActionSubType.PART));	
		LIST5.Add (new InterfaceAction (ActionType.NONE, string.Empty, ActionSubType.NONE));
	
		//PART3
		LIST5.Add (new InterfaceAction (ActionType.MOVIE, "cap5part3", ActionSubType.PART));	
		LIST5.Add (new InterfaceAction (ActionType.MOVIE, "c5i3", ActionSubType.GAME_INTRO));	
		// Second difficulty entry in this chapter, for cap5game3.
		LIST5.Add (new InterfaceAction (ActionType.GAME, "cap5game3", ActionSubType.GAME_DIFICULTY));	
		LIST5.Add (new InterfaceAction (ActionType.GAME, "cap5game3", ActionSubType.PART));	
		LIST5.Add (new InterfaceAction (ActionType.NONE, string.Empty, ActionSubType.NONE));

		//PART4
		LIST5.Add (new InterfaceAction (ActionType.MOVIE, "cap5part4", ActionSubType.PART));	

		/**
        * END CAP5
        * **/

		/**
        * BEGIN CAP6
        * **/

        //PART1
		List<InterfaceAction> LIST6 = new List<InterfaceAction> ();
		// Chapter 6 follows the plain four-segment layout, 17 elements.
		LIST6.Add (new InterfaceAction (ActionType.MOVIE, "cap6part1", ActionSubType.PART));	
		LIST6.Add (new InterfaceAction (ActionType.MOVIE, "c6i1", ActionSubType.GAME_INTRO));	
		LIST6.Add (new InterfaceAction (ActionType.GAME, "cap6game1", ActionSubType.PART));	
		LIST6.Add (new InterfaceAction (ActionType.NONE, string.Empty, ActionSubType.NONE));

		//PART2
		LIST6.Add (new InterfaceAction (ActionType.MOVIE, "cap6part2", ActionSubType.PART));	
		LIST6.Add (new InterfaceAction (ActionType.MOVIE, "c6i2", ActionSubType.GAME_INTRO));	
		LIST6.Add (new InterfaceAction (ActionType.GAME, "cap6game2", ActionSubType.PART));	
		LIST6.Add (new InterfaceAction (ActionType.NONE, string.Empty, ActionSubType.NONE));
	
		//PART3
		LIST6.Add (new InterfaceAction (ActionType.MOVIE, "cap6part3", ActionSubType.PART));	
		LIST6.Add (new InterfaceAction (ActionType.MOVIE, "c6i3", ActionSubType.GAME_INTRO));	
		LIST6.Add (new InterfaceAction (ActionType.GAME, "cap6game3", ActionSubType.PART));	
		LIST6.Add (new InterfaceAction (ActionType.NONE, string.Empty, ActionSubType.NONE));

		//PART4
		LIST6.Add (new InterfaceAction (ActionType.MOVIE, "cap6part4", ActionSubType.PART));	
		LIST6.Add (new InterfaceAction (ActionType.MOVIE, "c6i4", ActionSubType.GAME_INTRO));	
		LIST6.Add (new InterfaceAction (ActionType.GAME, "cap6game4", ActionSubType.PART));	
		LIST6.Add (new InterfaceAction (ActionType.NONE, string.Empty, ActionSubType.NONE));

		//PART5 | FINAL
		LIST6.Add (new InterfaceAction (ActionType.MOVIE, "cap6part5", ActionSubType.PART));	

		/**
        * END CAP6
        * **/
	
		InterfaceAction[][] cList = new InterfaceAction[][] 
		{
			LIST1.ToArray (), LIST2.ToArray (), LIST3.ToArray (), LIST4.ToArray (), LIST5.ToArray (), LIST6.ToArray ()
		};

        // The config object from getInstance is changed in place; nothing here saves it, so the
        // results live wherever that instance is kept.
        ProductConfig config = ProductConfig.getInstance();
       
        // Creates the list on first use so the Clear and Add calls below never run on null.
        if(config.chapters == null)
            config.chapters = new List<CapitolList>();
        // Clearing makes each pass replace the chapters instead of appending to them; without it,
        // two generations would leave twelve entries.
        config.chapters.Clear();

		// The bound of 6 must match the number of arrays in cList: a larger bound indexes past the
		// end and a smaller one leaves chapters out.
		for (int i=0;i<6;i++) 
		{
			// The constructor is given the element count (18 for chapter 1), and elements is then
			// set to the built array of that same length.
			CapitolList c =  new CapitolList (cList [i].Length);
			c.elements = cList [i];
			// Insertion order sets chapter order: index 0 holds chapter 1 and index 5 holds
			// chapter 6.
			config.chapters.Add (c);
		}

        // Printed only after all six chapters are stored, so it confirms a full pass.
        Debug.Log("Done generation!");
    }
}

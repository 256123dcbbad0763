/*
 * Holds the chosen difficulty, which DificultySelector sets to 0 or 1.
 */
using SelbeRio.Events;
using SelbeRio.Interface.Data;
using SelbeRio.Interface.Navigation;
using UnityEngine;

namespace SelbeRio.Interface
{
    public class DificultyLevel
    {

        public static int SelectedDifficulty = 0;

    }
}

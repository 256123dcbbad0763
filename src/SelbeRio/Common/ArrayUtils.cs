using System;
using System.Collections.Generic;
using UnityEngine;

namespace SelbeRio.Common
{
    /// <summary>
    /// lastOrder is shared static state. Any randomize or randomizeList call overwrites it, and the
    /// SameOrder methods replay it.
    /// </summary>
    public class ArrayUtils
    {
        public static int[] lastOrder;

        public static void randomize<T>(ref T[] arrToRandomize)
        {
            ArrayUtils.lastOrder = new int[arrToRandomize.Length];
            // Each position is swapped with a random index from itself to the end (Range's int
            // maximum is exclusive), so every order is equally likely. Each index is recorded so the
            // same swaps can be replayed on a parallel array. An empty array leaves an empty lastOrder.
            for (int i = 0; i < arrToRandomize.Length; i++)
            {
                T temp = arrToRandomize[i];
                int randomIndex = UnityEngine.Random.Range(i, arrToRandomize.Length);
                ArrayUtils.lastOrder[i] = randomIndex;
                arrToRandomize[i] = arrToRandomize[randomIndex];
                arrToRandomize[randomIndex] = temp;
            }
        }

        public static void randomizeList<T>(ref List<T> listToRandomize)
        {
            ArrayUtils.lastOrder = new int[listToRandomize.Count];
            for (int i = 0; i < listToRandomize.Count; i++)
            {
                T temp = listToRandomize[i];
                int randomIndex = UnityEngine.Random.Range(i, listToRandomize.Count);
                ArrayUtils.lastOrder[i] = randomIndex;
                listToRandomize[i] = listToRandomize[randomIndex];
                listToRandomize[randomIndex] = temp;
            }
        }

        /// <summary>
        /// Repeats the last shuffle's swaps, so two parallel arrays shuffled one after the other
        /// keep their pairs aligned. Example: names then sounds. It works after either an array or
        /// a list shuffle, and lastOrder stays unchanged.
        /// </summary>
        public static void randomizeSameOrder<T>(ref T[] arrToRandomize)
        {
            if(ArrayUtils.lastOrder == null)
            {
                throw new System.Exception("You need to use randomize first to use randomizeSameOrder!");
            }
            if(ArrayUtils.lastOrder.Length != arrToRandomize.Length)
            {
                throw new System.Exception("The given array needs to be same length as previously randomized array!");
            }

            for (int i = 0; i < arrToRandomize.Length; i++)
            {
                T temp = arrToRandomize[i];
                int randomIndex = lastOrder[i];
                arrToRandomize[i] = arrToRandomize[randomIndex];
                arrToRandomize[randomIndex] = temp;
            }
        }

        /// <summary>
        /// The list counterpart of randomizeSameOrder, with the same length requirement.
        /// </summary>
        public static void randomizeListSameOrder<T>(ref List<T> listToRandomize)
        {
            if (ArrayUtils.lastOrder == null)
            {
                throw new System.Exception("You need to use randomize first to use randomizeListSameOrder!");
            }
            if (ArrayUtils.lastOrder.Length != listToRandomize.Count)
            {
                throw new System.Exception("The given list needs to be same length as previously randomized list!");
            }

            for (int i = 0; i < listToRandomize.Count; i++)
            {
                T temp = listToRandomize[i];
                int randomIndex = ArrayUtils.lastOrder[i];
                listToRandomize[i] = listToRandomize[randomIndex];
                listToRandomize[randomIndex] = temp;
            }
        }

        public static void printArray<T>(T[] arrToPrint)
        {
            UnityEngine.Debug.Log(ArrayUtils.ArrayToString<T>(arrToPrint));
        }

        public static void printList<T>(List<T> arrToPrint)
        {
            UnityEngine.Debug.Log(ArrayUtils.ArrayToString<T>(arrToPrint.ToArray()));
        }

        /// <summary>
        /// Compares two array without taking into account the order
        /// </summary>
        /// <typeparam name="T">The type of the arrays, it must be able to compare them</typeparam>
        /// <param name="array1">First array</param>
        /// <param name="array2">Second array</param>
        /// <returns>True if the arrays are basically the same</returns>
        public static bool compareArrays<T>(T[] array1, T[] array2)
        {
            // Only checks that each element of array1 occurs somewhere in array2; counts are not
            // compared. {1,1,2} against {1,2,2} returns true.
            if (array1.Length != array2.Length)
            {
                return false;
            }
            for (int i = 0; i < array1.Length; i++)
            {
                if (Array.IndexOf(array2, array1[i]) == -1)
                {
                    return false;
                }
            }
            return true;

        }

        /// <summary>
        /// Compares two array taking into account the order
        /// </summary>
        /// <typeparam name="T">The type of the arrays, it must be able to compare them</typeparam>
        /// <param name="array1">First array</param>
        /// <param name="array2">Second array</param>
        /// <returns>True if the arrays are the same</returns>
        public static bool compareOrderedArrays<T>(T[] array1, T[] array2)
        {
            if (array1.Length != array2.Length)
            {
                return false;
            }
            for (int i = 0; i < array1.Length; i++)
            {
                // Uses the type's Equals, so value types and overridden equality compare by value.
                if (!System.Collections.Generic.EqualityComparer<T>.Default.Equals(array1[i], array2[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Gets all the common elements between the two given arrays
        /// </summary>
        /// <typeparam name="T">The type of the arrays, it must be able to compare them</typeparam>
        /// <param name="array1">First array</param>
        /// <param name="array2">Second array</param>
        /// <returns>A list of the common elements</returns>
        public static List<T> getCommonElements<T>(T[] array1, T[] array2)
        {
            List<T> commonElements = new List<T>();
            // Follows array1's order and keeps its duplicates: {1,1,2} and {1} give [1,1].
            for (int i = 0; i < array1.Length; i++)
            {
                if (Array.IndexOf(array2, array1[i]) != -1)
                {
                    commonElements.Add(array1[i]);
                }
            }
            return commonElements;
        }

        public static string ArrayToString<T>(T[] array)
        {
            return ArrayToString<T>(array, ",");
        }

        public static string ArrayToString<T>(T[] array, string separator)
        {
            // Example: {1,2,3} gives "1,2,3". Every element is converted with ToString.
            string[] outArr = new string[array.Length];
            for (int i = 0; i < array.Length; i++)
            {
                outArr[i] = array[i].ToString();
            }

            return String.Join(separator, outArr);
        }
    }
}

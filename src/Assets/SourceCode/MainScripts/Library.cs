/*
 * Holds the random-number and colour helpers used by the game scripts. GenerateUniqueRandom fills
 * an array of amount distinct integers, drawing again whenever a value is already taken.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class Library
{
    ///<param name="amount">Count</param>
    ///<param name="min">Minimum value</param>
    ///<param name="max">Maximum value</param>
    #region GenerateUniqueRandomVars

    public int[] GenerateUniqueRandom(int amount, int min, int max)
    {
        int[] arr = new int[amount];
        for (int i = 0; i < amount; i++)
        {
            bool nextTry = false;
            while (!nextTry)
            {
                // The integer Random.Range excludes max, so values fall in [min, max); that range
                // must hold at least amount values, or this loop never ends.
                int nextTemp = Random.Range(min, max);
                int j = 0;
                for (j = 0; j < i; j++)
                {
                    if (nextTemp == arr[j])
                        break;
                }
                if (j == i)
                {
                    // we iterated the whole "arr" array, so "nextTemp" isn't in the array yet.
                    arr[i] = nextTemp;
                    nextTry = true;
                }
            }
        }
        return arr;
    }
    #endregion
    #region Colors
    /// <summary>
    /// RGBA components from 0 to 1; InGameObjectColorTransparent has zero alpha, which ActionEngine
    /// uses to hide the circle numbers.
    /// </summary>
    public Color DefaultColor = new Color(0.29803923f, 0.36078432f, 0.65882355f, 1f);
    public Color WinColor = new Color(0.16862746f, 0.7764706f, 0.41568628f, 1f);
    public Color LoseColor = new Color(0.9882353f, 0.45490196f, 0.45490196f, 1f);
    public Color InGameObjectColor = new Color(1, 1, 1, 1f);
    public Color InGameObjectColorTransparent = new Color(1, 1, 1, 0);
    #endregion
}

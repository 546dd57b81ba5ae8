/*
 * Returns every integer from min to max inclusive exactly once in random order, by taking random
 * entries out of a shrinking list.
 */
using UnityEngine;
using System.Collections.Generic;

public class DFMath 
{	
    public static int[] GetShuffle(int min, int max)
    {
        // With max one below min the result is empty. A lower max makes the array size negative,
        // and the allocation throws.
        int iCount = max - min + 1;
        int[] Numbers = new int[iCount];

        List<int> lNumberList = new List<int>();

        for (int iCnt = min; iCnt <= max; iCnt++)
        {
            lNumberList.Add(iCnt);
        }

        for (int iArray = 0; iArray < iCount; iArray++)
        {
            // The int overload's upper bound is exclusive, so any remaining entry can be drawn.
            int iTable = UnityEngine.Random.Range(0, lNumberList.Count);

            Numbers[iArray] = lNumberList[iTable];
            lNumberList.RemoveAt(iTable);
        }

        return Numbers;
    }
}

/*
 * Maps seed phrases to numbers, and maps a number back to a phrase. It reduces the number modulo
 * the entry count to a position, then walks the key enumeration to reach that position.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SeedTable : MonoBehaviour
{
    public Dictionary<string, float> symbolsToNumbers;

    // Use this for initialization
    void Start()
    {
        // Built in Start, so any lookup made before Start runs meets a null dictionary; Add throws
        // on a repeated key.
        symbolsToNumbers = new Dictionary<string, float>();
        symbolsToNumbers.Add("blue umbrella", 200.33f);
        symbolsToNumbers.Add("white umbrella", 0.55f);
        symbolsToNumbers.Add("yellow teapot", 5f);
        symbolsToNumbers.Add("yellow umbrella", 1117f);
        symbolsToNumbers.Add("blue teapot", 250.88f);
        symbolsToNumbers.Add("yellow sun", 126.11f);
        symbolsToNumbers.Add("white sun", 13f);
        symbolsToNumbers.Add("green sun", 60f);
        symbolsToNumbers.Add("green teapot", 6.66f);
    }


    public string FloatToName(float number)
    {
        return GetKey(FloatToIndex(number));
    }

    public string FloatToCheckName(float number)
    {
        // For example, 5 becomes 15, and 15 % 9 gives 6, so the result is the seventh key
        // enumerated.
        return GetKey((int)(number * 3 % symbolsToNumbers.Count));
    }

    private int FloatToIndex(float number)
    {
        // Float remainder and then truncation: 200.33 % 9 is about 2.33, which gives 2. A negative
        // input gives a negative index.
        return (int)(number % symbolsToNumbers.Count);
    }

    private string GetKey(int index)
    {
        int counter = 0;
        foreach (string name in symbolsToNumbers.Keys)
        {
            if (counter == index)
                return name;
            counter++;
        }
        // Reached when the index is negative or not below Count.
        return string.Empty;
    }
}

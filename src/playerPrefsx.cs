using System;
using System.Text;
using UnityEngine;

// Keeps arrays in PlayerPrefs, each under the key it is given: every item is followed by a comma, and a string
// item is kept in Base64, so that spaces and commas in it come back as they went in. A key never set reads as an empty array.
[System.Serializable]
public class playerPrefsx : MonoBehaviour
{
    public static int[] GetIntArray(string key)
    {
        // A stored item that is not a whole number throws FormatException.
        return Array.ConvertAll(GetItems(key), int.Parse);
    }

    public static void SetIntArray(string key, int[] intArray)
    {
        SetItems(key, Array.ConvertAll(intArray, value => value.ToString()));
    }

    public static string[] GetStringArray(string key)
    {
        return Array.ConvertAll(GetItems(key), item => Encoding.UTF8.GetString(Convert.FromBase64String(item)));
    }

    public static void SetStringArray(string key, string[] stringArray)
    {
        // Base64 holds no comma, so an item never splits.
        SetItems(key, Array.ConvertAll(stringArray, value => Convert.ToBase64String(Encoding.UTF8.GetBytes(value))));
    }

    private static string[] GetItems(string key)
    {
        var items = PlayerPrefs.GetString(key).Split(',');
        // Drops the empty piece after the last comma: "3,7," gives 3 and 7, and an unset key's ""
        // gives none.
        return items[..^1];
    }

    private static void SetItems(string key, string[] items)
    {
        PlayerPrefs.SetString(key, string.Concat(Array.ConvertAll(items, item => item + ",")));
    }

    public virtual void Main()
    {
    }
}

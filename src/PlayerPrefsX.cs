/*
 * Stores arrays and Vector3 values in PlayerPrefs as one string per key: numbers and bools joined
 * with '|', strings with '\n' or a given separator. Setters return false for an empty array or
 * when SetString throws. Getters return an empty array for a missing key, and the overloads with
 * defaults return defaultSize copies of defaultValue instead.
 */
using UnityEngine;
using System;
using System.Text;

public static class PlayerPrefsX {

    /// <summary>
    /// Saved as a three-element float array.
    /// </summary>
    public static bool SetVector3(string key, Vector3 vector)
    {
        return SetFloatArray(key, new float[] {
            vector.x,
            vector.y,
            vector.z
        });
    }

    public static Vector3 GetVector3(string key)
    {
        float[] vector = GetFloatArray(key);
        // A missing key gives an empty array, so this also returns Vector3.zero when nothing was
        // saved.
        if (vector.Length < 3)
            return Vector3.zero;
        return new Vector3(vector[0], vector[1], vector[2]);
    }

    public static bool SetBoolArray(string key, params bool[] boolArray)
    {
        // Empty input is refused, because an empty stored string would not read back as an empty
        // array.
        if (boolArray.Length == 0)
            return false;
        StringBuilder boolBuilder = new StringBuilder();
        // Every element but the last gets a trailing '|', so [true, false] becomes "True|False"
        // with no separator at the end.
        for (int i = 0; i < boolArray.Length - 1; i++)
            boolBuilder.Append(boolArray[i]).Append("|");
        boolBuilder.Append(boolArray[boolArray.Length - 1]);
        try
        {
            PlayerPrefs.SetString(key, boolBuilder.ToString());
        }
        catch (Exception)
        {
            return false;
        }
        return true;
    }

    public static bool[] GetBoolArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            string[] boolStringArray = PlayerPrefs.GetString(key).Split('|');
            bool[] boolArray = new bool[boolStringArray.Length];
            for (int i = 0; i < boolStringArray.Length; i++)
                boolArray[i] = Convert.ToBoolean(boolStringArray[i]);
            return boolArray;
        }
        return new bool[0];
    }

    public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize)
    {
        if (!PlayerPrefs.HasKey(key))
        {
            bool[] boolArray = new bool[defaultSize];
            for (int i = 0; i < defaultSize; i++)
                boolArray[i] = defaultValue;
            return boolArray;
        }
        // When the key exists, the defaults are ignored and the stored length comes back.
        return GetBoolArray(key);
    }

    public static bool SetIntArray(string key, params int[] intArray)
    {
        if (intArray.Length == 0)
            return false;
        StringBuilder intBuilder = new StringBuilder();
        // Example: [3, 10, 7] is stored as "3|10|7".
        for (int i = 0; i < intArray.Length - 1; i++)
            intBuilder.Append(intArray[i]).Append("|");
        intBuilder.Append(intArray[intArray.Length - 1]);
        try
        {
            PlayerPrefs.SetString(key, intBuilder.ToString());
        }
        catch (Exception)
        {
            return false;
        }
        return true;
    }

    public static int[] GetIntArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            string[] intStringArray = PlayerPrefs.GetString(key).Split('|');
            int[] intArray = new int[intStringArray.Length];
            for (int i = 0; i < intStringArray.Length; i++)
                intArray[i] = Convert.ToInt32(intStringArray[i]);
            return intArray;
        }
        return new int[0];
    }


    public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
    {
        if (!PlayerPrefs.HasKey(key))
        {
            int[] intArray = new int[defaultSize];
            for (int i = 0; i < defaultSize; i++)
                intArray[i] = defaultValue;
            return intArray;
        }
        // When the key exists, the defaults are ignored.
        return GetIntArray(key);
    }

    public static bool SetFloatArray(string key, params float[] floatArray)
    {
        if (floatArray.Length == 0)
            return false;
        StringBuilder floatBuilder = new StringBuilder();
        for (int i = 0; i < floatArray.Length - 1; i++)
            floatBuilder.Append(floatArray[i]).Append("|");
        floatBuilder.Append(floatArray[floatArray.Length - 1]);
        try
        {
            PlayerPrefs.SetString(key, floatBuilder.ToString());
        }
        catch (Exception)
        {
            return false;
        }
        return true;
    }

    public static float[] GetFloatArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            string[] floatStringArray = PlayerPrefs.GetString(key).Split('|');
            float[] floatArray = new float[floatStringArray.Length];
            for (int i = 0; i < floatStringArray.Length; i++)
                floatArray[i] = Convert.ToSingle(floatStringArray[i]);
            return floatArray;
        }
        return new float[0];
    }

    public static float[] GetFloatArray(string key, float defaultValue, int defaultSize)
    {
        if (!PlayerPrefs.HasKey(key))
        {
            float[] floatArray = new float[defaultSize];
            for (int i = 0; i < defaultSize; i++)
                floatArray[i] = defaultValue;
            return floatArray;
        }
        return GetFloatArray(key);
    }


    public static bool SetStringArray(string key, char separator, params string[] stringArray)
    {
        if (stringArray.Length == 0)
            return false;
        try
        {
            // Elements are joined as they are, so an element that contains the separator reads
            // back split into several.
            PlayerPrefs.SetString(key, String.Join(separator.ToString(), stringArray));
        }
        catch (Exception)
        {
            return false;
        }
        return true;
    }

    public static bool SetStringArray(string key, params string[] stringArray)
    {
        // Uses '\n', matching the GetStringArray overloads that take no separator.
        return SetStringArray(key, '\n', stringArray);
    }

    public static string[] GetStringArray(string key, char separator)
    {
        if (PlayerPrefs.HasKey(key))
            return PlayerPrefs.GetString(key).Split(separator);
        return new string[0];
    }

    public static string[] GetStringArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
            return PlayerPrefs.GetString(key).Split('\n');
        return new string[0];
    }

    public static string[] GetStringArray(string key, char separator, string defaultValue, int defaultSize)
    {
        // When the key exists, the defaults are ignored and the stored elements are returned.
        if (PlayerPrefs.HasKey(key))
            return PlayerPrefs.GetString(key).Split(separator);
        string[] stringArray = new string[defaultSize];
        for (int i = 0; i < defaultSize; i++)
            stringArray[i] = defaultValue;
        return stringArray;
    }


    public static string[] GetStringArray(string key, string defaultValue, int defaultSize)
    {
        return GetStringArray(key, '\n', defaultValue, defaultSize);
    }
}

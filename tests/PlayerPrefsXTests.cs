/*
 * Stores bool, int, float and string arrays and a Vector3 through PlayerPrefsX, then reads them
 * back. It checks that an empty array is refused and that missing keys return the given default
 * value repeated to the given length, or an empty array or zero vector without one.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in holds one global scene and one save folder.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PlayerPrefsXTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test sets its own unused folder in
    /// PERSISTENT_DATA_PATH before touching any prefs.
    /// </summary>
    public PlayerPrefsXTests()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
    }

    [Fact]
    public void ArraysAndVectorsComeBackAsStored()
    {
        Assert.True(PlayerPrefsX.SetBoolArray("bools", true, false, true));
        Assert.True(PlayerPrefsX.SetIntArray("ints", 1, -2, 3));
        Assert.True(PlayerPrefsX.SetFloatArray("floats", 0.5f, -1.25f));
        Assert.True(PlayerPrefsX.SetStringArray("lines", "a", "b c"));
        // Joined with a given separator; it must be read back with the same one.
        Assert.True(PlayerPrefsX.SetStringArray("csv", ',', "x", "y"));
        Assert.True(PlayerPrefsX.SetVector3("position", new Vector3(1, 2.5f, -3)));

        Assert.Equal(new[] { true, false, true }, PlayerPrefsX.GetBoolArray("bools"));
        // A stored array wins over the default: three values come back, not five sevens... five
        // zeros.
        Assert.Equal(new[] { 1, -2, 3 }, PlayerPrefsX.GetIntArray("ints", 0, 5));
        Assert.Equal(new[] { 0.5f, -1.25f }, PlayerPrefsX.GetFloatArray("floats"));
        Assert.Equal(new[] { "a", "b c" }, PlayerPrefsX.GetStringArray("lines"));
        Assert.Equal(new[] { "x", "y" }, PlayerPrefsX.GetStringArray("csv", ','));
        Assert.Equal(new Vector3(1, 2.5f, -3), PlayerPrefsX.GetVector3("position"));
    }

    [Fact]
    public void EmptyArraysAreNotStoredAndMissingKeysGiveTheDefaults()
    {
        // An empty array returns false and leaves no key behind.
        Assert.False(PlayerPrefsX.SetIntArray("ints"));
        Assert.False(PlayerPrefs.HasKey("ints"));

        Assert.Empty(PlayerPrefsX.GetIntArray("ints"));
        // A missing key with default 7 and length 2 gives two sevens.
        Assert.Equal(new[] { 7, 7 }, PlayerPrefsX.GetIntArray("ints", 7, 2));
        Assert.Equal(new[] { true, true, true }, PlayerPrefsX.GetBoolArray("bools", true, 3));
        Assert.Equal(new[] { 0.5f }, PlayerPrefsX.GetFloatArray("floats", 0.5f, 1));
        Assert.Equal(new[] { "-", "-" }, PlayerPrefsX.GetStringArray("lines", "-", 2));
        Assert.Equal(Vector3.zero, PlayerPrefsX.GetVector3("position"));
    }
}

/*
 * Holds a mute flag and three volume levels, each defaulting to 1.0.
 */
using UnityEngine;

public class SoundVolume {
	public bool Mute;
	public float BGM = 1.0f;
	public float Voice = 1.0f;
	public float SE = 1.0f;

	public SoundVolume()
	{

	}
	
	public void Init()
	{
		BGM = 1.0f;
		Voice = 1.0f;
		SE = 1.0f;
		Mute = false;
	}
}

using UnityEngine;

/// <summary>
/// Plays the game's sounds; a looped sound is the music.
/// </summary>
public static class SoundManager
{
	/// <summary>The music playing, or null.</summary>
	public static AudioClip music;

	public static void Play(AudioClip clip, bool loopSound = false)
	{
		if (loopSound)
		{
			music = clip;
		}
	}

	public static void StopMusic()
	{
		music = null;
	}
}

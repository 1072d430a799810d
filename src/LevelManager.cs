using UnityEngine;

/// <summary>
/// Knows the level (machine) that is loaded.
/// </summary>
public static class LevelManager
{
	public class SoundSet
	{
		public AudioClip backgroundMusic;
		public AudioClip freeSpinsMusic;
	}

	public class Level
	{
		public SlotMachine.MachineType machineType;
		public BlazingFactorySlotMachine.FactoryMode factoryMode;
		public SoundSet soundSet;
	}

	public static Level CurrentLevel;
}

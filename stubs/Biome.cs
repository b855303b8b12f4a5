// Stand-in for the host game's biomes and music: the host plays the music of an added biome whose
// music priority is not None. No sound is made.
using System;
using System.Collections.Generic;

namespace Terraria
{
	public class Biome
	{
		public enum MusicPriority { None, Biome }

		public static List<Biome> added = new List<Biome>();
		public string name;
		public List<int> tiles;
		public MusicPriority biomeMusicPriority;
		public Func<SoundHandler.MusicCustomBank> GetMusic;

		public Biome(string name, List<int> tiles, List<int> walls, int priority)
		{
			this.name = name;
			this.tiles = tiles;
		}

		public void AddToGame()
		{
			added.Add(this);
		}
	}

	public class SoundHandler
	{
		public class MusicCustomBank
		{
			public string cue, bank;

			public MusicCustomBank(string cue, string bank)
			{
				this.cue = cue;
				this.bank = bank;
			}
		}
	}
}

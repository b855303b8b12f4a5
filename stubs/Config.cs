// Stand-in for the host game's loader: reads the mod's definitions, gives each tile and NPC its id,
// finds the mod's classes by name and runs its load hook.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Terraria
{
	public class Config
	{
		public class TileDefs { public Dictionary<string, int> ID = new Dictionary<string, int>(); }
		public class NPCDefs { public Dictionary<string, NPC> byName = new Dictionary<string, NPC>(); }

		public static InterfaceObj tileInterface, npcInterface;
		public static TileDefs tileDefs;
		public static NPCDefs npcDefs;
		// Every definition by its kind and name ("item Daybloom"), as the fields of its line.
		public static Dictionary<string, string[]> defs;
		public static Assembly mod;

		static readonly string[] herbs = { "Blinkroot", "Daybloom", "Deathweed", "Fireblossom", "Moonglow", "Waterleaf" };

		public static void Load(Assembly modAssembly)
		{
			mod = modAssembly;
			tileDefs = new TileDefs();
			npcDefs = new NPCDefs();
			defs = new Dictionary<string, string[]>();
			tileInterface = npcInterface = null;
			Biome.added.Clear();
			Main.NewWorld();
			foreach (string herb in herbs)
			{
				defs["item " + herb] = new[] { "item", herb };
				defs["item " + herb + " Seeds"] = new[] { "item", herb + " Seeds" };
			}
			using (StreamReader reader = new StreamReader(mod.GetManifestResourceStream("Definitions.txt")))
			{
				for (string line; (line = reader.ReadLine()) != null; )
				{
					string[] def = line.Split(';');
					if (line.StartsWith("#") || def.Length < 2) continue;
					defs[def[0] + " " + def[1]] = def;
					if (def[0] == "tile") tileDefs.ID[def[1]] = tileDefs.ID.Count + 1;
					if (def[0] == "npc") npcDefs.byName[def[1]] = new NPC { type = npcDefs.byName.Count + 1, name = def[1] };
				}
			}
			Host.Hook(Activator.CreateInstance(mod.GetType("Terraria.ModGeneric")), "OnLoad");
		}

		// The mod's class for a definition: spaces become '_', apostrophes are dropped and the suffix follows.
		public static Type ClassOf(string name, string suffix)
		{
			return mod.GetType("Terraria." + name.Replace(' ', '_').Replace("'", "") + suffix);
		}
	}
}

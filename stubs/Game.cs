// Stand-in for the host game's world, player, tile, chest, item and NPC types: only what the mod calls,
// and the little state that the stand-in host needs to run it. Not the host game itself.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Terraria
{
	public class Main
	{
		public static Random rand = new Random();
		public static bool dayTime = true;
		public static double time;
		public static Player[] player;
		public static Tile[,] tile;
		public static List<NPC> npc;
		public static bool playerInventory;
		public static string npcChatText = "";
		public static float musicVolume = 1f;

		public static void NewText(string text, int r, int g, int b)
		{
			Console.WriteLine(text);
		}

		// A new world: one player with an empty inventory, empty tiles and no NPCs, at the start of a day.
		public static void NewWorld()
		{
			dayTime = true;
			time = 0;
			player = new[] { new Player() };
			npc = new List<NPC>();
			Host.hand = new Item();
			Host.open = null;
			tile = new Tile[200, 100];
			for (int x = 0; x < 200; x++)
				for (int y = 0; y < 100; y++)
					tile[x, y] = new Tile();
		}
	}

	public class Player
	{
		public Item[] inventory = Item.Empty(40);
	}

	public class Tile
	{
		public int frameX, frameY;
		// The name of the tile placed here, and the mod's class made for it, shared by all of its cells.
		public string name;
		public object code;
	}

	public class Chest
	{
		public Item[] item = Item.Empty(20);
	}

	public class Item
	{
		public string name = "", toolTip2 = "", toolTip3 = "";
		public int stack, value;
		// The mod's <Name>_Item class, made with this item, where the mod has one.
		public object code;

		public static Item[] Empty(int count)
		{
			return Enumerable.Range(0, count).Select(i => new Item()).ToArray();
		}

		// Fills the item from its definition with a stack of 1; a name with no definition leaves it as it is.
		public void SetDefaults(string name, bool noMaterialCheck, bool noDefaults)
		{
			if (!Config.defs.TryGetValue("item " + name, out string[] def)) return;
			this.name = name;
			stack = 1;
			toolTip2 = def.ElementAtOrDefault(2) ?? "";
			toolTip3 = def.ElementAtOrDefault(3) ?? "";
			Type type = Config.ClassOf(name, "_Item");
			if (type != null) code = Activator.CreateInstance(type, this);
		}
	}

	public class NPC
	{
		public int type;
		public bool active;
		// name is the definition's; displayName is the one that the mod's SetName() gave it.
		public string name, displayName;
		public object code;

		public static bool AnyNPCs(int type)
		{
			return Main.npc.Exists(n => n.active && n.type == type);
		}
	}
}

// Stand-in for the host game's part in play: what it does when the player is given items, NPCs move in,
// the player talks, trades, clicks a window, places, uses or mines a tile, and the world is saved.
// The mod's classes are joined by name, and their hooks are called by name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Terraria
{
	public static class Host
	{
		public static Item hand = new Item();
		public static InterfaceObj open;

		// Calls a hook by name: a static one on the class, the others on the instance; null where there is none.
		public static object Call(Type type, object code, string hook, params object[] args)
		{
			var method = type.GetMethod(hook);
			return method?.Invoke(method.IsStatic ? null : code, args);
		}

		// Calls a hook by name on the class of the instance that the host made.
		public static object Hook(object code, string hook, params object[] args)
		{
			return Call(code.GetType(), code, hook, args);
		}

		public static Item Make(int count, string name)
		{
			Item item = new Item();
			item.SetDefaults(name, false, false);
			if (item.stack == 0 && name != "") throw new Exception("No item is named " + name);
			item.stack = item.stack * count;
			return item;
		}

		// Puts the item into the first empty slot of the player's inventory.
		static Item Stow(Item item)
		{
			Item[] inventory = Main.player[0].inventory;
			return inventory[Array.FindIndex(inventory, i => i.stack == 0)] = item;
		}

		public static Item Give(int count, string name)
		{
			return Stow(Make(count, name));
		}

		public static List<NPC> Spawn()
		{
			List<NPC> moved = new List<NPC>();
			foreach (NPC def in Config.npcDefs.byName.Values)
			{
				Type type = Config.ClassOf(def.name, "_NPC");
				if (NPC.AnyNPCs(def.type) || !(bool)Call(type, null, "TownSpawn")) continue;
				NPC npc = new NPC { type = def.type, name = def.name, active = true };
				npc.code = Activator.CreateInstance(type, npc);
				npc.displayName = (string)Hook(npc.code, "SetName");
				Main.npc.Add(npc);
				moved.Add(npc);
			}
			return moved;
		}

		static NPC Living(string name)
		{
			return Main.npc.Find(n => n.active && n.name == name) ?? throw new Exception("No " + name + " lives here");
		}

		// The NPC's chat line, and the chat button that it names, where it has one.
		public static string Talk(string name)
		{
			NPC npc = Living(name);
			object button = Hook(npc.code, "ChatFuncName");
			return Hook(npc.code, "Chat") + (button == null ? "" : " [" + button + "]");
		}

		public static void Button(string name)
		{
			NPC npc = Living(name);
			if (npc.code.GetType().GetMethod("ChatFunc") == null) throw new Exception(name + " has no chat button");
			Hook(npc.code, "ChatFunc");
			open = Config.npcInterface;
		}

		public static List<Item> Shop(string name)
		{
			NPC npc = Living(name);
			Chest chest = new Chest();
			Hook(npc.code, "SetupShop", chest);
			return chest.item.Where(i => i.stack > 0).ToList();
		}

		public static void Hold(int count, string name)
		{
			hand = Make(count, name);
		}

		// Clicks slot i of the open window; with a count and an empty hand, takes that many into the hand.
		public static bool Slot(int i, int count)
		{
			Item[] slots = open.itemSlots;
			if (!open.code.CanPlaceSlot(i, hand)) return false;
			if (count > 0 && hand.stack == 0)
			{
				hand = Make(Math.Min(count, slots[i].stack), slots[i].name);
				slots[i].stack -= hand.stack;
			}
			else if (hand.stack > 0 && slots[i].stack > 0 && hand.name == slots[i].name)
			{
				slots[i].stack += hand.stack;
				hand = new Item();
			}
			else
			{
				(hand, slots[i]) = (slots[i], hand);
			}
			open.code.PlaceSlot(i);
			return true;
		}

		// Closes the window: the slots that drop go back to the player's inventory, the others stay with it.
		public static List<Item> Close()
		{
			List<Item> back = new List<Item>();
			for (int i = 0; i < open.itemSlots.Length; i++)
			{
				if (open.itemSlots[i].stack == 0 || !open.code.DropSlot(i)) continue;
				back.Add(Stow(open.itemSlots[i]));
				open.itemSlots[i] = new Item();
			}
			open = null;
			return back;
		}

		// Covers the tile's cells from its top-left at x,y; with no class, empties them.
		static void Cover(int x, int y, string name, object code)
		{
			string[] def = Config.defs["tile " + name];
			for (int dx = 0; dx < int.Parse(def[2]); dx++)
				for (int dy = 0; dy < int.Parse(def[3]); dy++)
					Main.tile[x + dx, y + dy] = code == null ? new Tile() : new Tile { frameX = dx, frameY = dy, name = name, code = code };
		}

		public static void Place(int x, int y, string name)
		{
			object code = Activator.CreateInstance(Config.ClassOf(name, "_Tile") ?? throw new Exception("No tile is named " + name));
			Cover(x, y, name, code);
			Hook(code, "Initialize");
		}

		static Tile At(int x, int y)
		{
			Tile tile = Main.tile[x, y];
			return tile.code == null ? throw new Exception("No tile at " + x + "," + y) : tile;
		}

		public static void Use(int x, int y)
		{
			Tile tile = At(x, y);
			Hook(tile.code, "UseTile", Main.player[0], x, y);
			open = Config.tileInterface;
		}

		// Breaks the tile at x,y unless its CanDestroyTile says no; tells whether it broke.
		public static bool Mine(int x, int y)
		{
			Tile tile = At(x, y);
			if (!(bool)Hook(tile.code, "CanDestroyTile", x, y)) return false;
			Cover(x - tile.frameX, y - tile.frameY, tile.name, null);
			return true;
		}

		// The world file holds what each mod class's SaveGlobal writes; Load reads it back in the same order.
		public static void Save(string file)
		{
			using (BinaryWriter writer = new BinaryWriter(File.Create(file)))
				foreach (Type type in Hooked("SaveGlobal")) Call(type, null, "SaveGlobal", writer);
		}

		public static void Load(string file)
		{
			using (BinaryReader reader = new BinaryReader(File.OpenRead(file)))
				foreach (Type type in Hooked("LoadGlobal")) Call(type, null, "LoadGlobal", reader);
		}

		static IEnumerable<Type> Hooked(string hook)
		{
			return Config.mod.GetTypes().Where(t => t.GetMethod(hook) != null).OrderBy(t => t.FullName);
		}

		public static SoundHandler.MusicCustomBank Music()
		{
			return Biome.added.Find(b => b.biomeMusicPriority != Biome.MusicPriority.None)?.GetMusic();
		}
	}
}

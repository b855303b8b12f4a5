/*
 * Runs a placeable music player: a one-slot tile interface accepts a disk item, and loading one
 * starts custom music through a biome whose priority is raised, while emptying the slot lowers it
 * again. The loaded disk lives in the static myItem field, so every player tile shares it. The
 * disk's name is written when the world is saved and read back on load, which restarts the music.
 * ModGeneric.OnLoad must create DJBiome before stop or playMusic runs, because both write to it.
 * The music chosen is songName, taken from the disk's second tooltip line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Terraria;

// This class governs the tile itself.
namespace Terraria
{

    public class CD_Player_Tile
    {
	/// <summary>
	/// Static, so one disk is shared by every player tile in the world; an Item with stack 0 means
	/// no disk is loaded.
	/// </summary>
	private static Item myItem = new Item();
        public class PlayerInterface : Interfaceable
        {
            public static void Create()
            {
                // The shared tile interface is rebuilt on each use, and the stored disk is then
                // put back into slot 0 so the slot shows what is already loaded.
                Config.tileInterface = new InterfaceObj(new PlayerInterface(), 1, 3);
                Config.tileInterface.AddItemSlot(150, 250);
                Config.tileInterface.AddText("To Play:", 150, 225, false, 0.9f);
                Config.tileInterface.itemSlots[0] = myItem;
                songName = myItem.toolTip2;
                Config.tileInterface.AddText("Play", 150, 300, true, 0.9f);
                Config.tileInterface.AddText("Stop", 150, 325, true, 0.9f);
            }
            public void ButtonClicked(int button)
            {
                // Button 1 starts the current disk's music and button 2 only lowers the biome
                // priority; neither changes the slot.
                if (button == 1)
                {
                    playMusic();
                }
                if (button == 2)
                {
                    stop();
                }

            }
            public bool CanPlaceSlot(int slot, Item mouseItem)
            {
                Item[] slots = Config.tileInterface.itemSlots;
                // An empty mouse is always accepted, so a loaded disk can be taken out.
                if (mouseItem.stack == 0) //Mouse empty?
                    return true;
                // Only items whose name contains "Disk" are playable.
                if (mouseItem.stack > 0 && !mouseItem.name.Contains("Disk"))
                {   //You can't play that.
                    return false;
                }
                if (mouseItem.stack > 0)
                {
                    // A slot counts as occupied if its stack or value is above zero; ejecting sets
                    // myItem.value to 0, so that case clears both.
                    if (slots[0].value > 0 || slots[0].stack > 0)
                    {
                        Main.NewText("Eject old CD before entering new one!", 255, 0, 0);
                        return false;
                    }
                }

                return true;


            }
            public void PlaceSlot(int slot)
            {
                Item[] slots = Config.tileInterface.itemSlots;
                // PlaceSlot runs after the slot changes: a filled slot becomes the stored disk and
                // starts playing, and an emptied slot stops the music and resets myItem to an
                // empty item.
                if (slots[0].stack > 0)
                {
                    myItem = slots[0];
                    songName = myItem.toolTip2;
                    playMusic();

                }
                else
                {
                    stop();
                    myItem = new Item();
                    myItem.value = 0;
                }
            }
            public bool DropSlot(int slot)
            {
                return false;
            }
        }

        // This is called when you save a world. Save custom values here.
        public static void SaveGlobal(BinaryWriter writer)
        {
            // Music is stopped before writing, and exactly one string is written whether or not a
            // disk is loaded, so LoadGlobal can always read one string back.
            stop();
            if (myItem.stack > 0)
            {
                writer.Write(myItem.name);
            }
            else
            {
                writer.Write("");
            }
        }
        // Loads values from File. Must be in same order as saved.
        public static void LoadGlobal(BinaryReader reader)
        {
            string myItemName = reader.ReadString();
            // A fresh Item is assigned before checking the name, so an empty string leaves no disk
            // loaded rather than keeping the previous world's one.
            myItem = new Item();
            if (myItemName.Length > 0)
            {
                myItem.SetDefaults(myItemName, false, false);
                songName = myItem.toolTip2;
                playMusic();
            }
        }

        //Do stuff upon tileentity initialization.
        public void Initialize()
        {
            length = -1;
        }

        public void UseTile(Player player, int x, int y)
        {

            // Steps left and then up while the frame offsets are positive, reaching the top-left
            // tile of the multi-tile object, so the interface gets the same location whichever
            // part was clicked.
            while (Main.tile[x, y].frameX > 0)
            {
                x--;
            }
            while (Main.tile[x, y].frameY > 0)
            {
                y--;
            }

            PlayerInterface.Create();
	   Config.tileInterface.SetLocation(new Microsoft.Xna.Framework.Vector2(x,y));
            Main.playerInventory = true;
        }

        public bool CanDestroyTile(int x, int y)
        {
            // The tile cannot be broken while a disk is loaded, which keeps the disk from being
            // lost with it.
            if (myItem.stack > 0) return false;
            return true;
        }
	private static float oldVolume = Main.musicVolume;
	private static string songName;
	private static long length;
	
	public static void stop()
	{
		// With priority None the biome no longer supplies music.
		ModGeneric.DJBiome.biomeMusicPriority = Biome.MusicPriority.None;
	}

	public static void playMusic()
	{
		ModGeneric.DJBiome.biomeMusicPriority = Biome.MusicPriority.Biome;
  		
  		// The delegate reads songName each time it is called, so a later disk change takes effect
  		// without replacing it.
  		ModGeneric.DJBiome.GetMusic = delegate()
  		{
            		return new SoundHandler.MusicCustomBank(songName, "Pony Shopkeepers");
        	};
  		// The chat message adds the disk's third tooltip line after the song name.
  		Main.NewText("Playing " + songName + " " + myItem.toolTip3, 255,255,255);
	}
    }

    public class ModGeneric
    {
	public static Biome DJBiome;
	public void OnLoad()
	{
		// The biome is tied only to the "CD Player" tile id, with no walls, and starts at priority
		// None so nothing plays until a disk is loaded.
		List<int> tileIds = new List<int>(){Config.tileDefs.ID["CD Player"]};
		List<int> wallIds = new List<int>();
		int Priority = 1;
    		DJBiome = new Biome("DJ", tileIds, wallIds, Priority);

    		DJBiome.biomeMusicPriority = Biome.MusicPriority.None;
   		DJBiome.AddToGame();
	}
    }
}

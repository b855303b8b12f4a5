/*
 * Defines a town NPC that moves in once any player carries one of six herbs, sells those herbs and
 * opens a four-slot seeder interface from its chat button. Slots 0 and 1 turn herbs into
 * same-named seeds, and slots 2 and 3 turn seeds back into herbs. After a slot changes, PlaceSlot
 * rewrites its partner slot so each input/output pair keeps the same stack count. Taking items
 * from an output therefore consumes that many from the input.
 */
using System;
using Terraria;

namespace Terraria
{

	public class Farmer_NPC
	{
		// Empty constructor for defaults creation.
		public Farmer_NPC() {}
		
		public Farmer_NPC(NPC npc)
		{
			this.npc = npc;
		}
		public static string ChatFuncName()
		{
			return "Farm";
		}
		
		public static bool TownSpawn()
		{
		// Checks every inventory slot of every player entry and uses Contains, so an item such as
		// "Daybloom Seeds" also allows the spawn.
		for(int i = 0; i < Main.player.Length; i++)
		{
			Player player = Main.player[i];
			for(int j = 0; j < player.inventory.Length; j++)
			{
				Item item = player.inventory[j];
				if (item.stack != 0)
				{
					if(item.name.Contains("Blinkroot"))	return true;
					if(item.name.Contains("Daybloom"))	return true;
					if(item.name.Contains("Deathweed"))	return true;
					if(item.name.Contains("Fireblossom"))	return true;
					if(item.name.Contains("Moonglow"))	return true;
					if(item.name.Contains("Waterleaf"))return true;
				}	
			}
		}
		return false;
		}

		public static string SetName()
		{
			// The name is picked at random on each call, with even odds.
			int r = Main.rand.Next(2);
			if(r == 0) return "Golden Harvest";
			return "Carrot Top";
		}

		public static void ChatFunc()
		{
			// The chat text is cleared and the inventory opened so items can be dragged into the
			// seeder slots.
			SeederInterface.Create();
			Main.npcChatText = "";
			Main.playerInventory = true;
		}

		// Set shop content. Chest.item[].SetDefaults("Itemname", false, false); Use for dynamic shopkeepers.
    	public void SetupShop(Chest chest)
    	{
			int id = 0;

        	chest.item[id].SetDefaults("Blinkroot", false, false);
        	id++;

        	chest.item[id].SetDefaults("Daybloom", false, false);
        	id++;

        	chest.item[id].SetDefaults("Deathweed", false, false);
        	id++;

        	chest.item[id].SetDefaults("Fireblossom", false, false);
        	id++;

        	chest.item[id].SetDefaults("Moonglow", false, false);
        	id++;

        	chest.item[id].SetDefaults("Waterleaf", false, false);
        	id++;
  		
    	}

		// Picks one of the NPC's chat lines at random.
		public static string Chat()
		{
			
			int c = Main.rand.Next(4);

			switch(c)
			{
			case 0:
				// Only case 0 varies, by whether an NPC of the type defined as "Mail Mare" is
				// present; case 3 goes to default.
				if(NPC.AnyNPCs(Config.npcDefs.byName["Mail Mare"].type))
				{
				return "I hope Derpy hasn't emptied my fridge.";
				}
				else
				{
				return "I need to see if a certain pony has been in my fridge.";
				}
				
			case 1:
				return "Let me see those seeds, I might be able to grow them for you.";
			case 2:
				return "I can harvest seeds from plants you have.";
			default:
			return "My name is Carrot Top, but some ponies call me Golden Harvest.";	
			
			}

		}

		public class SeederInterface : Interfaceable
		{
			public static void Create()
			{
				// Slot 0 is the herb input and slot 1 its seed output; slot 2 is the seed input
				// and slot 3 its herb output.
				Config.npcInterface = new InterfaceObj(new SeederInterface(),4,4);
				Config.npcInterface.AddItemSlot(150,250);
				Config.npcInterface.AddItemSlot(150,350);
				Config.npcInterface.AddItemSlot(250,250);
				Config.npcInterface.AddItemSlot(250,350);
				Config.npcInterface.AddText("To Seed:",150,225,false,0.9f);
				Config.npcInterface.AddText("Seeds:",150,325,false,0.9f);
				Config.npcInterface.AddText("To Grow:",250,225,false,0.9f);
				Config.npcInterface.AddText("Grown:",250,325,false,0.9f);
			}

			public void ButtonClicked(int button)
			{

			}

			public bool CanPlaceSlot(int slot, Item mouseItem)
			{
				// Any slot index outside 0 to 3 is refused.
				switch (slot)
				{
				case 0:
					return CanPlaceFirst(mouseItem);
				case 1:
					return CanPlaceSecond(mouseItem);
				case 2:
					return CanPlaceThird(mouseItem);
				case 3:
					return CanPlaceFourth(mouseItem);
				}

				return false;
			}

			private bool CanPlaceFirst(Item mouseItem)
			{
				Item[] slots = Config.npcInterface.itemSlots;
				if (mouseItem == null || mouseItem.stack == 0) //Mouse empty?
					return true;

				// An empty input slot takes only the six herbs by exact name; an occupied one
				// takes only more of the same item so the stacks combine.
				if (slots[0] == null || (slots[0].stack == 0 && mouseItem.stack > 0)) //Current EMPTY + Mouse not empty
				{
					string mName = mouseItem.name;
					if (mName.Equals("Daybloom")) return true;
					if (mName.Equals("Moonglow")) return true;
					if (mName.Equals("Blinkroot")) return true;
					if (mName.Equals("Deathweed")) return true;
					if (mName.Equals("Waterleaf")) return true;
					if (mName.Equals("Fireblossom")) return true;
				}
				else if (slots[0] != null|| slots[0].stack > 0) //Current NOT empty + mouse not empty = switch items.
				{
					if (slots[0].name.Equals(mouseItem.name)) return true; //If same item type, allow combination.
				}

				return false;
			}

			private bool CanPlaceSecond(Item mouseItem)
			{
				Item[] slots = Config.npcInterface.itemSlots;
				// Output slots allow taking items out, or placing only items whose name matches
				// what the slot already holds.
				if (mouseItem.stack > 0 && !mouseItem.name.Equals(slots[1].name))
				{
					return false;
				}

				return true;
			}

			private bool CanPlaceThird(Item mouseItem)
			{
				Item[] slots = Config.npcInterface.itemSlots;
				if (mouseItem == null || mouseItem.stack == 0) //Mouse empty?
					return true;

				if (slots[2] == null || (slots[2].stack == 0 && mouseItem.stack > 0)) //Current EMPTY + Mouse not empty
				{
					string mName = mouseItem.name;
					if (mName.Equals("Daybloom Seeds")) return true;
					if (mName.Equals("Moonglow Seeds")) return true;
					if (mName.Equals("Blinkroot Seeds")) return true;
					if (mName.Equals("Deathweed Seeds")) return true;
					if (mName.Equals("Waterleaf Seeds")) return true;
					if (mName.Equals("Fireblossom Seeds")) return true;
				}
				else if (slots[2] != null|| slots[2].stack > 0) //Current NOT empty + mouse not empty = switch items.
				{
					if (slots[2].name.Equals(mouseItem.name)) return true; //If same item type, allow combination.
				}

				return false;
			}

			private bool CanPlaceFourth(Item mouseItem)
			{
				Item[] slots = Config.npcInterface.itemSlots;
				if (mouseItem.stack > 0 && !mouseItem.name.Equals(slots[3].name))
				{
					return false;
				}

				return true;
			}

			public void SlotRightClicked(int slot)
			{
				return;
			}

			public void PlaceSlot(int slot)
			{
				Item[] slots = Config.npcInterface.itemSlots;
				if (slot == 0)
				{
					// A filled herb slot yields a new item named after it plus " Seeds" with the
					// same stack, so 5 Daybloom give 5 "Daybloom Seeds"; an emptied one zeroes the
					// seeds.
					if (slots[0] != null && slots[0].stack > 0)
					{
						  slots[1] = new Item();
						  slots[1].SetDefaults(slots[0].name + " Seeds", false, false);
						slots[1].stack = slots[0].stack;						
					}
					else if (slots[0].stack == 0)
						{
							slots[1].stack = 0;
						}
				}
				else if (slot == 1)
				{
					// The herb count follows the seed count, so taking 3 of 5 seeds leaves 2
					// herbs.
					slots[0].stack = slots[1].stack;
				}
				else if (slot == 2)
				{
					if (slots[2] != null && slots[2].stack > 0)
					{
						   slots[3] = new Item();
						   // Removing " Seeds" turns "Moonglow Seeds" back into "Moonglow", with
						   // the stack copied as in slot 0's case.
						   slots[3].SetDefaults(slots[2].name.Replace(" Seeds", ""), false, false);
						slots[3].stack = slots[2].stack;
								
					}
					else if (slots[2].stack == 0)
						{
							slots[3].stack = 0;
						}
				}
				else
				{
					slots[2].stack = slots[3].stack;
				}
			}

			public bool DropSlot(int slot)
			{
				if (slot == 0 || slot == 2) return true; //Can have items in slot after closing.
				return false;
			}
		}

		
		public NPC npc;
		private int walkFrame;
	}
}

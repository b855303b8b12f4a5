/*
 * Defines a town NPC that may always spawn and has a fixed name. It gives one of four random chat
 * lines, one of which depends on whether the Farmer NPC is present. Its shop lists two items by
 * day and a third at night.
 */
namespace Terraria
{
	public class Mail_Mare_NPC
	{
		// Empty constructor for defaults creation.
		public Mail_Mare_NPC() {}
		
		public Mail_Mare_NPC(NPC npc)
		{
			this.npc = npc;
		}
		
		public static bool TownSpawn()
		{
			return true;
		}

		public static string SetName()
		{
			return "Derpy";
		}

		// Picks one of the NPC's chat lines at random.
		public static string Chat()
		{
			
			// Next(4) yields 0 to 3; case 0 has no label of its own and is handled by default.
			int c = Main.rand.Next(4);

			switch(c)
			{
			case 1:
				return "Is that a Muffin?";
			case 2:
				if(NPC.AnyNPCs(Config.npcDefs.byName["Farmer"].type))
				{
				return "I emptied Carrot Top's Fridge";
				}
				else
				{
				return "These are some pretty tasty snacks!";
				}
			case 3:
				return "Nowhere is too far for this Mail Mare!";
			default:
			return "I have a bunch of stuff I've collected from my mail route!";		
			}
		}

		// Set shop content. Chest.item[].SetDefaults("Itemname", false, false);
    	public static void SetupShop(Chest chest)
    	{
			int id = 0;

        	chest.item[id].SetDefaults("Lyra Decoration",false,false);
        	id++;

        	chest.item[id].SetDefaults("Daring Do's Mask of Dangers",false,false);
        	id++;

			// The third item is added only at night, so the shop lists two items by day and three
			// at night.
			if(!Main.dayTime)
			{
        	chest.item[id].SetDefaults("Daring Do's Treasure Finder",false,false);
        	id++;
			}
  		
    	}

		public NPC npc;
		private int walkFrame;
	}
}

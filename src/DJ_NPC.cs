/*
 * Defines a town NPC that may always spawn and has a fixed name. Its shop sells a player, a disk
 * and a third disk that differs between day and night, plus a fourth disk. It gives one of four
 * random chat lines, one of which depends on the time of night.
 */
namespace Terraria
{
	public class DJ_NPC
	{
		// Empty constructor for defaults creation.
		public DJ_NPC() {}
		
		public DJ_NPC(NPC npc)
		{
			this.npc = npc;
		}
		
		public static bool TownSpawn()
		{
			return true;
		}
		
		public static string SetName()
		{
			return "Vinyl Scratch";
		}

		// Set shop content. Chest.item[].SetDefaults("Itemname", false, false);
    	public void SetupShop(Chest chest)
    	{
			// id counts filled shop slots; exactly one branch of the day/night check runs, so four
			// items are always listed.
			int id = 0;

        	chest.item[id].SetDefaults("CD Player", false, false);
        	id++;

        	chest.item[id].SetDefaults("House Disk", false, false);
        	id++;

			if (Main.dayTime)
			{
        		chest.item[id].SetDefaults("CMC Disk",false,false);
        		id++;
			}
			else
			{
    			chest.item[id].SetDefaults("CMC Theme Disk",false,false);
    			id++;
			}
  			
        	chest.item[id].SetDefaults("Fashion Disk", false, false);
        	id++;

    	}

		// Picks one of the NPC's chat lines at random.
		public static string Chat()
		{
			
			// Next(4) yields 0 to 3: 0 picks a line by time of night (below 100 early, above 16200
			// late), 1 and 2 are fixed, and 3 falls through to the last return.
			int c = Main.rand.Next(4);

			if(c == 0)
			{
				if (!Main.dayTime && Main.time < 100)
				{
					return "Gotta make this quick, I got a gig soon.";
				}
				else if(!Main.dayTime && Main.time > 16200)
				{
					return "That was some party, huh?";
				}
				else if(!Main.dayTime)
				{
					return "What!? I can't hear you over the jams!";
				}
				else
				{ 
					return "There's a jumpin' party tonight!";
				}
			}
			if(c == 1)
			{
				return "There's a tune for everyone!";
			}
			if(c == 2)
			{
				return "I got some music for you!";
			}
			
			return "My DJ name's DJ Pon3.";

		}
		
		public NPC npc;
		private int walkFrame;
	}
}

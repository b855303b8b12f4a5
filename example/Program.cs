// The example: does the host game's part from typed commands, one a line, through the stand-in in stubs/.
using System;
using System.Linq;
using Terraria;

// Config.Load starts a new world, clears the biome list and runs the mod's load hook before any
// command. The music shown first is whatever that hook set up.
Config.Load(typeof(ModGeneric).Assembly);
string music = Show(Host.Music());
Console.WriteLine("Loaded. Music: " + music);
for (string line; (line = Console.ReadLine()) != null; )
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0) continue;
	// Rest joins the words from an index on, so names may hold spaces. "give 2 Daybloom Seeds"
	// gives Number(1) = 2 and Rest(2) = "Daybloom Seeds". Past the end, Rest gives "".
	string Rest(int from) => string.Join(" ", words.Skip(from));
	// A missing or non-numeric word throws here, and the catch below reports it.
	int Number(int at) => int.Parse(words[at]);
	try
	{
		switch (words[0])
		{
		case "give":
			Item item = Host.Give(Number(1), Rest(2));
			Console.WriteLine("Given: " + Show(item) + (item.code == null ? "" : ", class " + item.code.GetType().Name));
			break;
		case "time":
			Main.dayTime = words[1] == "day";
			Main.time = Number(2);
			break;
		case "spawn":
			foreach (NPC npc in Host.Spawn()) Console.WriteLine(npc.displayName + " the " + npc.name + " moved in");
			break;
		case "talk":
			Console.WriteLine(Host.Talk(Rest(1)));
			break;
		case "button":
			Host.Button(Rest(1));
			break;
		case "shop":
			Console.WriteLine("Shop: " + string.Join(", ", Host.Shop(Rest(1)).Select(Show)));
			break;
		case "hold":
			// "hold" alone gives count 0 and name "", which Make turns into an empty item,
			// emptying the hand.
			Host.Hold(words.Length > 1 ? Number(1) : 0, Rest(2));
			break;
		case "slot":
			// Without a count, Slot merges or swaps instead of taking part of the slot.
			if (!Host.Slot(Number(1), words.Length > 2 ? Number(2) : 0)) Console.WriteLine("Refused");
			break;
		case "press":
			Host.open.code.ButtonClicked(Number(1));
			break;
		case "close":
			Console.WriteLine("Back in the inventory: " + string.Join(", ", Host.Close().Select(Show)));
			break;
		case "place":
			Host.Place(Number(1), Number(2), Rest(3));
			break;
		case "use":
			Host.Use(Number(1), Number(2));
			break;
		case "mine":
			Console.WriteLine(Host.Mine(Number(1), Number(2)) ? "Broken" : "It can't be broken");
			break;
		case "save":
			Host.Save(Rest(1));
			break;
		case "load":
			Host.Load(Rest(1));
			break;
		default:
			Console.WriteLine("Unknown command: " + words[0]);
			break;
		}
	}
	catch (Exception e)
	{
		// Hooks are called through reflection, which wraps their exceptions, so the inner message
		// is shown when there is one.
		Console.WriteLine("Error: " + (e.InnerException ?? e).Message);
	}
	// Runs after every line, failed ones included.
	if (Host.open != null)
		Console.WriteLine("Window at " + Host.open.location + ": " + string.Join(" | ", Host.open.texts) + "; slots: " + string.Join(", ", Host.open.itemSlots.Select(Show)));
	if (Host.hand.stack > 0) Console.WriteLine("Hand: " + Show(Host.hand));
	string now = Show(Host.Music());
	// The music line prints only when the shown text changes.
	if (now != music) Console.WriteLine("Music: " + (music = now));
}

static string Show(object thing) => thing switch
{
	null => "none",
	Item item => item.stack == 0 ? "empty" : item.stack + " " + item.name,
	SoundHandler.MusicCustomBank song => song.cue + " from " + song.bank,
	_ => thing.ToString(),
};

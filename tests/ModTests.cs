using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Terraria;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads the mod through the stand-in as the example does, in a new world with no disk saved.
public class ModTests
{
	/// <summary>
	/// Every Next(max) call returns the given value whatever max is; the other Random methods are
	/// not overridden.
	/// </summary>
	class Fixed : Random
	{
		readonly int value;
		public Fixed(int value) { this.value = value; }
		public override int Next(int max) { return value; }
	}

	/// <summary>
	/// Main.rand is reset because a test may have left a Fixed in it. Host.Load then runs every
	/// LoadGlobal hook on a one-byte temporary file before the test starts.
	/// </summary>
	public ModTests()
	{
		Config.Load(typeof(ModGeneric).Assembly);
		Main.rand = new Random();
		string world = Path.GetTempFileName();
		File.WriteAllBytes(world, new byte[1]);
		Host.Load(world);
	}

	static string[] Names(IEnumerable<Item> items) { return items.Select(i => i.name).ToArray(); }

	/// <summary>
	/// The finally block restores the console even when the action throws, such as an assertion run
	/// inside it. Trim drops the newline that WriteLine adds.
	/// </summary>
	static string Printed(Action action)
	{
		StringWriter text = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(text);
		try { action(); } finally { Console.SetOut(console); }
		return text.ToString().Trim();
	}

	/// <summary>
	/// The player is given a herb first so that the Farmer moves in. The returned array is the open
	/// window's own slot array, so later Slot and Close calls show up in it.
	/// </summary>
	static Item[] OpenSeeder()
	{
		Host.Give(1, "Daybloom");
		Host.Spawn();
		Host.Button("Farmer");
		return Host.open.itemSlots;
	}

	/// <summary>
	/// Cell 11,11 lies inside the player placed at 10,10, so Use reaches the tile's code from a
	/// cell other than its top-left. Slot(0, 0) swaps the held disk into the empty slot.
	/// </summary>
	static void OpenCDPlayer(string disk)
	{
		Host.Place(10, 10, "CD Player");
		Host.Use(11, 11);
		Host.Hold(1, disk);
		Host.Slot(0, 0);
	}

	[Fact]
	public void Loading_RegistersTheSilentDJBiomeOverTheCDPlayer()
	{
		// Config.Load's load hook registers the biome. There is no music because nothing is
		// playing yet.
		Biome biome = Assert.Single(Biome.added);
		Assert.Equal("DJ", biome.name);
		Assert.Equal(new[] { Config.tileDefs.ID["CD Player"] }, biome.tiles);
		Assert.Null(Host.Music());
	}

	[Fact]
	public void GivenItems_ComeWithTheirCodeClass()
	{
		Item item = Host.Give(1, "Metal Detector");
		// Assert.Same checks that the item class got the very item it was made with. The class
		// names follow ClassOf: "Rarity's Gem Finder 2000" becomes Raritys_Gem_Finder_2000_Item.
		Assert.Same(item, ((Metal_Detector_Item)item.code).item);
		item = Host.Give(1, "Rarity's Gem Finder 2000");
		Assert.Same(item, ((Raritys_Gem_Finder_2000_Item)item.code).item);
		item = Host.Give(1, "Daring Do's Mask of Dangers");
		Assert.Same(item, ((Daring_Dos_Mask_of_Dangers_Item)item.code).item);
		item = Host.Give(1, "Daring Do's Treasure Finder");
		Assert.Same(item, ((Daring_Dos_Treasure_Finder_Item)item.code).item);
	}

	[Fact]
	public void DJ_MovesInWithDayAndNightShops()
	{
		Assert.Equal("Vinyl Scratch", Host.Spawn().Single(n => n.name == "DJ").displayName);
		Assert.Equal(new[] { "CD Player", "House Disk", "CMC Disk", "Fashion Disk" }, Names(Host.Shop("DJ")));
		Main.dayTime = false;
		Assert.Equal(new[] { "CD Player", "House Disk", "CMC Theme Disk", "Fashion Disk" }, Names(Host.Shop("DJ")));
	}

	[Theory]
	[InlineData(true, 0, "There's a jumpin' party tonight!")]
	[InlineData(false, 50, "Gotta make this quick, I got a gig soon.")]
	[InlineData(false, 16201, "That was some party, huh?")]
	[InlineData(false, 1000, "What!? I can't hear you over the jams!")]
	public void DJ_ChatsByTheTimeOfNight(bool day, double time, string line)
	{
		Host.Spawn();
		Main.dayTime = day;
		Main.time = time;
		Main.rand = new Fixed(0);
		Assert.Equal(line, Host.Talk("DJ"));
	}

	[Fact]
	public void MailMare_MovesInWithDayAndNightShops()
	{
		Assert.Equal("Derpy", Host.Spawn().Single(n => n.name == "Mail Mare").displayName);
		Assert.Equal(new[] { "Lyra Decoration", "Daring Do's Mask of Dangers" }, Names(Host.Shop("Mail Mare")));
		Main.dayTime = false;
		Assert.Equal(new[] { "Lyra Decoration", "Daring Do's Mask of Dangers", "Daring Do's Treasure Finder" }, Names(Host.Shop("Mail Mare")));
	}

	[Fact]
	public void Farmer_MovesInOnlyWhileSomeoneCarriesAHerbOrItsSeeds()
	{
		Assert.DoesNotContain(Host.Spawn(), n => n.name == "Farmer");
		Host.Give(1, "Moonglow Seeds");
		// The second Spawn moves in only the Farmer, because AnyNPCs skips those already living
		// here. Fixed(0) picks its name.
		Main.rand = new Fixed(0);
		Assert.Equal("Golden Harvest", Host.Spawn().Single().displayName);
	}

	[Fact]
	public void Farmer_TalksTradesAndOpensTheSeeder()
	{
		Item[] slots = OpenSeeder();
		Main.rand = new Fixed(1);
		// "[Farm]" is the button name from ChatFuncName, which Talk appends.
		Assert.Equal("Let me see those seeds, I might be able to grow them for you. [Farm]", Host.Talk("Farmer"));
		Assert.Equal(new[] { "Blinkroot", "Daybloom", "Deathweed", "Fireblossom", "Moonglow", "Waterleaf" }, Names(Host.Shop("Farmer")));
		Assert.Equal(new[] { "To Seed:", "Seeds:", "To Grow:", "Grown:" }, Host.open.texts);
		Assert.Equal(4, slots.Length);
	}

	[Fact]
	public void FridgeLines_DependOnWhetherTheOtherLivesHere()
	{
		// Fixed(2) stays in place for both Mail Mare lines, so only the Farmer's presence changes
		// what she says. Setting active to false makes the Mail Mare count as gone without
		// removing her from Main.npc.
		Host.Spawn();
		Main.rand = new Fixed(2);
		Assert.Equal("These are some pretty tasty snacks!", Host.Talk("Mail Mare"));
		Host.Give(1, "Waterleaf");
		Host.Spawn();
		Assert.Equal("I emptied Carrot Top's Fridge", Host.Talk("Mail Mare"));
		Main.rand = new Fixed(0);
		Assert.StartsWith("I hope Derpy hasn't emptied my fridge.", Host.Talk("Farmer"));
		Main.npc.Find(n => n.name == "Mail Mare").active = false;
		Assert.StartsWith("I need to see if a certain pony has been in my fridge.", Host.Talk("Farmer"));
	}

	[Fact]
	public void Seeder_TurnsHerbsIntoSeedsAndSeedsIntoHerbs()
	{
		Item[] slots = OpenSeeder();
		// Placing 12 herbs in slot 0 puts 12 seeds in slot 1. Taking 5 seeds out of slot 1 also
		// leaves 7 herbs in slot 0. Slots 2 and 3 work the same way for seeds and herbs.
		Host.Hold(12, "Daybloom");
		Host.Slot(0, 0);
		Assert.Equal(("Daybloom Seeds", 12), (slots[1].name, slots[1].stack));
		Host.Slot(1, 5);
		Assert.Equal((5, 7), (Host.hand.stack, slots[0].stack));
		Host.Hold(4, "Moonglow Seeds");
		Host.Slot(2, 0);
		Assert.Equal(("Moonglow", 4), (slots[3].name, slots[3].stack));
		Host.Hold(0, "");
		Host.Slot(3, 1);
		Assert.Equal(3, slots[2].stack);
		// Only the input slots 0 and 2 return to the inventory. The remaining seeds and herbs stay
		// with the window.
		Assert.Equal(new[] { (7, "Daybloom"), (3, "Moonglow Seeds") }, Host.Close().Select(i => (i.stack, i.name)));
		Assert.Contains(Main.player[0].inventory, i => i.name == "Moonglow Seeds");
	}

	[Fact]
	public void SeederSlots_TakeOnlyTheirOwnItems()
	{
		Item[] slots = OpenSeeder();
		Host.Hold(1, "Daybloom Seeds");
		// Refused clicks leave the hand as it was. Holding 2 and then 3 Daybloom merges into 5 in
		// slot 0, and slot 1 follows at 5.
		Assert.False(Host.Slot(0, 0));
		Host.Hold(1, "Metal Detector");
		Assert.False(Host.Slot(2, 0));
		Host.Hold(2, "Daybloom");
		Host.Slot(0, 0);
		Host.Hold(3, "Daybloom");
		Assert.True(Host.Slot(0, 0));
		Assert.Equal((5, 5), (slots[0].stack, slots[1].stack));
		Host.Hold(1, "Moonglow");
		Assert.False(Host.Slot(0, 0));
		Assert.False(Host.Slot(1, 0));
		Host.Hold(1, "Moonglow Seeds");
		Host.Slot(2, 0);
		Host.Hold(1, "Daybloom Seeds");
		Assert.False(Host.Slot(3, 0));
		Host.Hold(1, "Moonglow");
		Assert.True(Host.Slot(3, 0));
		Assert.Equal((2, 2), (slots[2].stack, slots[3].stack));
	}

	[Fact]
	public void CDPlayer_PlaysTheDiskInItsSlot()
	{
		// The message comes from putting the disk in. Button 2 stops the music and button 1 starts
		// it again.
		Assert.Equal("Playing House - a house mix by DJ Pon3", Printed(() => OpenCDPlayer("House Disk")));
		Assert.Equal(new Vector2(10, 10), Host.open.location);
		Assert.Equal(("House", "Pony Shopkeepers"), (Host.Music().cue, Host.Music().bank));
		Host.open.code.ButtonClicked(2);
		Assert.Null(Host.Music());
		Host.open.code.ButtonClicked(1);
		Assert.Equal("House", Host.Music().cue);
		Assert.False(Host.Mine(10, 11));
		// An empty hand swaps with the disk, taking it out, which stops the music and lets the
		// player break. Breaking clears every cell of the tile, including 11,11.
		Host.Hold(0, "");
		Host.Slot(0, 0);
		Assert.Null(Host.Music());
		Assert.True(Host.Mine(10, 11));
		Assert.Null(Main.tile[11, 11].code);
	}

	[Fact]
	public void CDPlayerSlot_TakesOneDiskAndNothingElse()
	{
		OpenCDPlayer("Daybloom");
		Assert.Equal(0, Host.open.itemSlots[0].stack);
		Host.Hold(1, "House Disk");
		Host.Slot(0, 0);
		Host.Hold(1, "CMC Disk");
		// An occupied slot refuses a second disk and prints the mod's warning, and the first disk
		// keeps playing.
		Assert.Equal("Eject old CD before entering new one!", Printed(() => Assert.False(Host.Slot(0, 0))));
		Assert.Equal("House", Host.Music().cue);
	}

	[Fact]
	public void WorldSave_KeepsTheDiskAndPlaysItAgain()
	{
		OpenCDPlayer("CMC Disk");
		string world = Path.GetTempFileName();
		Host.Save(world);
		// Music stops once Save has run. Loading the save into a freshly loaded world plays the
		// disk again, and a new player at 0,0 shows the disk and refuses to break.
		Assert.Null(Host.Music());
		Config.Load(typeof(ModGeneric).Assembly);
		Host.Load(world);
		Assert.Equal("CMC", Host.Music().cue);
		Host.Place(0, 0, "CD Player");
		Host.Use(0, 0);
		Assert.Equal("CMC Disk", Host.open.itemSlots[0].name);
		Assert.False(Host.Mine(0, 0));
	}

	[Fact]
	public void WorldSave_WithoutADiskLoadsNone()
	{
		string world = Path.GetTempFileName();
		// The world is saved before any disk is inserted. Loading that save after a disk goes in
		// leaves the player at 10,10 breakable.
		Host.Save(world);
		OpenCDPlayer("Fashion Disk");
		Host.Load(world);
		Assert.True(Host.Mine(10, 10));
	}
}

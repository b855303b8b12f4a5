// Stand-in for the host game's windows: the mod's Interfaceable answers the host's clicks, and the
// InterfaceObj holds a window's slots and texts. Nothing is drawn.
using Microsoft.Xna.Framework;

namespace Terraria
{
	public interface Interfaceable
	{
		void ButtonClicked(int button);
		bool CanPlaceSlot(int slot, Item mouseItem);
		void PlaceSlot(int slot);
		bool DropSlot(int slot);
	}

	public class InterfaceObj
	{
		public Interfaceable code;
		public Item[] itemSlots;
		public string[] texts;
		public Vector2 location;

		public InterfaceObj(Interfaceable code, int slots, int texts)
		{
			this.code = code;
			itemSlots = Item.Empty(slots);
			this.texts = new string[texts];
		}

		public void AddItemSlot(int x, int y) { }

		public void AddText(string text, int x, int y, bool button, float scale)
		{
			texts[System.Array.IndexOf(texts, null)] = text;
		}

		public void SetLocation(Vector2 location)
		{
			this.location = location;
		}
	}
}

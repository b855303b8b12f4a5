namespace Terraria
{
    public class Daring_Dos_Treasure_Finder_Item
    {
        /// <summary>
        /// Keeps the passed item reference; a null argument is stored unchanged.
        /// </summary>
        public Daring_Dos_Treasure_Finder_Item(Item item)
        {
            this.item = item;
        }
        public Item item;
    }
}

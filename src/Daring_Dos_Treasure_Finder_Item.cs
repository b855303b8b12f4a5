/*
 * Stores the constructor's Item argument in a public, reassignable field.
 */
namespace Terraria
{
    public class Daring_Dos_Treasure_Finder_Item
    {
        public Daring_Dos_Treasure_Finder_Item(Item item)
        {
            this.item = item;
        }
        public Item item;
    }
}

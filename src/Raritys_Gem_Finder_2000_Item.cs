/*
 * Keeps the constructor's Item in a public field, storing null without a check.
 */
namespace Terraria
{
    public class Raritys_Gem_Finder_2000_Item
    {
        #region Describtions

        public Raritys_Gem_Finder_2000_Item(Item item)
        {
            this.item = item;
        }
        public Item item;
        #endregion Describtions
    }
}

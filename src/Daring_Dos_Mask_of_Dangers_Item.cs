/*
 * Keeps the Item given at construction in one public field.
 */
namespace Terraria
{
    public class Daring_Dos_Mask_of_Dangers_Item
    {
        #region Describtions

        public Daring_Dos_Mask_of_Dangers_Item(Item item)
        {
            this.item = item;
        }
        /// <summary>
        /// Callers may reassign it.
        /// </summary>
        public Item item;
        #endregion Describtions
    }
}

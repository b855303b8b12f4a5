/*
 * Wraps the constructor's Item in a public field, with no other state.
 */
namespace Terraria
{
    public class Metal_Detector_Item
    {
        #region Describtions

        public Metal_Detector_Item(Item item)
        {
            this.item = item;
        }
        public Item item;
        #endregion Describtions
    }
}

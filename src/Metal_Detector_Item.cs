namespace Terraria
{
    public class Metal_Detector_Item
    {
        #region Describtions

        public Metal_Detector_Item(Item item)
        {
            this.item = item;
        }
        /// <summary>
        /// Public and writable, so the item can be replaced after construction.
        /// </summary>
        public Item item;
        #endregion Describtions
    }
}

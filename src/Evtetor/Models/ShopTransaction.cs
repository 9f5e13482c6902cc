namespace Evtetor.Models
{
    // One line of the shop cart as the cart page shows it, with the running totals up to that line.
    public class ShopTransaction
    {
        public ShopTransaction(int serNo, int itemID, string itemName, string itemShortDescription, string itemPicture, double quantity, string unit, string rate, string amount, double gstSlab, string gstAmount, string deliveryCharge, string totalShopAmount, string totalGSTAmount, string totalAmount, string totalDeliveryCharge)
        {
            SerNo = serNo;
            ItemID = itemID;
            ItemName = itemName;
            ItemShortDescription = itemShortDescription;
            ItemPicture = itemPicture;
            Quantity = quantity;
            Unit = unit;
            Rate = rate;
            Amount = amount;
            GSTSlab = gstSlab;
            GSTAmount = gstAmount;
            DeliveryCharge = deliveryCharge;
            TotalShopAmount = totalShopAmount;
            TotalGSTAmount = totalGSTAmount;
            TotalAmount = totalAmount;
            TotalDeliveryCharge = totalDeliveryCharge;
        }

        public int SerNo { get; set; }
        public int ItemID { get; set; }
        public string ItemName { get; set; }
        public string ItemShortDescription { get; set; }
        public string ItemPicture { get; set; }
        public double Quantity { get; set; }
        public string Unit { get; set; }
        public string Rate { get; set; }
        public string Amount { get; set; }
        public double GSTSlab { get; set; }
        public string GSTAmount { get; set; }
        public string DeliveryCharge { get; set; }
        public string TotalShopAmount { get; set; }
        public string TotalGSTAmount { get; set; }
        public string TotalAmount { get; set; }
        public string TotalDeliveryCharge { get; set; }
    }
}

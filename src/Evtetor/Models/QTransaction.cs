namespace Evtetor.Models
{
    // One line of a sale being entered, with the running totals up to that line.
    public class QTransaction
    {
        public QTransaction(int serNo, int itemID, string itemName, double quantity, string unit, string rate, string amount, double gstSlab, string gstAmount, string totalAmount, string totalGST, string grandTotal)
        {
            SerNo = serNo;
            ItemID = itemID;
            ItemName = itemName;
            Quantity = quantity;
            Unit = unit;
            Rate = rate;
            Amount = amount;
            GSTSlab = gstSlab;
            GSTAmount = gstAmount;
            TotalAmount = totalAmount;
            TotalGST = totalGST;
            GrandTotal = grandTotal;
        }

        public int SerNo { get; set; }
        public int ItemID { get; set; }
        public string ItemName { get; set; }
        public double Quantity { get; set; }
        public string Unit { get; set; }
        public string Rate { get; set; }
        public string Amount { get; set; }
        public double GSTSlab { get; set; }
        public string GSTAmount { get; set; }
        public string TotalAmount { get; set; }
        public string TotalGST { get; set; }
        public string GrandTotal { get; set; }
    }
}

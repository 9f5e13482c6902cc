using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Evtetor.Models
{
    public class PaymentModel
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int PaymentID { get; set; }
        public int SaleID { get; set; }
        public int CustomerID { get; set; }
        public string OrderID { get; set; }
        public string TransactionID { get; set; }
        public string GetwayPaymentID { get; set; }
        public string yPaymentGetwayName { get; set; }
        public string PaymentMode { get; set; }
        public string PaymentStatus { get; set; }
        public DateTime RecieptDate { get; set; }
        public double Amount { get; set; }
    }
}

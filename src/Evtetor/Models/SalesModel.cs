using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Evtetor.Models
{
    public class SalesModel
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int SalesID { get; set; }
        public DateTime SalesDate { get; set; }
        [Required]
        public string SerialNo { get; set; }
        public int CompanyID { get; set; }
        public int CustomerID { get; set; }
        public double SaleValue { get; set; }
        public double SaleGST { get; set; }
        public double DeliveryValue { get; set; }
        public double SaleTotal { get; set; }
        public string SaleMode { get; set; }
        public string PaymentStatus { get; set; }
        public string DeliveryStatus { get; set; }
    }
}

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Evtetor.Models
{
    public class TOrderTransModel
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int TOrderTransID { get; set; }
        public int TOrderID { get; set; }
        public int ProductSerNo { get; set; }
        public int ProductID { get; set; }
        public double Quantity { get; set; }
        public int UnitID { get; set; }
        public double Rate { get; set; }
        public double Amount { get; set; }
        public double GSTSlab { get; set; }
        public double GSTAmount { get; set; }
        public double DeliveryCharge { get; set; }
    }
}

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Evtetor.Models
{
    public class TOrderModel
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int TOrderID { get; set; }
        public int CustomerID { get; set; }
        public string OrderNo { get; set; }
        public string Status { get; set; }
    }
}

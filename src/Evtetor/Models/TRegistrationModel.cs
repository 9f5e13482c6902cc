using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Evtetor.Models
{
    public class TRegistrationModel
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int TOrderID { get; set; }
        public int RegistrationID { get; set; }
        public string OrderNo { get; set; }
        public double Amount { get; set; }
        public string Status { get; set; }
    }
}

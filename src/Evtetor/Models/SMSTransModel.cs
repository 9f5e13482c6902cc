using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Evtetor.Models
{
    public class SMSTransModel
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int SMSTransID { get; set; }
        public DateTime SMSDate { get; set; }
        public int CustomerID { get; set; }
        public string Mobile { get; set; }
        public string SMSMessage { get; set; }
        public int SMSCount { get; set; }
    }
}

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Evtetor.Models
{
    public class ServiceModel
    {
        [Key]
        public int ServiceID { get; set; }
        public string ServiceName { get; set; }
        public int UnitID { get; set; }
        public int GSTSlabID { get; set; }
        public double ServiceCharge { get; set; }
    }
}

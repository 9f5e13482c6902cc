using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Evtetor.Models
{
    public class GSTSlabModel
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int GSTSlabID { get; set; }
        public string GSTSlabName { get; set; }
        public double PercentValue { get; set; }
    }
}

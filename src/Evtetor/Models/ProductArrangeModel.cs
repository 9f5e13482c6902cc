using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Evtetor.Models
{
    public class ProductArrangeModel
    {
        [Key]
        public int ProductArrangeID { get; set; }
        public int ProductID { get; set; }
    }
}

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Evtetor.Models
{
    public class ProductModel
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int ProductID { get; set; }
        [Required]
        public string ProductName { get; set; }
        public int CategoryID { get; set; }
        public int BrandID { get; set; }
        public int UnitID { get; set; }
        public int GSTSlabID { get; set; }
        public string DisplayOn { get; set; }
        public double Rate { get; set; }
        [Column("MRPRate")]
        public double MRP { get; set; }
        public double DeliveryCharge { get; set; }
        public string ShortDescription { get; set; }
        public string FullDescription { get; set; }
        public bool IsNew { get; set; }
        public bool IsSeal { get; set; }
        public int View { get; set; }
        public int Like { get; set; }
        public int DisLike { get; set; }
        public int Rating { get; set; }
        public string Picture { get; set; }
        public string Picture1 { get; set; }
        public string Picture2 { get; set; }
        public string Picture3 { get; set; }
        public string Picture4 { get; set; }
    }
}

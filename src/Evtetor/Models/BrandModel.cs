using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Evtetor.Models
{
    public class BrandModel
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int BrandID { get; set; }
        public string BrandName { get; set; }
    }
}

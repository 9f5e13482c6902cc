using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Evtetor.Models
{
    public class DealerModel
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int DealerID { get; set; }
        [Required]
        public string DealerName { get; set; }
        public string Mobile { get; set; }
        public string Address { get; set; }
        public string Picture { get; set; }
    }
}

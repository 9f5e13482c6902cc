using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Evtetor.Models
{
    public class SliderModel
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int SliderID { get; set; }
        [Required]
        public string SliderTitle { get; set; }
        public string Picture { get; set; }
    }
}

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Evtetor.Models
{
    public class CountryModel
    {
        [Key]
        public int CountryID { get; set; }
        public string CountryName { get; set; }
    }
}

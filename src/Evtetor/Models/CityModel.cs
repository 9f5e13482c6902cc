using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Evtetor.Models
{
    public class CityModel
    {
        [Key]
        public int CityID { get; set; }
        public string CityName { get; set; }
    }
}

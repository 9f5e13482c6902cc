using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Evtetor.Models
{
    public class ProfessionModel
    {
        [Key]
        public int ProfessionID { get; set; }
        public string ProfessionName { get; set; }
    }
}

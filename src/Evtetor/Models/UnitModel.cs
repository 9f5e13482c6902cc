using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Evtetor.Models
{
    public class UnitModel
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int UnitID { get; set; }
        public string UnitName { get; set; }
    }
}

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Evtetor.Models
{
    public class StateModel
    {
        [Key]
        public int StateID { get; set; }
        public string StateName { get; set; }
    }
}

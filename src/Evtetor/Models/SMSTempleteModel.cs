using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Evtetor.Models
{
    public class SMSTempleteModel
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int SMSTempleteID { get; set; }
        [Required]
        public string Title { get; set; }
        public string Message { get; set; }
    }
}

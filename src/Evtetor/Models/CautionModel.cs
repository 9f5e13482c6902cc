using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Evtetor.Models
{
    public class CautionModel
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int CautionID { get; set; }
        public string CautionMessage { get; set; }
    }
}

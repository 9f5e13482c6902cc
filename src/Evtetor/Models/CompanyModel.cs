using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Evtetor.Models
{
    public class CompanyModel
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int CompanyID { get; set; }
        public string CompanyName { get; set; }
        public string CompanyMobile { get; set; }
        public string InvoicePrefix { get; set; }
        public string LoginName { get; set; }
        public string LoginPassword { get; set; }
    }
}

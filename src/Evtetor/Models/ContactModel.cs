using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Evtetor.Models
{
    public class ContactModel
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int EnquiryID { get; set; }
        [Required]
        public string CustomerName { get; set; }
        [Required]
        public string Mobile { get; set; }
        public string Email { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Message { get; set; }
        public DateTime? MessageDate { get; set; }
    }
}

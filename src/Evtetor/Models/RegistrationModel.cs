using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Evtetor.Models
{
    public class RegistrationModel
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int RegistrationID { get; set; }
        public string ReferalCode { get; set; }
        public DateTime RegistrationDate { get; set; }
        public string CustomerName { get; set; }
        public string Mobile { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Picture { get; set; }
        public string PaymentStatus { get; set; }
    }
}

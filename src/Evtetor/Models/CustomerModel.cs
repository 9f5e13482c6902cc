using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Evtetor.Models
{
    public class CustomerModel
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int CustomerID { get; set; }
        public string CustomerName { get; set; }
        public string Mobile { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string Address { get; set; }
        public string Area { get; set; }
        public string Pin { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string AddressType { get; set; }
        public string DeliveryTime { get; set; }
    }
}

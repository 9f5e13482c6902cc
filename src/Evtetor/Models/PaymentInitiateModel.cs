namespace Evtetor.Models
{
    public class PaymentInitiateModel
    {
        public string CustomerID { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string Email { get; set; }
        public string ContactNumber { get; set; }
        public double Amount { get; set; }
    }
}

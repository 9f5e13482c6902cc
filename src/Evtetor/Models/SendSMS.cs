namespace Evtetor.Models
{
    public class SendSMS
    {
        public string Mobile { get; set; }
        public string Message { get; set; }
    }
}

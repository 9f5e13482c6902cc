using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Evtetor.Models
{
    public class SMSSetupModel
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int SmsSetupID { get; set; }
        public string SMSProviderName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Sender { get; set; }
        public string RequestID { get; set; }
        public string RouteID { get; set; }
        public string SMSType { get; set; }
    }
}

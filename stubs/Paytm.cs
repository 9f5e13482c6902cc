// Stand-in for the Paytm checksum libraries (no package of them is served here). The checksum is the
// project's own keyed hash, HMAC-SHA256 with the merchant key over the values in key order, not the
// gateway's algorithm; stubs/gateway.py signs and checks with the same rule.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace paytm
{
    public static class CheckSum
    {
        public static string generateCheckSum(string key, Dictionary<string, string> parameters)
        {
            return Paytm.Checksum.generateSignature(string.Join("|", parameters.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Value)), key);
        }

        public static bool verifyCheckSum(string key, Dictionary<string, string> parameters, string checksum)
        {
            return generateCheckSum(key, parameters) == checksum;
        }
    }
}

namespace Paytm
{
    public static class Checksum
    {
        public static string generateSignature(string body, string key)
        {
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(key)))
            {
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(body)));
            }
        }
    }
}

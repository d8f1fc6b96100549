using System.Text;

namespace Talrotro.OfficeTools.SFM.Util
{
    public static class PercentEncoder
    {
        private const string UNRESERVED = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789-_.~";

        /// <summary>
        /// Encodes each UTF-8 byte outside the unreserved characters as %XX, so "a b.xlsx" becomes
        /// "a%20b.xlsx".
        /// </summary>
        public static string PercentEncode(string value)
        {
            StringBuilder builder = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(value))
            {
                if (b < 128 && UNRESERVED.IndexOf((char)b) >= 0)
                    builder.Append((char)b);
                else
                    builder.AppendFormat("%{0:X2}", b);
            }
            return builder.ToString();
        }
    }
}

using System.Security.Cryptography;
using System.Text;

namespace PrireLin.Components.StandAloneHost
{
    /// <summary>
    /// Checks a password against the reference the about box keeps: the MD5 hash of the password,
    /// written as 32 hexadecimal digits.
    /// </summary>
    public static class MD5Provider
    {
        public static bool IsPasswordValid(string password, byte[] reference)
        {
            byte[] hash;
            using (MD5 md5 = MD5.Create())
                hash = md5.ComputeHash(Encoding.UTF8.GetBytes(password));
            var hex = new StringBuilder(32);
            foreach (byte b in hash)
                hex.Append(b.ToString("x2"));
            byte[] digits = Encoding.ASCII.GetBytes(hex.ToString());
            if (reference == null || reference.Length != digits.Length)
                return false;
            for (int i = 0; i < digits.Length; i++)
                if (digits[i] != reference[i])
                    return false;
            return true;
        }
    }
}

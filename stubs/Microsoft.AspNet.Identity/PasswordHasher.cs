// Stand-in for ASP.NET Identity (not served here): salted PBKDF2 password hashes.
using System;
using System.Linq;
using System.Security.Cryptography;

namespace Microsoft.AspNet.Identity
{
    /// <summary>
    /// Unlike Identity's hasher, this one stores no leading format byte and uses 10000 iterations
    /// instead of 1000.
    /// </summary>
    internal static class PasswordHasher
    {
        public static string Hash(string password)
        {
            using (var pbkdf2 = new Rfc2898DeriveBytes(password, 16, 10000))
            {
                return Convert.ToBase64String(pbkdf2.Salt.Concat(pbkdf2.GetBytes(32)).ToArray());
            }
        }

        public static bool Verify(string hashedPassword, string password)
        {
            if (hashedPassword == null || password == null) return false;
            byte[] stored = Convert.FromBase64String(hashedPassword);
            using (var pbkdf2 = new Rfc2898DeriveBytes(password, stored.Take(16).ToArray(), 10000))
            {
                return pbkdf2.GetBytes(32).SequenceEqual(stored.Skip(16));
            }
        }
    }
}

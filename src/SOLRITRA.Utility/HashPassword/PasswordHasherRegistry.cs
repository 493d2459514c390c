/*
 * Turns passwords into self-describing PBKDF2-SHA256 strings and checks passwords against them.
 * Because the iteration count is stored in each hash, older hashes still verify, and VerifyHash
 * reports when a hash uses a different count.
 */
using System.Security.Cryptography;

namespace SOLRITRA.Utility.HashPassword
{
    /// <summary>Password hashes as "v1.{iterations}.{salt}.{hash}" (PBKDF2-SHA256, base64 parts).</summary>
    public static class PasswordHasherRegistry
    {
        /// <summary>
        /// The salt and hash sizes are in bytes. Iterations applies only to new hashes.
        /// </summary>
        private const int Iterations = 100_000, SaltSize = 16, HashSize = 32;

        public static string GenerateHash(string password)
        {
            // A fresh random salt on every call means the same password gives a different string
            // each time.
            var salt = RandomNumberGenerator.GetBytes(SaltSize);
            var hash = Rfc2898DeriveBytes.Pbkdf2(password ?? "", salt, Iterations, HashAlgorithmName.SHA256, HashSize);
            // The 16-byte salt encodes to 24 base64 characters and the 32-byte hash to 44, giving
            // "v1.100000.", then the salt, a dot, and the hash.
            return $"v1.{Iterations}.{Convert.ToBase64String(salt)}.{Convert.ToBase64String(hash)}";
        }

        /// <summary>True if the password gives the hash; upgraded is true when the hash should be regenerated with the current settings.</summary>
        public static bool VerifyHash(string password, string hash, out bool upgraded)
        {
            upgraded = false;
            // A null hash becomes "", which splits into one part and fails the length check.
            var parts = (hash ?? "").Split('.');
            if (parts.Length != 4 || parts[0] != "v1" || !int.TryParse(parts[1], out var iterations)) return false;
            try
            {
                var salt = Convert.FromBase64String(parts[2]);
                var expected = Convert.FromBase64String(parts[3]);
                // The derived length follows the stored hash length, so the two arrays always
                // match in size.
                var actual = Rfc2898DeriveBytes.Pbkdf2(password ?? "", salt, iterations, HashAlgorithmName.SHA256, expected.Length);
                // Set before the comparison. It can be true even for a wrong password, so act on
                // it only when the method returns true.
                upgraded = iterations != Iterations;
                // The comparison takes the same time no matter where the bytes first differ.
                return CryptographicOperations.FixedTimeEquals(actual, expected);
            }
            catch (FormatException)
            {
                // Bad base64 in either part gives false instead of an exception.
                return false;
            }
        }
    }
}

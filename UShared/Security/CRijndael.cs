#region

using System;
using System.ComponentModel;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

#endregion

namespace UShared.Security
{
    /// <summary>
    /// De Rijndael-encryptie-algoritme-klasse. 
    /// Deze class wordt gebruikt voor gegevensbescherming (encryptie van gevoelige data). 
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class CRijndael
    {
        /// <summary>
        /// Per-thread copy of the last salt passed in, read by NewRijndaelManaged as the derivation
        /// password.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ThreadStatic]
        private static string _inputKey;

        /// <summary>
        /// Ontsleutel data met de gebruikte sleutel.
        /// </summary>
        /// <param name="encryptedData">Gecodeerde data</param>
        /// <param name="salt">De gebruikte sleutel om data te decoderen</param>
        /// <returns>Gedecodeerde</returns>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static string Decrypt(string encryptedData, string salt)
        {
            // Check arguments.
            if (String.IsNullOrEmpty(encryptedData))
            {
                // An empty string also throws ArgumentNullException, not ArgumentException.
                throw new ArgumentNullException("encryptedData");
            }
            if (!IsBase64String(encryptedData))
            {
                // A plain Exception is thrown here, so callers catching only ArgumentException
                // will not see it.
                throw new Exception(
                    "The encryptedData input parameter is not base64 encoded");
            }
            if (String.IsNullOrEmpty(salt))
            {
                throw new ArgumentNullException("salt");
            }

            // Must be set before NewRijndaelManaged, which uses it as the password while the same
            // string also supplies the salt bytes.
            _inputKey = salt;

            using var rijndaelData =
                // Create an RijndaelManaged object
                // with the specified key and IV.
                NewRijndaelManaged(salt);

            // Create a decrytor to perform the stream transform.
            using var decryptor = rijndaelData.CreateDecryptor(rijndaelData.Key, rijndaelData.IV);

            // Create the streams used for decryption.
            using (var msDecrypt = new MemoryStream(Convert.FromBase64String(encryptedData)))
            {
                // A wrong salt or altered data usually shows up as a CryptographicException while
                // ReadToEnd consumes the final padded block.
                using (var csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                {
                    // The default UTF-8 reader matches the default UTF-8 writer in Encrypt, so
                    // text round-trips unchanged.
                    using (var srDecrypt = new StreamReader(csDecrypt))
                    {
                        // Read the decrypted bytes from the decrypting stream
                        // and place them in a string.
                        return srDecrypt.ReadToEnd();
                    }
                }
            }
        }

        /// <summary>
        /// Versleutelen van data d.m.v. de gebruikte sleutel.
        /// </summary>
        /// <param name="stringData">De te versleutelen data</param>
        /// <param name="salt">String met daarin be sleutel</param>
        /// <returns>Geencodeerde data in string</returns>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static string Encrypt(string stringData, string salt)
        {
            // Check arguments.
            if (String.IsNullOrEmpty(stringData))
            {
                throw new ArgumentNullException("stringData");
            }
            if (String.IsNullOrEmpty(salt))
            {
                throw new ArgumentNullException("salt");
            }

            _inputKey = salt;

            using var rijndaelData =
                // Create an RijndaelManaged object
                // with the specified key and IV.
                NewRijndaelManaged(salt);

            // Create an encryptor to perform the stream transform.
            using var encryptor = rijndaelData.CreateEncryptor(rijndaelData.Key, rijndaelData.IV);

            // Create the streams used for encryption.
            var msEncrypt = new MemoryStream();
            // Disposing the CryptoStream flushes the last padded block, so ToArray must run after
            // this block; a closed MemoryStream still allows ToArray.
            using (var csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
            {
                using (var swEncrypt = new StreamWriter(csEncrypt))
                {
                    //Write all data to the stream.
                    swEncrypt.Write(stringData);
                }
            }
            // Return the encrypted bytes from the memory stream.
            return Convert.ToBase64String(msEncrypt.ToArray());
        }

        /// <summary>
        /// Controle of string wel of niet base64 encoded is.
        /// </summary>
        /// <param name="base64String">te controleren string</param>
        /// <returns>True indien wel base64 encoded</returns>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private static bool IsBase64String(string base64String)
        {
            // Only the trimmed copy is checked, e.g. "abcd" and "abc=" pass, while "abc" fails the
            // length rule.
            base64String = base64String.Trim();
            // Return true if base64String is valid
            return (base64String.Length%4 == 0) &&
                   Regex.IsMatch(base64String,
                                 "^[a-zA-Z0-9\\+/]*={0,3}$", RegexOptions.None);
        }

        /// <summary>
        /// Generate een RijndaelManaged object met het opgegeven sleutel en IV.
        /// </summary>
        /// <param name="salt">Sleutel die meegegeven moet worden</param>
        /// <returns>RijndaelManaged object twee sleutel (key en IV)</returns>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private static RijndaelManaged NewRijndaelManaged(string salt)
        {
            // Rfc2898DeriveBytes needs at least 8 salt bytes, so a salt shorter than 8 characters
            // throws ArgumentException; non-ASCII characters become '?' in the salt bytes.
            if (salt == null)
            {
                throw new ArgumentNullException("salt");
            }

            // Verkrijg de array <Byte> encryptie sleuten.
            var saltBytes = Encoding.ASCII.GetBytes(salt);

            // Maak het sleuten object <Rfc2898DeriveByte> dat zal vormen met een array <Byte>.
            using var keyGenerator = new Rfc2898DeriveBytes(_inputKey, saltBytes);

            // Maak een rijndael object <RijndaelManager>.
            var rijndaelData = new RijndaelManaged();
            // Start het sleuten object door een array <Byte> met 
            // aantal bytes gebaseerd op grootte in de klasse toe te wijzen.
            rijndaelData.Key = keyGenerator.GetBytes(rijndaelData.KeySize/8);
            // Start de IV eigenschap met sleuten.
            rijndaelData.IV = keyGenerator.GetBytes(rijndaelData.BlockSize/8);

            // With the default 256-bit key and 128-bit block, Key takes the first 32 derived bytes
            // and IV the next 16, so the same salt always yields the same pair.
            return rijndaelData;
        }
    }
}

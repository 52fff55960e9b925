using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace Janus.Licensing
{
    /// <summary>
    /// A licence key is "&lt;payload&gt;.&lt;signature&gt;", both base64. The payload is the key's
    /// fields as "number=value" pairs joined by ';'; the signature is the maker's ECDSA P-256
    /// signature (SHA-256, IEEE P1363 form) of the payload bytes. Only the maker's public key is
    /// held here, so keys can be checked but not made.
    /// </summary>
    public class LicenceScheme
    {
        public enum LicenceFieldEnum
        {
            JUST_IPADDRESS = 0,
            MACADDRESS = 1,
            LICENSETYPE = 2,
            LICENSEVERSION = 3
        }

        public static readonly LicenceScheme JANUS_STANDARD_DRIVERS = new LicenceScheme(
            "MFkwEwYHKoZIzj0CAQYIKoZIzj0DAQcDQgAEnxOjUSHknZTc4RSJeU0hyKkP0WSSdWeK3/jZ+bmbxcfg6rA8F03wq0BURiJsBq8bFuS55cE6EHX1mc1xhkFe6g==");

        private readonly byte[] _publicKey;

        private LicenceScheme(string publicKey)
        {
            _publicKey = Convert.FromBase64String(publicKey);
        }

        /// <summary>
        /// The fields of a key whose signature holds, by field number; null for any other text.
        /// </summary>
        public Dictionary<ushort, string> Decode(string key)
        {
            if (string.IsNullOrEmpty(key)) return null;
            string[] parts = key.Trim().Split('.');
            if (parts.Length != 2) return null;

            byte[] payload;
            byte[] signature;
            try
            {
                payload = Convert.FromBase64String(parts[0]);
                signature = Convert.FromBase64String(parts[1]);
            }
            catch (FormatException)
            {
                return null;
            }

            using (ECDsa ecdsa = ECDsa.Create())
            {
                ecdsa.ImportSubjectPublicKeyInfo(_publicKey, out _);
                if (!ecdsa.VerifyData(payload, signature, HashAlgorithmName.SHA256)) return null;
            }

            Dictionary<ushort, string> fields = new Dictionary<ushort, string>();
            foreach (string pair in Encoding.UTF8.GetString(payload).Split(';'))
            {
                int equals = pair.IndexOf('=');
                ushort number;
                if (equals < 0 || !ushort.TryParse(pair.Substring(0, equals), out number)) return null;
                fields[number] = pair.Substring(equals + 1);
            }
            return fields;
        }
    }
}

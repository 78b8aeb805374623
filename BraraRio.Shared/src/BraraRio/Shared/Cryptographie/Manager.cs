using System.Runtime.CompilerServices;
using System;
using System.Security.Cryptography;
using System.Text;

namespace BraraRio.Shared.Cryptographie
{
    /// <summary>
    /// Symmetric encryption wrapper. Key and IV are made at random for each instance (and each
    /// change of the algorithm), so only this instance reads back what it encrypted.
    /// </summary>
    public class Manager
    {
        // Private helper objects for encryption
        private SymmetricAlgorithm _symAlgorithm;
        private SymmetricTypes _algType;
        private byte[] _iv;
        private byte[] _key;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Manager()
        {
            SetEncryptor();
        }
        /// <summary>
        /// Sets the encryptor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetEncryptor()
        {
            switch (_algType)
            {
                case SymmetricTypes.RC2: _symAlgorithm = RC2.Create(); break;
                case SymmetricTypes.Rijndael: _symAlgorithm = Rijndael.Create(); break;
                case SymmetricTypes.TripleDES: _symAlgorithm = TripleDES.Create(); break;
                default: _symAlgorithm = DES.Create(); break;
            }
            _symAlgorithm.GenerateKey();
            _symAlgorithm.GenerateIV();
            _key = _symAlgorithm.Key;
            _iv = _symAlgorithm.IV;
        }
        /// <summary>
        /// Gets or sets the algorithm.
        /// </summary>
        /// <value>
        /// The algorithm.
        /// </value>
        public SymmetricTypes Algorithm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _algType;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _algType = value;
                SetEncryptor();
            }
        }
        /// <summary>
        /// Encrypts the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Encrypt(string value)
        {
            // UTF-8-Text verschlüsselt, als Base64 zurück.
            using (ICryptoTransform enc = _symAlgorithm.CreateEncryptor(_key, _iv))
            {
                byte[] plain = Encoding.UTF8.GetBytes(value);
                return Convert.ToBase64String(enc.TransformFinalBlock(plain, 0, plain.Length));
            }
        }
        /// <summary>
        /// Decrypts the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Decrypt(string value)
        {
            using (ICryptoTransform dec = _symAlgorithm.CreateDecryptor(_key, _iv))
            {
                byte[] crypted = Convert.FromBase64String(value);
                return Encoding.UTF8.GetString(dec.TransformFinalBlock(crypted, 0, crypted.Length));
            }
        }
    }
}

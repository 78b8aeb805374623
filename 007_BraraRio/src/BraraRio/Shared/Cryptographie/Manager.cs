using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace BraraRio.Shared.Cryptographie
{
    /// <summary>
    /// Symmetric encryption wrapper. The algorithm, key and IV fields are never set by the shown
    /// code.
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
        }
        /// <summary>
        /// Sets the encryptor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetEncryptor()
        {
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
                // Always returns the zero value of SymmetricTypes; the setter discards its value.
                return 0;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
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
            // Returns null for every input, so callers must not assume a ciphertext comes back.
            return null;
        }
        /// <summary>
        /// Decrypts the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Decrypt(string value)
        {
            // Returns null for every input, including text that Encrypt produced.
            return null;
        }
    }
}

/*
 * Names four symmetric cipher algorithms, numbered from zero, for selecting one.
 */
using System.Security.Cryptography;
using System.Windows.Forms;

namespace BraraRio.Shared.Cryptographie
{
    public enum SymmetricTypes
    {
        DES = 0,
        RC2 = 1,
        Rijndael = 2,
        TripleDES = 3
    }
}

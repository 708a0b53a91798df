using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

namespace BRIDATO.Sign
{
    /// <summary>
    /// Conversion des certificats vers les objets BouncyCastle
    /// </summary>
    internal static class CertUtils
    {
        /// <summary>
        /// Both overloads return the same BouncyCastle type, one from raw certificate bytes and one
        /// from a .NET certificate.
        /// </summary>
        internal static Org.BouncyCastle.X509.X509Certificate ToBouncyCastleObject(byte[] data)
        {
            return new X509CertificateParser().ReadCertificate(data);
        }

        internal static Org.BouncyCastle.X509.X509Certificate ToBouncyCastleObject(X509Certificate2 certificate)
        {
            return DotNetUtilities.FromX509Certificate(certificate);
        }
    }
}

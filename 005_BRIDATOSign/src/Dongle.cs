/*
 * Wraps the certificates and private keys found on a PKCS#11 token and pairs them by comparing
 * their BouncyCastle public key parameters. A Certificate parses its encoded bytes once, at
 * construction, to extract the public key and compute a SHA-1 thumbprint, and the Matches
 * overloads on both classes compare those keys. getPublicCertificatesToken opens a read-only
 * session on a slot, finds every object that fits the search template, and builds a Certificate
 * from the attributes read for each one.
 */
using Net.Pkcs11Interop.Common;
using Net.Pkcs11Interop.HighLevelAPI;
using Org.BouncyCastle.Crypto;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.Security;

namespace BRIDATO.Sign
{
    public class PrivateKey
    {
        private string _id;
        private string _label;
        private AsymmetricKeyParameter _publicKey;

        public string Id
        {
            get { return _id; }
        }
        public string Label
        {
            get { return _label; }
        }
        public AsymmetricKeyParameter PublicKey
        {
            get { return _publicKey; }
        }

        internal PrivateKey(string id, string label, AsymmetricKeyParameter publicKey)
        {
            this._id = id;
            this._label = label;
            this._publicKey = publicKey;
        }

        /// <summary>
        /// Returns null rather than false when either side has no public key, so callers can tell
        /// "unknown" apart from "different key".
        /// </summary>
        public bool? Matches(Certificate certificate)
        {
            if ((certificate == null) || (certificate.PublicKey == null))
                return null;

            if (PublicKey == null)
                return null;

            return PublicKey.Equals(certificate.PublicKey);
        }

        public bool? Matches(Org.BouncyCastle.X509.X509Certificate certificate)
        {
            if (certificate == null)
                return null;

            if (PublicKey == null)
                return null;

            return PublicKey.Equals(certificate.GetPublicKey());
        }

        /// <summary>
        /// Converts the .NET certificate to its BouncyCastle form and hands it to the overload
        /// above, so both overloads share one comparison.
        /// </summary>
        public bool? Matches(System.Security.Cryptography.X509Certificates.X509Certificate2 certificate)
        {
            if (certificate == null)
                return null;

            return Matches(CertUtils.ToBouncyCastleObject(certificate));
        }
    }

    public class Certificate
    {
        private string _id;
        private string _label;
        private byte[] _data;
        private AsymmetricKeyParameter _publicKey;
        /// <summary>
        /// Uppercase hex SHA-1 of the raw certificate bytes with no separators, the same form as
        /// X509Certificate2.Thumbprint, so the two strings can be compared directly.
        /// </summary>
        public string thumbPrint;

        public string Id
        {
            get { return _id; }
        }
        public string Label
        {
            get { return _label; }
        }
        public byte[] Data
        {
            get { return _data; }
        }
        public AsymmetricKeyParameter PublicKey
        {
            get { return _publicKey; }
        }

        /// <summary>
        /// Constructor parses the certificate data
        /// </summary>
        internal Certificate(string id, string label, byte[] data)
        {
            // Checked before parsing so a null buffer fails with a named argument rather than deep
            // inside the parser.
            if (data == null)
                throw new ArgumentNullException("data");

            var cert = CertUtils.ToBouncyCastleObject(data);

            this._id = id;
            this._label = label;
            this._data = data;
            this._publicKey = cert.GetPublicKey();

            using (var sha1 = new SHA1Managed())
            {
                // BitConverter yields dash-separated uppercase pairs, for example bytes 0xAB 0x01
                // give "AB-01", and removing the dashes gives "AB01".
                thumbPrint = BitConverter.ToString(sha1.ComputeHash(data)).Replace("-", "");
            }
        }
        public bool? Matches(PrivateKey privateKey)
        {
            if ((privateKey == null) || (privateKey.PublicKey == null))
                return null;

            if (PublicKey == null)
                return null;

            return PublicKey.Equals(privateKey.PublicKey);
        }



        /// <summary>
        /// certAttributes must list CKA_ID, CKA_LABEL and CKA_VALUE in that order, because the
        /// results are read by position 0, 1 and 2.
        /// </summary>
        public List<Certificate> getPublicCertificatesToken(ISlot slot, List<IObjectAttribute> certSearchTemplate, List<Net.Pkcs11Interop.Common.CKA> certAttributes)
        {
            List<Certificate> publicCertList = new List<Certificate>();

            using (ISession session = slot.OpenSession(SessionType.ReadOnly))
            {
                // If no session is returned, or no object fits the template, the method returns an
                // empty list.
                if (session != null)
                {
                    // Find matching certificates
                    foreach (IObjectHandle objectHandle in session.FindAllObjects(certSearchTemplate))
                    {
                        // Read attributes of found objects
                        List<IObjectAttribute> certAttrs = session.GetAttributeValue(objectHandle, certAttributes);
                        // Convert binary ID to more user friendly hex string
                        string certId = ConvertUtils.BytesToHexString(certAttrs[0].GetValueAsByteArray());

                        // Convert binary label to UTF-8 encoded string
                        string certLabel = certAttrs[1].GetValueAsString();

                        // Get binary certificate value
                        byte[] certValue = certAttrs[2].GetValueAsByteArray();

                        // Create .NET certificate object and add it the list of public certificates on token
                        Certificate publicCert = new Certificate(certId, certLabel, certValue);
                        // Each object found is parsed as it is read, so one malformed certificate
                        // value stops the loop with the constructor's exception.
                        publicCertList.Add(publicCert);
                    }
                }
            }

            return publicCertList;
        }

    }

}

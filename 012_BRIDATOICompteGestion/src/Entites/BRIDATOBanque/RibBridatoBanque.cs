/*
 * Holds the string fields of one bank account entry, including its IBAN and SWIFT values, together
 * with an id and a code, for exchange as a data contract. Its contract namespace is the D_Compta
 * one, unlike the other entity classes in this folder, so it serialises under a different
 * namespace.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace BRIDATO.ICompte.Gestion.Entites.BRIDATOBanque
{
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    public class RibBridatoBanque : IRibBridatoBanque
    {
        /// <summary>
        /// No field is checked or trimmed. The strings stay null until assigned and are serialised
        /// under the DataMember names.
        /// </summary>
        private int _Id;
        private int _BridatoCode;
        private string _BqrEtab;
        private string _BqrGuichet;
        private string _BqrCpt;
        private string _BqrRib;
        private string _BqrIban;
        private string _BqrSwift;
        private string _BqrLib;

        /// <summary>
        /// Id and BridatoCode are 0 whenever they are never set or are absent from serialised data.
        /// </summary>
        [DataMember(Name = "id")]
        public int Id
        {
            get { return _Id; }
            set
            {
                if (_Id == value)
                    return;
                _Id = value;
            }
        }

        [DataMember(Name = "bridatoCode")]
        public int BridatoCode
        {
            get { return _BridatoCode; }
            set
            {
                if (_BridatoCode == value)
                    return;
                _BridatoCode = value;
            }
        }

        /// <summary>
        /// Setters assign only when the value differs. With no change tracking in this class, the
        /// check has no visible effect.
        /// </summary>
        [DataMember(Name = "bqrEtab")]
        public string BqrEtab
        {
            get { return _BqrEtab; }
            set
            {
                if (_BqrEtab == value)
                    return;
                _BqrEtab = value;
            }
        }

        [DataMember(Name = "bqrGuichet")]
        public string BqrGuichet
        {
            get { return _BqrGuichet; }
            set
            {
                if (_BqrGuichet == value)
                    return;
                _BqrGuichet = value;
            }
        }

        [DataMember(Name = "bqrCpt")]
        public string BqrCpt
        {
            get { return _BqrCpt; }
            set
            {
                if (_BqrCpt == value)
                    return;
                _BqrCpt = value;
            }
        }

        [DataMember(Name = "bqrRib")]
        public string BqrRib
        {
            get { return _BqrRib; }
            set
            {
                if (_BqrRib == value)
                    return;
                _BqrRib = value;
            }
        }

        /// <summary>
        /// Stored exactly as given: no length or format check is applied to the IBAN or SWIFT text.
        /// </summary>
        [DataMember(Name = "bqrIban")]
        public string BqrIban
        {
            get { return _BqrIban; }
            set
            {
                if (_BqrIban == value)
                    return;
                _BqrIban = value;
            }
        }

        [DataMember(Name = "bqrSwift")]
        public string BqrSwift
        {
            get { return _BqrSwift; }
            set
            {
                if (_BqrSwift == value)
                    return;
                _BqrSwift = value;
            }
        }

        [DataMember(Name = "bqrLib")]
        public string BqrLib
        {
            get { return _BqrLib; }
            set
            {
                if (_BqrLib == value)
                    return;
                _BqrLib = value;
            }
        }
    }
}

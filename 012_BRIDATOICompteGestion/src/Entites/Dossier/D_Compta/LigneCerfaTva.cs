/*
 * Holds one line with a Ref string, two double amounts (Ht, Tva), a Texte string and an optional
 * integer code. The nullable CtCode has no DataMember, so it travels only as text through
 * CtCodeStr. Code that needs the number uses CtCode, while serialized data goes through the string
 * bridge.
 */
using System.Runtime.Serialization;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class LigneCerfaTva : ILigneCerfaTva
    {
        #region PropertyMembers
        int _Id;
        [DataMember(Name = "id")]
        public int Id
        {
            get { return _Id; }
            set
            {
                if (_Id == value) return;
                _Id = value;
            }
        }
        string _Ref;
        [DataMember(Name = "ref")]
        public string Ref
        {
            get { return _Ref; }
            set
            {
                if (_Ref == value) return;
                _Ref = value;
            }
        }
        double _Ht;
        [DataMember(Name = "ht")]
        public double Ht
        {
            get { return _Ht; }
            set
            {
                if (_Ht == value) return;
                _Ht = value;
            }
        }
        double _Tva;
        [DataMember(Name = "tva")]
        public double Tva
        {
            get { return _Tva; }
            set
            {
                if (_Tva == value) return;
                _Tva = value;
            }
        }
        string _Texte;
        [DataMember(Name = "texte")]
        public string Texte
        {
            get { return _Texte; }
            set
            {
                if (_Texte == value) return;
                _Texte = value;
            }
        }
        int? _CtCode;
        public int? CtCode
        {
            get { return _CtCode; }
            set
            {
                if (_CtCode == value) return;
                _CtCode = value;
            }
        }
        /// <summary>
        /// The getter maps null to an empty string and otherwise formats the int, so 42 becomes
        /// "42"; the setter maps null or empty back to null, so both round-trip to no code. Any
        /// other text goes through int.Parse with the current culture. "abc" or whitespace-only
        /// text throws FormatException and "3000000000" throws OverflowException, which aborts
        /// deserialization of the line. Unlike the other setters, this one always assigns.
        /// </summary>
        [DataMember(Name = "ctCodeStr")]
        public string CtCodeStr
        {
            get
            {
                if (!_CtCode.HasValue)
                    return "";
                return _CtCode.ToString();
            }
            set
            {
                _CtCode = (!string.IsNullOrEmpty(value))
                    ? int.Parse(value)
                    : (int?)null;
            }
        }
        #endregion PropertyMembers
    }
}

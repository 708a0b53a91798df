/*
 * Describes one line with two name strings (Tireur, Payeur), a Piece string, a double Montant and
 * three codes, as a serializable record with no validation or computation. BorCode is an int while
 * CptCode and LeCode are strings, so comparing or joining them with other records depends on
 * matching those types. Each setter stores the value unless it already equals the stored one.
 */
using System.Runtime.Serialization;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class LigneBordereau : ILigneBordereau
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
        string _Tireur;
        [DataMember(Name = "tireur")]
        public string Tireur
        {
            get { return _Tireur; }
            set
            {
                if (_Tireur == value) return;
                _Tireur = value;
            }
        }
        string _Payeur;
        [DataMember(Name = "payeur")]
        public string Payeur
        {
            get { return _Payeur; }
            set
            {
                if (_Payeur == value) return;
                _Payeur = value;
            }
        }
        string _Piece;
        [DataMember(Name = "piece")]
        public string Piece
        {
            get { return _Piece; }
            set
            {
                if (_Piece == value) return;
                _Piece = value;
            }
        }
        double _Montant;
        [DataMember(Name = "montant")]
        public double Montant
        {
            get { return _Montant; }
            set
            {
                // Double equality makes this guard subtle: 0.0 and -0.0 compare equal, so
                // assigning -0.0 over 0.0 keeps the positive zero, while NaN never equals itself
                // and is therefore always stored. As a binary double, a value such as 0.1 is held
                // only approximately.
                if (_Montant == value) return;
                _Montant = value;
            }
        }
        int _BorCode;
        [DataMember(Name = "borCode")]
        public int BorCode
        {
            get { return _BorCode; }
            set
            {
                if (_BorCode == value) return;
                _BorCode = value;
            }
        }
        string _CptCode;
        [DataMember(Name = "cptCode")]
        public string CptCode
        {
            get { return _CptCode; }
            set
            {
                if (_CptCode == value) return;
                _CptCode = value;
            }
        }
        /// <summary>
        /// LeCode is a string here, whereas LigneTvaEncaissement declares an int member serialized
        /// under the same name leCode.
        /// </summary>
        string _LeCode;
        [DataMember(Name = "leCode")]
        public string LeCode
        {
            get { return _LeCode; }
            set
            {
                if (_LeCode == value) return;
                _LeCode = value;
            }
        }
        #endregion PropertyMembers
    }
}

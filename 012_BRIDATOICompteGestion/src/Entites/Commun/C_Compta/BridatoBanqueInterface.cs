/*
 * Describes twelve values, four strings including a string Id, and eight ints, as a data contract
 * whose properties each wrap one field behind an unchanged-value guard. Nothing here checks the
 * ints against one another or against a range, and nothing checks FormatDate or Sep against any
 * format. The members are independent of each other and can be set in any order.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    /// <summary>
    /// The contract namespace string qualifies serialized elements independently of the CLR
    /// namespace. With ClassInterfaceType.None, COM callers see only IBridatoBanqueInterface.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Namespace = "BridatoICompte.Entites.Commun.C_Compta")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class BridatoBanqueInterface : IBridatoBanqueInterface
    {
        #region Membres

        /// <summary>
        /// Id is a string here, not an int, so it defaults to null rather than 0 and compares by
        /// content in its guard.
        /// </summary>
        string _Id;
        string _LibInt;
        /// <summary>
        /// Sep is a full string, so it may be empty, null or longer than one character. This class
        /// does not restrict it.
        /// </summary>
        string _Sep;
        /// <summary>
        /// The eight int fields default to 0 and accept any value, negatives included. A payload
        /// that omits one leaves it at 0.
        /// </summary>
        int _Entete;
        int _Date;
        int _Libelle;
        int _Debit;
        int _Credit;
        int _Piece;
        int _DateValeur;
        string _FormatDate;
        int _CodeOperation;

        #endregion

        /// <summary>
        /// The Name argument fixes the wire name, so a changed Name breaks peers while a renamed
        /// property does not.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "id")]
        public string Id
        {
            get { return _Id; }
            set
            {
                if (_Id == value)
                    return;

                _Id = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "libInt")]
        public string LibInt
        {
            get { return _LibInt; }
            set
            {
                if (_LibInt == value)
                    return;

                _LibInt = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "sep")]
        public string Sep
        {
            get { return _Sep; }
            set
            {
                if (_Sep == value)
                    return;

                _Sep = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "entete")]
        public int Entete
        {
            get { return _Entete; }
            set
            {
                if (_Entete == value)
                    return;

                _Entete = value;
            }
        }

        /// <summary>
        /// Inside this class the name Date denotes this int property, not a date type.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "date")]
        public int Date
        {
            get { return _Date; }
            set
            {
                if (_Date == value)
                    return;

                _Date = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "libelle")]
        public int Libelle
        {
            get { return _Libelle; }
            set
            {
                if (_Libelle == value)
                    return;

                _Libelle = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "debit")]
        public int Debit
        {
            get { return _Debit; }
            set
            {
                if (_Debit == value)
                    return;

                _Debit = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "credit")]
        public int Credit
        {
            get { return _Credit; }
            set
            {
                if (_Credit == value)
                    return;

                _Credit = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "piece")]
        public int Piece
        {
            get { return _Piece; }
            set
            {
                if (_Piece == value)
                    return;

                _Piece = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "dateValeur")]
        public int DateValeur
        {
            get { return _DateValeur; }
            set
            {
                if (_DateValeur == value)
                    return;

                _DateValeur = value;
            }
        }

        /// <summary>
        /// FormatDate is stored as given, and nothing here verifies it.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "formatDate")]
        public string FormatDate
        {
            get { return _FormatDate; }
            set
            {
                if (_FormatDate == value)
                    return;

                _FormatDate = value;
            }
        }

        [System.Runtime.Serialization.DataMember(Name = "codeOperation")]
        public int CodeOperation
        {
            get { return _CodeOperation; }
            set
            {
                if (_CodeOperation == value)
                    return;

                _CodeOperation = value;
            }
        }
    }
}

/*
 * Stores one line made of an Id, a string Op, a double Mt, an int LeCode, a string TvaCode and a
 * DateTaux date, as a serializable record without computation. Each setter stores the value unless
 * it equals the stored one.
 */
using System;
using System.Runtime.Serialization;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class LigneTvaEncaissement : ILigneTvaEncaissement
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
        string _Op;
        [DataMember(Name = "op")]
        public string Op
        {
            get { return _Op; }
            set
            {
                if (_Op == value) return;
                _Op = value;
            }
        }
        double _Mt;
        [DataMember(Name = "mt")]
        public double Mt
        {
            get { return _Mt; }
            set
            {
                if (_Mt == value) return;
                _Mt = value;
            }
        }
        /// <summary>
        /// LeCode is an int here but a string in LigneBordereau under the same wire name leCode, so
        /// values cannot be moved between the two types without conversion.
        /// </summary>
        int _LeCode;
        [DataMember(Name = "leCode")]
        public int LeCode
        {
            get { return _LeCode; }
            set
            {
                if (_LeCode == value) return;
                _LeCode = value;
            }
        }
        string _TvaCode;
        [DataMember(Name = "tvaCode")]
        public string TvaCode
        {
            get { return _TvaCode; }
            set
            {
                if (_TvaCode == value) return;
                _TvaCode = value;
            }
        }
        /// <summary>
        /// DateTaux defaults to DateTime.MinValue when unset or absent from input. The guard
        /// compares ticks only, so a value that differs only in Kind is not stored.
        /// </summary>
        DateTime _DateTaux;
        [DataMember(Name = "dateTaux")]
        public DateTime DateTaux
        {
            get { return _DateTaux; }
            set
            {
                if (_DateTaux == value) return;
                _DateTaux = value;
            }
        }
        #endregion PropertyMembers
    }
}

/*
 * Stores ten values for one record as a data contract: one DateTime, one double, one bool, one
 * string and six Int32 values, each behind a property with an equality-guarded setter and a
 * camelCase DataMember Name. No validation, conversion or cross-field rule runs, so Val and
 * ValEcr, for instance, are independent fields even though their names overlap.
 */
using System;
using System.Security.Cryptography;
using System.Runtime.Serialization;


namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    /// <summary>
    /// The serializer orders members that have no Order alphabetically: bqeDossier, bqeTiers,
    /// codeMdb, date, id, leCode, montant, regl, val, valEcr. Moving declarations does not change
    /// that order.
    /// </summary>
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class Echeance : IEcheance
    {

        private Int32 _Id; //$
        private DateTime _Date; //$
        private double _Montant; //$
        private bool _Val; //$
        private Int32 _BqeDossier; //$
        private Int32 _BqeTiers; //$
        private String _Regl; //$
        private Int32 _LeCode; //$
        private Int32 _CodeMdb; //$
        private Int32 _ValEcr; //$

        [DataMember(Name = "id")]
        public Int32 Id                                              // cle primaire
        {
            get { return _Id; }
            set
            {
                if (_Id == value) return;

                _Id = value;

            }
        }
        
        /// <summary>
        /// Date is a non-nullable DateTime, so an unset or missing value reads back as
        /// DateTime.MinValue, and the guard below compares ticks without regard to Kind.
        /// </summary>
        [DataMember(Name = "date")]
        public DateTime Date
        {
            get { return _Date; }
            set
            {
                if (_Date == value) return;

                _Date = value;

            }
        }
        
        [DataMember(Name = "montant")]
        public double Montant
        {
            get { return _Montant; }
            set
            {
                // Montant is compared with ==, so NaN is always written and -0.0 is not stored
                // over 0.0.
                if (_Montant == value) return;

                _Montant = value;

            }
        }
        
        [DataMember(Name = "val")]
        public bool Val
        {
            get { return _Val; }
            set
            {
                if (_Val == value) return;

                _Val = value;

            }
        }
        
        [DataMember(Name = "bqeDossier")]
        public Int32 BqeDossier
        {
            get { return _BqeDossier; }
            set
            {
                if (_BqeDossier == value) return;

                _BqeDossier = value;

            }
        }
        
        [DataMember(Name = "bqeTiers")]
        public Int32 BqeTiers
        {
            get { return _BqeTiers; }
            set
            {
                if (_BqeTiers == value) return;

                _BqeTiers = value;

            }
        }
        
        [DataMember(Name = "regl")]
        public String Regl
        {
            get { return _Regl; }
            set
            {
                // String == compares by value. Null and an empty string are distinct, so assigning
                // empty text over null writes the field.
                if (_Regl == value) return;

                _Regl = value;

            }
        }
        
        [DataMember(Name = "leCode")]
        public Int32 LeCode
        {
            get { return _LeCode; }
            set
            {
                if (_LeCode == value) return;

                _LeCode = value;

            }
        }
        
        [DataMember(Name = "codeMdb")]
        public Int32 CodeMdb
        {
            get { return _CodeMdb; }
            set
            {
                if (_CodeMdb == value) return;

                _CodeMdb = value;

            }
        }
        
        [DataMember(Name = "valEcr")]
        public Int32 ValEcr
        {
            get { return _ValEcr; }
            set
            {
                if (_ValEcr == value) return;

                _ValEcr = value;

            }
        }
    }
}

/*
 * Carries nine values for one record as a data contract: two Int32 values, two strings, three
 * doubles, a bool and a DateTime, each behind an equality-guarded setter and a camelCase
 * DataMember Name. MtTtc and MtTtcCalc are both stored exactly as assigned; nothing in the class
 * derives either one from TauxTva or from the other.
 */
using System;
using System.Security.Cryptography;
using System.Runtime.Serialization;


namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    /// <summary>
    /// Wire order follows the Names alphabetically because no Order is set: ctCode, dateTaux, id,
    /// mtTtc, mtTtcCalc, operation, reportEx, tauxTva, tvaCode.
    /// </summary>
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class EncTva : IEncTva
    {

        private Int32 _Id; //$
        private String _Operation; //$
        private String _TvaCode; //$
        private double _TauxTva; //$
        private bool _ReportEx; //$
        private Int32 _CtCode; //$
        private double _MtTtc; //$
        private double _MtTtcCalc; //$
        private DateTime _DateTaux; //$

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
        
        [DataMember(Name = "operation")]
        public String Operation
        {
            get { return _Operation; }
            set
            {
                if (_Operation == value) return;

                _Operation = value;

            }
        }
        
        [DataMember(Name = "tvaCode")]
        public String TvaCode
        {
            get { return _TvaCode; }
            set
            {
                if (_TvaCode == value) return;

                _TvaCode = value;

            }
        }
        
        /// <summary>
        /// TauxTva has no range check, so any double is stored, including negative values or NaN.
        /// NaN bypasses the guard because NaN == NaN is false.
        /// </summary>
        [DataMember(Name = "tauxTva")]
        public double TauxTva
        {
            get { return _TauxTva; }
            set
            {
                if (_TauxTva == value) return;

                _TauxTva = value;

            }
        }
        
        [DataMember(Name = "reportEx")]
        public bool ReportEx
        {
            get { return _ReportEx; }
            set
            {
                if (_ReportEx == value) return;

                _ReportEx = value;

            }
        }
        
        [DataMember(Name = "ctCode")]
        public Int32 CtCode
        {
            get { return _CtCode; }
            set
            {
                if (_CtCode == value) return;

                _CtCode = value;

            }
        }
        
        [DataMember(Name = "mtTtc")]
        public double MtTtc
        {
            get { return _MtTtc; }
            set
            {
                if (_MtTtc == value) return;

                _MtTtc = value;

            }
        }
        
        /// <summary>
        /// MtTtcCalc is serialized under its own Name, so a payload that carries only mtTtc leaves
        /// this field at 0 after deserialization.
        /// </summary>
        [DataMember(Name = "mtTtcCalc")]
        public double MtTtcCalc
        {
            get { return _MtTtcCalc; }
            set
            {
                if (_MtTtcCalc == value) return;

                _MtTtcCalc = value;

            }
        }
        
        [DataMember(Name = "dateTaux")]
        public DateTime DateTaux
        {
            get { return _DateTaux; }
            set
            {
                // The guard compares DateTime ticks only, so a value that differs only in Kind is
                // treated as equal and not written.
                if (_DateTaux == value) return;

                _DateTaux = value;

            }
        }
    }
}

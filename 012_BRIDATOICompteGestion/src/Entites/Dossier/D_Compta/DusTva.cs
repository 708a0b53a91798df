/*
 * Holds one record of twelve values as a data contract: six doubles, two Int32 values, two
 * strings, a bool and a DateTime. Every property returns its field and assigns a new value only
 * when == reports a difference. Every property is a DataMember, so the serializer round-trips all
 * twelve under their camelCase Names. No totals or checks are computed here; each double is stored
 * as the caller supplies it.
 */
using System;
using System.Security.Cryptography;
using System.Runtime.Serialization;


namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    /// <summary>
    /// ClassInterface None means COM clients reach these members only through IDusTva, never
    /// through a generated class interface.
    /// </summary>
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class DusTva : IDusTva
    {

        private Int32 _Id; //$
        private String _Operation; //$
        private double _Creance; //$
        private double _CreanceDout; //$
        private double _EffetARec; //$
        private double _EscNonEch; //$
        private double _AvanceClt; //$
        private double _Autres; //$
        private bool _ReportEx; //$
        private Int32 _CtCode; //$
        private String _TvaCode; //$
        private DateTime _DateTaux; //$

        /// <summary>
        /// With no Order given, the Names sort alphabetically on the wire, so autres comes first
        /// and tvaCode last, whatever the declaration order below.
        /// </summary>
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
        
        [DataMember(Name = "creance")]
        public double Creance
        {
            get { return _Creance; }
            set
            {
                // For doubles the == guard treats 0.0 and -0.0 as equal, so assigning -0.0 over
                // 0.0 keeps the positive zero. NaN never equals itself, so assigning NaN writes
                // every time.
                if (_Creance == value) return;

                _Creance = value;

            }
        }
        
        [DataMember(Name = "creanceDout")]
        public double CreanceDout
        {
            get { return _CreanceDout; }
            set
            {
                if (_CreanceDout == value) return;

                _CreanceDout = value;

            }
        }
        
        [DataMember(Name = "effetARec")]
        public double EffetARec
        {
            get { return _EffetARec; }
            set
            {
                if (_EffetARec == value) return;

                _EffetARec = value;

            }
        }
        
        [DataMember(Name = "escNonEch")]
        public double EscNonEch
        {
            get { return _EscNonEch; }
            set
            {
                if (_EscNonEch == value) return;

                _EscNonEch = value;

            }
        }
        
        [DataMember(Name = "avanceClt")]
        public double AvanceClt
        {
            get { return _AvanceClt; }
            set
            {
                if (_AvanceClt == value) return;

                _AvanceClt = value;

            }
        }
        
        [DataMember(Name = "autres")]
        public double Autres
        {
            get { return _Autres; }
            set
            {
                if (_Autres == value) return;

                _Autres = value;

            }
        }
        
        [DataMember(Name = "reportEx")]
        public bool ReportEx
        {
            get { return _ReportEx; }
            set
            {
                // ReportEx and the doubles are value types with no null state, so a member absent
                // from incoming data stays false or 0 after deserialization.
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
        /// DateTaux defaults to DateTime.MinValue when never set or absent from the payload, and
        /// that default cannot be told apart from an explicit MinValue. Its guard compares ticks
        /// only and ignores Kind.
        /// </summary>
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
    }
}

/*
 * Holds one record of ten stored values as a data contract. One of them, HleCode, is kept as a
 * nullable Int32 and goes on the wire only as text through HleCodeStr. HleCode has no DataMember,
 * so the serializer reads and writes hleCodeStr instead, and that setter parses back into the same
 * field, making HleCode and HleCodeStr two views of one value. The other properties are plain
 * fields with equality-guarded setters.
 */
using System;
using System.Security.Cryptography;
using System.Runtime.Serialization;


namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class HistoAnalytique : IHistoAnalytique
    {

        /// <summary>
        /// The zero initializers match the defaults, and the serializer does not run them when it
        /// builds an instance, so the starting values are the same on both paths.
        /// </summary>
        private Int32 _Id = 0; //$
        private String _N1; //$
        private String _N2; //$
        private String _N3; //$
        private double _DebOrg = 0; //$
        private double _DebPiv = 0; //$
        private double _CreOrg = 0; //$
        private double _CrePiv = 0; //$
        private Nullable<Int32> _HleCode = null;
        private double _Qte = 0; //$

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
        
        [DataMember(Name = "n1")]
        public String N1
        {
            get { return _N1; }
            set
            {
                if (_N1 == value) return;

                _N1 = value;

            }
        }
        
        [DataMember(Name = "n2")]
        public String N2
        {
            get { return _N2; }
            set
            {
                if (_N2 == value) return;

                _N2 = value;

            }
        }
        
        [DataMember(Name = "n3")]
        public String N3
        {
            get { return _N3; }
            set
            {
                if (_N3 == value) return;

                _N3 = value;

            }
        }
        
        [DataMember(Name = "debOrg")]
        public double DebOrg
        {
            get { return _DebOrg; }
            set
            {
                if (_DebOrg == value) return;

                _DebOrg = value;

            }
        }
        
        [DataMember(Name = "debPiv")]
        public double DebPiv
        {
            get { return _DebPiv; }
            set
            {
                if (_DebPiv == value) return;

                _DebPiv = value;

            }
        }
        
        [DataMember(Name = "creOrg")]
        public double CreOrg
        {
            get { return _CreOrg; }
            set
            {
                if (_CreOrg == value) return;

                _CreOrg = value;

            }
        }
        
        [DataMember(Name = "crePiv")]
        public double CrePiv
        {
            get { return _CrePiv; }
            set
            {
                if (_CrePiv == value) return;

                _CrePiv = value;

            }
        }
        
       
        public Nullable<Int32> HleCode
        {
            get
            {
                return _HleCode;
            }

            set
            {
                // For Nullable<int>, == is true when both are null or both hold the same number,
                // so setting null twice or 5 twice returns here.
                if (_HleCode == value) return;
                _HleCode = value;
            }
        }

        [DataMember(Name = "hleCodeStr")]
        public string HleCodeStr
        {
            get
            {
                // Null becomes an empty string and a number becomes its ToString text, so 42 gives
                // "42".
                return (_HleCode.HasValue) ? _HleCode.ToString() : "";
            }

            set
            {
                // Null or empty text clears HleCode. Other text goes through Int32.Parse, so "42"
                // sets 42 and " 42 " also parses, while "abc" throws FormatException and
                // "3000000000" throws OverflowException. This setter has no equality check, so
                // each assignment writes.
                _HleCode = (!String.IsNullOrEmpty(value)) ? Int32.Parse(value) : (int?)null;
            }
        }

        [DataMember(Name = "qte")]
        public double Qte
        {
            get { return _Qte; }
            set
            {
                if (_Qte == value) return;

                _Qte = value;

            }
        }
    }
}

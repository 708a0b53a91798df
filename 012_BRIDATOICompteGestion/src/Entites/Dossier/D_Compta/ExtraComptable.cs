/*
 * Holds sixteen values for one record as a data contract: a string Code, a byte Mois, a string
 * Lib, a bool Reprise, eleven doubles V0 through V10 and an Int32 Id. Each property returns its
 * field and writes a new value only when == says it differs, and all sixteen are DataMembers. The
 * V members are separate fields, not an array, so code that walks them must name each one, and
 * adding a twelfth means a new field, property and DataMember Name.
 */
using System;
using System.Security.Cryptography;
using System.Runtime.Serialization;


namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    /// <summary>
    /// With no Order given, the serializer writes members in ordinal order of their Names: code,
    /// id, lib, mois, reprise, v0, v1, v10, v2 and so on to v9. So v10 lands between v1 and v2, and
    /// id comes ahead of lib even though it is declared last.
    /// </summary>
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ExtraComptable : IExtraComptable
    {

        private String _Code; //$
        private byte _Mois; //$
        private String _Lib; //$
        private bool _Reprise; //$
        private double _V0; //$
        private double _V1; //$
        private double _V2; //$
        private double _V3; //$
        private double _V4; //$
        private double _V5; //$
        private double _V6; //$
        private double _V7; //$
        private double _V8; //$
        private double _V9; //$
        private double _V10; //$
        private Int32 _Id; //$

        [DataMember(Name = "code")]
        public String Code
        {
            get { return _Code; }
            set
            {
                if (_Code == value) return;

                _Code = value;

            }
        }
        
        /// <summary>
        /// Mois is a byte, so values 0 to 255 are accepted with no narrower check.
        /// </summary>
        [DataMember(Name = "mois")]
        public byte Mois
        {
            get { return _Mois; }
            set
            {
                if (_Mois == value) return;

                _Mois = value;

            }
        }
        
        [DataMember(Name = "lib")]
        public String Lib
        {
            get { return _Lib; }
            set
            {
                if (_Lib == value) return;

                _Lib = value;

            }
        }
        
        /// <summary>
        /// Reprise is a bool, so a payload without it deserializes as false.
        /// </summary>
        [DataMember(Name = "reprise")]
        public bool Reprise
        {
            get { return _Reprise; }
            set
            {
                if (_Reprise == value) return;

                _Reprise = value;

            }
        }
        
        [DataMember(Name = "v0")]
        public double V0
        {
            get { return _V0; }
            set
            {
                // Each V setter uses ==, so assigning NaN always writes, while -0.0 assigned over
                // 0.0 does not.
                if (_V0 == value) return;

                _V0 = value;

            }
        }
        
        [DataMember(Name = "v1")]
        public double V1
        {
            get { return _V1; }
            set
            {
                if (_V1 == value) return;

                _V1 = value;

            }
        }
        
        [DataMember(Name = "v2")]
        public double V2
        {
            get { return _V2; }
            set
            {
                if (_V2 == value) return;

                _V2 = value;

            }
        }
        
        [DataMember(Name = "v3")]
        public double V3
        {
            get { return _V3; }
            set
            {
                if (_V3 == value) return;

                _V3 = value;

            }
        }
        
        [DataMember(Name = "v4")]
        public double V4
        {
            get { return _V4; }
            set
            {
                if (_V4 == value) return;

                _V4 = value;

            }
        }
        
        [DataMember(Name = "v5")]
        public double V5
        {
            get { return _V5; }
            set
            {
                if (_V5 == value) return;

                _V5 = value;

            }
        }
        
        [DataMember(Name = "v6")]
        public double V6
        {
            get { return _V6; }
            set
            {
                if (_V6 == value) return;

                _V6 = value;

            }
        }
        
        [DataMember(Name = "v7")]
        public double V7
        {
            get { return _V7; }
            set
            {
                if (_V7 == value) return;

                _V7 = value;

            }
        }
        
        [DataMember(Name = "v8")]
        public double V8
        {
            get { return _V8; }
            set
            {
                if (_V8 == value) return;

                _V8 = value;

            }
        }
        
        [DataMember(Name = "v9")]
        public double V9
        {
            get { return _V9; }
            set
            {
                if (_V9 == value) return;

                _V9 = value;

            }
        }
        
        /// <summary>
        /// V10 serializes as v10, which sorts before v2 in the payload, so readers that depend on
        /// element order must expect that.
        /// </summary>
        [DataMember(Name = "v10")]
        public double V10
        {
            get { return _V10; }
            set
            {
                if (_V10 == value) return;

                _V10 = value;

            }
        }
        
        /// <summary>
        /// Id is a plain Int32 defaulting to 0, and the class does nothing to keep it unique or
        /// positive.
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
    }
}

/*
 * Describes a recipient with name, identifiers, a postal address and contact and sending details,
 * nearly all as strings serialized under lower-camel-case keys and exposed to COM through
 * IDestinataire. The one non-string value, a nullable street number, is kept in TmpNumVoie and
 * reaches the wire only as text through TmpNumVoieStr, which converts in both directions. Every
 * other setter stores only a changed value, and unset strings stay null.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract(Namespace = "BridatoICompte.Entites.Commun.C_Compta")]
    public class Destinataire : IDestinataire
    {
        #region DataMember
        private String _Id;
        private String _Lib;
        private String _Siren;
        private String _Nic;

        /// <summary>
        /// Nullable so that "no number" is distinct from 0; null is the default.
        /// </summary>
        private Int32? _TmpNumVoie;
        private String _NomVoie;
        private String _Cplt;
        private String _Ville;
        private String _Cp;
        private String _Type;
        private String _Pays;
        private String _NumGtc;
        private String _NomExpert;
        private String _CodeBanque;
        private String _SupportEnvoi;
        private String _TypeEnvoi;
        private String _Tel;
        private String _Fax;
        private String _Email;
        private String _AgrOga;
        private String _CptCode;
        /// <summary>
        /// A separate string member serialized as numVoie; nothing here keeps it in step with
        /// _TmpNumVoie.
        /// </summary>
        private String _NumVoie;
        #endregion DataMember

        [DataMember (Name="id")]
        public String Id
        {
            get { return _Id; }
            set
            {
                if ( _Id == value ) return;
                _Id = value;
            }
        }

        [DataMember (Name="lib")]
        public String Lib
        {
            get { return _Lib; }
            set
            {
                if ( _Lib == value ) return;
                _Lib = value;
            }
        }

        [DataMember (Name="siren")]
        public String Siren
        {
            get { return _Siren; }
            set
            {
                if ( _Siren == value ) return;
                _Siren = value;
            }
        }

        [DataMember (Name="nic")]
        public String Nic
        {
            get { return _Nic; }
            set
            {
                if ( _Nic == value ) return;
                _Nic = value;
            }
        }

        /// <summary>
        /// Carries no DataMember, so the serializer never reads or writes it; its value travels
        /// only through TmpNumVoieStr.
        /// </summary>
        public Int32? TmpNumVoie
        {
            get { return _TmpNumVoie; }
            set
            {
                if ( _TmpNumVoie == value ) return;
                _TmpNumVoie = value;
            }
        }

        /// <summary>
        /// Text view of _TmpNumVoie and the only route by which it is serialized, under the key
        /// tmpNumVoieStr.
        /// </summary>
        [DataMember (Name="tmpNumVoieStr")]
        public String TmpNumVoieStr
        {
            get
            {
                // A null number is written as an empty string rather than null, so serialized
                // output always carries a string for this key.
                if ( !_TmpNumVoie.HasValue ) return "";
                // With a value present, formats the underlying int: 12 becomes "12".
                return _TmpNumVoie.ToString();
            }
            // Null or empty text clears the number, so "" read back from the getter turns into
            // null again. Other text goes through int.Parse without an equality guard: "12" stores
            // 12, " 7 " stores 7 since surrounding white space is accepted, "12b" throws
            // FormatException and "3000000000" throws OverflowException, leaving the previous
            // value in place.
            set { _TmpNumVoie = (!String.IsNullOrEmpty( value )) ? int.Parse( value ) : (int?)null; }
        }

        [DataMember (Name="nomVoie")]
        public String NomVoie
        {
            get { return _NomVoie; }
            set
            {
                // Same guard as the other string setters: equal content returns before assignment.
                if ( _NomVoie == value ) return;
                _NomVoie = value;
            }
        }

        [DataMember (Name="cplt")]
        public String Cplt
        {
            get { return _Cplt; }
            set
            {
                if ( _Cplt == value ) return;
                _Cplt = value;
            }
        }

        [DataMember (Name="ville")]
        public String Ville
        {
            get { return _Ville; }
            set
            {
                if ( _Ville == value ) return;
                _Ville = value;
            }
        }

        [DataMember (Name="cp")]
        public String Cp
        {
            get { return _Cp; }
            set
            {
                if ( _Cp == value ) return;
                _Cp = value;
            }
        }

        [DataMember (Name="type")]
        public String Type
        {
            get { return _Type; }
            set
            {
                if ( _Type == value ) return;
                _Type = value;
            }
        }

        [DataMember (Name="pays")]
        public String Pays
        {
            get { return _Pays; }
            set
            {
                if ( _Pays == value ) return;
                _Pays = value;
            }
        }

        [DataMember (Name="numGtc")]
        public String NumGtc
        {
            get { return _NumGtc; }
            set
            {
                if ( _NumGtc == value ) return;
                _NumGtc = value;
            }
        }

        [DataMember (Name="nomExpert")]
        public String NomExpert
        {
            get { return _NomExpert; }
            set
            {
                if ( _NomExpert == value ) return;
                _NomExpert = value;
            }
        }

        [DataMember (Name="codeBanque")]
        public String CodeBanque
        {
            get { return _CodeBanque; }
            set
            {
                if ( _CodeBanque == value ) return;
                _CodeBanque = value;
            }
        }

        [DataMember (Name="supportEnvoi")]
        public String SupportEnvoi
        {
            get { return _SupportEnvoi; }
            set
            {
                if ( _SupportEnvoi == value ) return;
                _SupportEnvoi = value;
            }
        }

        [DataMember (Name="typeEnvoi")]
        public String TypeEnvoi
        {
            get { return _TypeEnvoi; }
            set
            {
                if ( _TypeEnvoi == value ) return;
                _TypeEnvoi = value;
            }
        }

        [DataMember (Name="tel")]
        public String Tel
        {
            get { return _Tel; }
            set
            {
                if ( _Tel == value ) return;
                _Tel = value;
            }
        }

        [DataMember (Name="fax")]
        public String Fax
        {
            get { return _Fax; }
            set
            {
                if ( _Fax == value ) return;
                _Fax = value;
            }
        }

        [DataMember (Name="email")]
        public String Email
        {
            get { return _Email; }
            set
            {
                if ( _Email == value ) return;
                _Email = value;
            }
        }

        [DataMember (Name="agrOga")]
        public String AgrOga
        {
            get { return _AgrOga; }
            set
            {
                if ( _AgrOga == value ) return;
                _AgrOga = value;
            }
        }

        [DataMember (Name="cptCode")]
        public String CptCode
        {
            get { return _CptCode; }
            set
            {
                if ( _CptCode == value ) return;
                _CptCode = value;
            }
        }

        [DataMember (Name="numVoie")]
        public String NumVoie
        {
            get { return _NumVoie; }
            set
            {
                if ( _NumVoie == value ) return;
                _NumVoie = value;
            }
        }
    }
}

/*
 * Represents one record of twenty-six values as a data contract. Each value is exposed through a
 * property whose getter returns its field and whose setter skips the write when == finds the value
 * unchanged. All twenty-six properties are DataMembers, so the whole state round-trips through
 * DataContractSerializer under the camelCase Names. The class computes nothing: date, text and
 * counter fields are independent, and no setter checks ranges or relations between fields, such as
 * Annee against Mois or DateSai against DateVal.
 */
using System;
using System.Security.Cryptography;
using System.Runtime.Serialization;


namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    /// <summary>
    /// Without Order values the serializer writes members in ordinal alphabetical order of their
    /// Names, so dateVal comes before dateValeurIcompte, icompta before id and mois before mon,
    /// regardless of where each property sits below. COM access goes through IEcriture only.
    /// </summary>
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class Ecriture : IEcriture
    {

        /// <summary>
        /// The explicit zero initializers on _Id, _NumFec and _Statut match the runtime defaults.
        /// DataContractSerializer does not run constructors or initializers when it creates an
        /// instance, so these fields start at 0 on either path.
        /// </summary>
        private Int32 _Id = 0; //$
        /// <summary>
        /// Annee is an Int16, so it holds -32768 to 32767. Mois is a byte, so it holds 0 to 255.
        /// Neither setter narrows its range, so a Mois of 13 or 0 is stored as given.
        /// </summary>
        private Int16 _Annee; //$
        private byte _Mois; //$
        private String _Mon; //$
        private Int32 _Eic; //$
        /// <summary>
        /// Six DateTime fields (Trans, DateImport, DateSai, DateVal, Icompta, DateValeurIcompte)
        /// are not nullable, so an unset value shows up as DateTime.MinValue rather than as an
        /// empty state.
        /// </summary>
        private DateTime _Trans; //$
        private bool _Ext; //$
        /// <summary>
        /// String fields default to null. The == guard compares by value, so null and an empty
        /// string are different values and each assignment between them writes.
        /// </summary>
        private String _Ref; //$
        private String _JnlCode; //$
        private String _Ged; //$
        private String _ColBloque; //$
        private Int32 _CodeMdb; //$
        private DateTime _DateImport; //$
        private DateTime _DateSai; //$
        private String _ColSai; //$
        private DateTime _DateVal; //$
        private String _ColVal; //$
        private Int32 _NumFec = 0; //$
        private DateTime _Icompta; //$
        private String _Url; //$
        private String _Note; //$
        private Int32 _Statut = 0; //$
        private String _VerifPaniere; //$
        private String _Encours; //$
        private DateTime _DateValeurIcompte; //$
        private String _Verif; //$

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
        
        [DataMember(Name = "annee")]
        public Int16 Annee
        {
            get { return _Annee; }
            set
            {
                if (_Annee == value) return;

                _Annee = value;

            }
        }
        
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
        
        [DataMember(Name = "mon")]
        public String Mon
        {
            get { return _Mon; }
            set
            {
                if (_Mon == value) return;

                _Mon = value;

            }
        }
        
        [DataMember(Name = "eic")]
        public Int32 Eic
        {
            get { return _Eic; }
            set
            {
                if (_Eic == value) return;

                _Eic = value;

            }
        }
        
        [DataMember(Name = "trans")]
        public DateTime Trans
        {
            get { return _Trans; }
            set
            {
                // Like every DateTime setter here, this one compares ticks only, so a value with
                // the same ticks but a different Kind returns early and the previous Kind is kept.
                if (_Trans == value) return;

                _Trans = value;

            }
        }
        
        [DataMember(Name = "ext")]
        public bool Ext
        {
            get { return _Ext; }
            set
            {
                if (_Ext == value) return;

                _Ext = value;

            }
        }
        
        [DataMember(Name = "ref")]
        public String Ref
        {
            get { return _Ref; }
            set
            {
                if (_Ref == value) return;

                _Ref = value;

            }
        }
        
        [DataMember(Name = "jnlCode")]
        public String JnlCode
        {
            get { return _JnlCode; }
            set
            {
                if (_JnlCode == value) return;

                _JnlCode = value;

            }
        }
        
        [DataMember(Name = "ged")]
        public String Ged
        {
            get { return _Ged; }
            set
            {
                if (_Ged == value) return;

                _Ged = value;

            }
        }
        
        [DataMember(Name = "colBloque")]
        public String ColBloque
        {
            get { return _ColBloque; }
            set
            {
                if (_ColBloque == value) return;

                _ColBloque = value;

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
        
        [DataMember(Name = "dateImport")]
        public DateTime DateImport
        {
            get { return _DateImport; }
            set
            {
                if (_DateImport == value) return;

                _DateImport = value;

            }
        }
        
        [DataMember(Name = "dateSai")]
        public DateTime DateSai
        {
            get { return _DateSai; }
            set
            {
                if (_DateSai == value) return;

                _DateSai = value;

            }
        }
        
        [DataMember(Name = "colSai")]
        public String ColSai
        {
            get { return _ColSai; }
            set
            {
                if (_ColSai == value) return;

                _ColSai = value;

            }
        }
        
        [DataMember(Name = "dateVal")]
        public DateTime DateVal
        {
            get { return _DateVal; }
            set
            {
                if (_DateVal == value) return;

                _DateVal = value;

            }
        }
        
        [DataMember(Name = "colVal")]
        public String ColVal
        {
            get { return _ColVal; }
            set
            {
                if (_ColVal == value) return;

                _ColVal = value;

            }
        }
        
        [DataMember(Name = "numFec")]
        public Int32 NumFec
        {
            get { return _NumFec; }
            set
            {
                // NumFec starts at 0 and accepts any Int32, including negatives; nothing in the
                // class assigns it from another field.
                if (_NumFec == value) return;

                _NumFec = value;

            }
        }
        
        [DataMember(Name = "icompta")]
        public DateTime Icompta
        {
            get { return _Icompta; }
            set
            {
                if (_Icompta == value) return;

                _Icompta = value;

            }
        }
        
        [DataMember(Name = "url")]
        public String Url
        {
            get { return _Url; }
            set
            {
                if (_Url == value) return;

                _Url = value;

            }
        }
        
        [DataMember(Name = "note")]
        public String Note
        {
            get { return _Note; }
            set
            {
                if (_Note == value) return;

                _Note = value;

            }
        }
        
        [DataMember(Name = "statut")]
        public Int32 Statut
        {
            get { return _Statut; }
            set
            {
                // Statut is a plain Int32 starting at 0. The class defines no set of allowed
                // values, so any integer is accepted.
                if (_Statut == value) return;

                _Statut = value;

            }
        }
        
        [DataMember(Name = "verifPaniere")]
        public String VerifPaniere
        {
            get { return _VerifPaniere; }
            set
            {
                if (_VerifPaniere == value) return;

                _VerifPaniere = value;

            }
        }
        
        [DataMember(Name = "encours")]
        public String Encours
        {
            get { return _Encours; }
            set
            {
                if (_Encours == value) return;

                _Encours = value;

            }
        }
        
        /// <summary>
        /// DateValeurIcompte and Icompta are separate DateTime members with separate wire names,
        /// and setting one never updates the other.
        /// </summary>
        [DataMember(Name = "dateValeurIcompte")]
        public DateTime DateValeurIcompte
        {
            get { return _DateValeurIcompte; }
            set
            {
                if (_DateValeurIcompte == value) return;

                _DateValeurIcompte = value;

            }
        }
        
        [DataMember(Name = "verif")]
        public String Verif
        {
            get { return _Verif; }
            set
            {
                // Verif and VerifPaniere are likewise independent strings, serialized as verif and
                // verifPaniere.
                if (_Verif == value) return;

                _Verif = value;

            }
        }
    }
}

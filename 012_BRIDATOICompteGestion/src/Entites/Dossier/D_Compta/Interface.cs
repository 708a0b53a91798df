using System;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    /// <summary>
    /// Définition des interface
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class Interface : IInterface
    {
        /// <summary>
        /// Identifiant
        /// </summary>
        private string _Id;

        /// <summary>
        /// Libellé
        /// </summary>
        private string _Lib;

        /// <summary>
        /// Compte comptable de début pour l'exportation
        /// </summary>
        private string _CptCDeb;

        /// <summary>
        /// Compte comptable de fin pour l'exportation
        /// </summary>
        private string _CptCFin;

        /// <summary>
        /// Compte fiscal de début pour l'exportation
        /// </summary>
        private string _CptFDeb;

        /// <summary>
        /// Compte fiscal de fin pour l'exportation
        /// </summary>
        private string _CptFFin;

        /// <summary>
        /// Sans radical
        /// </summary>
        private bool _Radical;

        /// <summary>
        /// Type de séparateur (0 : Pas de séparateur - 1 : ; - 2 : , - 3 : :
        /// </summary>
        private string _TypeSep;

        /// <summary>
        /// Format DOS ou Windows
        /// </summary>
        private bool _FormatWin;

        /// <summary>
        /// Raz fichier
        /// </summary>
        private bool _RazFichiers;

        /// <summary>
        /// En cent
        /// </summary>
        private bool _Cent;

        /// <summary>
        /// Code batch import
        /// </summary>
        private int _IbCode;

        /// <summary>
        /// Code batch export
        /// </summary>
        private int _IeCode;

        /// <summary>
        /// Supprimer les lignes que ont des colonnes sens deb/cre à 0
        /// </summary>
        private bool _SupprZero;

        /// <summary>
        /// Commentaire
        /// </summary>
        private string _Commentaire;

        /// <summary>
        /// Identifiant
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "id")]
        public string Id
        {
            get
            {
                return this._Id;
            }
            // The interface key is a string compared ordinally, so case and surrounding spaces
            // make distinct ids.
            set
            {
                if ((this._Id == value) != true)
                {
                    this._Id = value;
                }
            }
        }

        /// <summary>
        /// Libellé
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "lib")]
        public string Lib
        {
            get
            {
                return this._Lib;
            }
            set
            {
                if ((this._Lib == value) != true)
                {
                    this._Lib = value;
                }
            }
        }

        /// <summary>
        /// Compte comptable de début pour l'exportation
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "cptCDeb")]
        public string CptCDeb
        {
            get
            {
                return this._CptCDeb;
            }
            // The start and end accounts of each range are independent strings. Nothing here
            // checks that the start comes before the end.
            set
            {
                if ((this._CptCDeb == value) != true)
                {
                    this._CptCDeb = value;
                }
            }
        }

        /// <summary>
        /// Compte comptable de fin pour l'exportation
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "cptCFin")]
        public string CptCFin
        {
            get
            {
                return this._CptCFin;
            }
            // If the range bounds are compared as text, "9" sorts after "10". Accounts of
            // different lengths may not order the way their numbers do.
            set
            {
                if ((this._CptCFin == value) != true)
                {
                    this._CptCFin = value;
                }
            }
        }

        /// <summary>
        /// Compte fiscal de début pour l'exportation
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "cptFDeb")]
        public string CptFDeb
        {
            get
            {
                return this._CptFDeb;
            }
            set
            {
                if ((this._CptFDeb == value) != true)
                {
                    this._CptFDeb = value;
                }
            }
        }

        /// <summary>
        /// Compte fiscal de fin pour l'exportation
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "cptFFin")]
        public string CptFFin
        {
            get
            {
                return this._CptFFin;
            }
            set
            {
                if ((this._CptFFin == value) != true)
                {
                    this._CptFFin = value;
                }
            }
        }

        /// <summary>
        /// Sans radical
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "radical")]
        public bool Radical
        {
            get
            {
                return this._Radical;
            }
            set
            {
                if ((this._Radical.Equals(value) != true))
                {
                    this._Radical = value;
                }
            }
        }

        /// <summary>
        /// Type de séparateur (0 : Pas de séparateur - 1 : ; - 2 : , - 3 : :
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "typeSep")]
        public string TypeSep
        {
            get
            {
                return this._TypeSep;
            }
            // The separator type is a string, not a number or enum. Its values must match the
            // listed codes exactly, and a value such as " 1" does not.
            set
            {
                if ((this._TypeSep == value) != true)
                {
                    this._TypeSep = value;
                }
            }
        }

        /// <summary>
        /// Format DOS ou Windows
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "formatWin")]
        public bool FormatWin
        {
            get
            {
                return this._FormatWin;
            }
            // A single bool chooses between the two file formats. There is no third state.
            set
            {
                if ((this._FormatWin.Equals(value) != true))
                {
                    this._FormatWin = value;
                }
            }
        }

        /// <summary>
        /// Raz fichier
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "razFichiers")]
        public bool RazFichiers
        {
            get
            {
                return this._RazFichiers;
            }
            set
            {
                if ((this._RazFichiers.Equals(value) != true))
                {
                    this._RazFichiers = value;
                }
            }
        }

        /// <summary>
        /// En cent
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "cent")]
        public bool Cent
        {
            get
            {
                return this._Cent;
            }
            set
            {
                if ((this._Cent.Equals(value) != true))
                {
                    this._Cent = value;
                }
            }
        }

        /// <summary>
        /// Code batch import
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "ibCode")]
        public int IbCode
        {
            get
            {
                return this._IbCode;
            }
            // The import and export batch codes are plain ints. Zero is both the default and what
            // an unset code looks like.
            set
            {
                if ((this._IbCode.Equals(value) != true))
                {
                    this._IbCode = value;
                }
            }
        }

        /// <summary>
        /// Code batch export
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "ieCode")]
        public int IeCode
        {
            get
            {
                return this._IeCode;
            }
            set
            {
                if ((this._IeCode.Equals(value) != true))
                {
                    this._IeCode = value;
                }
            }
        }

        /// <summary>
        /// Supprimer les lignes que ont des colonnes sens deb/cre à 0
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "supprZero")]
        public bool SupprZero
        {
            get
            {
                return this._SupprZero;
            }
            // This is only a flag. The removal of zero lines happens elsewhere, and this class
            // applies no filtering itself.
            set
            {
                if ((this._SupprZero.Equals(value) != true))
                {
                    this._SupprZero = value;
                }
            }
        }

        /// <summary>
        /// Commentaire
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "commentaire")]
        public string Commentaire
        {
            get
            {
                return this._Commentaire;
            }
            // The comment text is free and stored as given, including null.
            set
            {
                if ((this._Commentaire == value) != true)
                {
                    this._Commentaire = value;
                }
            }
        }
    }
}

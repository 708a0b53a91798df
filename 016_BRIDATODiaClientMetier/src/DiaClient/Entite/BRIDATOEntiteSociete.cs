/*
 * Exposes a company record's identity, contact and registration fields as properties. Except for
 * Titre, each property reads or writes a single field of the record with no checks or formatting.
 * Titre turns the record's nested title into a title entity on first read and caches it; setting
 * it replaces the nested record and clears that cache. The connection constructor also hands the
 * record to the base constructor, so the base class receives the same record this class wraps.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.Entite;

namespace BRIDATO.DiaClient.Metier.DiaClient.Entite
{
    public class BRIDATOEntiteSociete : BRIDATOEntiteDia
    {
        /// <summary>
        /// Non-null after the parameterless constructor; with the other constructor it is whatever
        /// record was passed in.
        /// </summary>
        private BRIDATOEnrSociete _societe;
        /// <summary>
        /// Cache of the title entity. It stays null until Titre is read while the record holds a
        /// title, and the Titre setter clears it.
        /// </summary>
        private BRIDATOEntiteTitre _titre;

        public BRIDATOEntiteSociete()
        {
            // An empty record lets a new company be filled property by property, including Titre,
            // which stores a bare title holding only the code when no connection is present.
            _societe = new BRIDATOEnrSociete();
        }

        public BRIDATOEntiteSociete(BRIDATOBddDiaClientCnx cnxDia, BRIDATOEnrSociete societe)
            : base(cnxDia, societe)
        {
            _societe = societe;
        }

        public string Code
        {
            get
            {
                return _societe.sCode;
            }
            set
            {
                _societe.sCode = value;
            }
        }

        public BRIDATOEntiteTitre Titre
        {
            get
            {
                // A record without a title gives null, and because nothing is cached the record is
                // checked again on the next read.
                if(_titre == null && _societe.oTitre != null)
                {
                    _titre = new BRIDATOEntiteTitre(cnxDia, _societe.oTitre);
                }

                return _titre;
            }
            // Only the title code of the value is used. Without a connection a bare record holding
            // that code is stored; with one, the full title is fetched by code. A null value
            // throws. The cached wrapper is reset, so the next read of Titre wraps the new title.
            set
            {
                _societe.oTitre = cnxDia == null ? new BRIDATOEnrTitre() { sCode = value.Code } : MetierAdresse.RecupererTitre(value.Code);
                _titre = null;
            }
        }

        public string Nom
        {
            get
            {
                return _societe.sNom;
            }
            set
            {
                _societe.sNom = value;
            }
        }

        /// <summary>
        /// The three address lines map to sAdr1, sAdr2 and sAdr3 in order and are stored as given,
        /// with no joining or trimming.
        /// </summary>
        public string Adresse1
        {
            get
            {
                return _societe.sAdr1;
            }
            set
            {
                _societe.sAdr1 = value;
            }
        }

        public string Adresse2
        {
            get
            {
                return _societe.sAdr2;
            }
            set
            {
                _societe.sAdr2 = value;
            }
        }

        public string Adresse3
        {
            get
            {
                return _societe.sAdr3;
            }
            set
            {
                _societe.sAdr3 = value;
            }
        }

        /// <summary>
        /// Postal code and city are plain text; nothing here checks their format or that they match
        /// each other.
        /// </summary>
        public string CodePostal
        {
            get
            {
                return _societe.sPostalCode;
            }
            set
            {
                _societe.sPostalCode = value;
            }
        }

        public string Ville
        {
            get
            {
                return _societe.sVille;
            }
            set
            {
                _societe.sVille = value;
            }
        }

        public string Responsable
        {
            get
            {
                return _societe.sResponsabl;
            }
            set
            {
                _societe.sResponsabl = value;
            }
        }

        /// <summary>
        /// Both phone numbers, like the fax below, are kept as free text, with no normalisation of
        /// digits or spaces.
        /// </summary>
        public string Telephone1
        {
            get
            {
                return _societe.sTel1;
            }
            set
            {
                _societe.sTel1 = value;
            }
        }

        public string Telephone2
        {
            get
            {
                return _societe.sTel2;
            }
            set
            {
                _societe.sTel2 = value;
            }
        }

        public string Fax
        {
            get
            {
                return _societe.sFax;
            }
            set
            {
                _societe.sFax = value;
            }
        }

        public string Email
        {
            get
            {
                return _societe.sEmail;
            }
            set
            {
                _societe.sEmail = value;
            }
        }

        public string Web
        {
            get
            {
                return _societe.sWeb;
            }
            set
            {
                _societe.sWeb = value;
            }
        }

        /// <summary>
        /// Memo maps to the record's field named s.
        /// </summary>
        public string Memo
        {
            get
            {
                return _societe.s;
            }
            set
            {
                _societe.s = value;
            }
        }

        /// <summary>
        /// Stores the naf code as text only; it is not checked against naf entries or turned into a
        /// naf entity here.
        /// </summary>
        public string CodeNAF
        {
            get
            {
                return _societe.sNaf;
            }
            set
            {
                _societe.sNaf = value;
            }
        }

        public string CodeJuridique
        {
            get
            {
                return _societe.sJurCode;
            }
            set
            {
                _societe.sJurCode = value;
            }
        }

        /// <summary>
        /// SIRET, NUMRC and NumeroTVA are passed through unchanged, with no check of their length
        /// or format here.
        /// </summary>
        public string SIRET
        {
            get
            {
                return _societe.sSiret;
            }
            set
            {
                _societe.sSiret = value;
            }
        }

        public string NUMRC
        {
            get
            {
                return _societe.sNumrc;
            }
            set
            {
                _societe.sNumrc = value;
            }
        }

        public string NumeroTVA
        {
            get
            {
                return _societe.sNumtva;
            }
            set
            {
                _societe.sNumtva = value;
            }
        }
    }
}

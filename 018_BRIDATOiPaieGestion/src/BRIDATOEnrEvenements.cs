/*
 * Describes one row of the EVENEMENTS table. Private fields carry the column, key and foreign-key
 * attributes, and public properties wrap them. Every property setter stores a new value and calls
 * AjouteHistoriqueModification with the backing field's name, but only when the value differs from
 * the stored one. The date and time setters turn null into an empty string and throw before
 * storing when a non-empty value fails the yyyyMMdd or WinHHMMSS check. The comment setter cuts
 * text to 255 characters. getTypeBRIDATOTable ties the record to BRIDATOTableEvenements.
 */
using System;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.iPaie.Gestion
{
    [BRIDATOAttributTableBdd(tableName: "EVENEMENTS", bVirtuelle: false, bHistorique: false)]
    public class BRIDATOEnrEvenements : BRIDATOEnr
    {

        /// <summary>
        /// Primary key column EVTS_ID (bClef); it is also what ToString returns.
        /// </summary>
        [BRIDATOAttributRubriqueBdd(sBrut: "EVTS_ID", bClef: true, iLongueur: 5)]
        private long private_idId = 0;

        /// <summary>
        /// Foreign key named "activites" joining EVENEMENTS.ACT_ID to ACTIVITE.ACT_ID; the field
        /// holds the linked activity record itself, not its id.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("activites", "EVENEMENTS.ACT_ID", "ACTIVITE.ACT_ID", 0, 5)]
        private BRIDATOEnrActivite private_oActivite = null;

        /// <summary>
        /// Foreign key named "motif_abs" joining on MOTIFABS_CODE; like the activity link, it
        /// starts null.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("motif_abs", "EVENEMENTS.MOTIFABS_CODE", "MOTIF_ABS.MOTIFABS_CODE", 0, 1)]
        private BRIDATOEnrMotif_abs private_oMotif_abs = null;

        /// <summary>
        /// Dates and times are kept as strings, where an empty string means unset; only the
        /// property setters validate them, so the initial "" is never checked.
        /// </summary>
        [BRIDATOAttributRubriqueBdd(sBrut: "EVTS_DATE_DEB", iLongueur: 1)]
        private string private_dDateDeb = "";

        [BRIDATOAttributRubriqueBdd(sBrut: "EVTS_HEURE_DEB", iLongueur: 1)]
        private string private_hHeureDeb = "";

        [BRIDATOAttributRubriqueBdd(sBrut: "EVTS_DATE_FIN", iLongueur: 1)]
        private string private_dDateFin = "";

        [BRIDATOAttributRubriqueBdd(sBrut: "EVTS_HEURE_FIN", iLongueur: 1)]
        private string private_hHeureFin = "";

        [BRIDATOAttributRubriqueBdd(sBrut: "EVTS_COMMENT", iLongueur: 5)]
        private string private_sComment = "";

        [BRIDATOAttributRubriqueBdd(sBrut: "EVTS_I_ETAT", iLongueur: 13)]
        private int private_iEtat;

        /// <summary>
        /// These public fields and the ones below carry no column attribute, unlike the private
        /// fields; they default to a morning start, an afternoon end and a whole-day span.
        /// </summary>
        public BRIDATOEnumEvenementsDebutFin debut = BRIDATOEnumEvenementsDebutFin._AM;
        public BRIDATOEnumEvenementsDebutFin fin = BRIDATOEnumEvenementsDebutFin._PM;
        public BRIDATOEnumEvenementsPlage plage = BRIDATOEnumEvenementsPlage._JOURNEE_ENTIERE;

        public bool bHeuresEffectives = false;
        public bool bEvenementEnAnomalie = false;

        /// <summary>
        /// Column DAA_ID, defaulting to 0 like the key.
        /// </summary>
        [BRIDATOAttributRubriqueBdd(sBrut: "DAA_ID", iLongueur: 21)]
        private long private_idDaa = 0;

        public string nomDocument;

        public BRIDATOEnrEvenements()
            : base()
        {
        }

        /// <summary>
        /// Returns the table class paired with this record type.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableEvenements);
        }

        /// <summary>
        /// Returns the key as text, so a record not yet given an id prints "0".
        /// </summary>
        public override string ToString()
        {
            return private_idId.ToString();
        }

        #region "accesseurs"

        public long idId
        {
            get { return this.private_idId; }
            set
            {
                // Assigning the same id again leaves the history untouched; the same guard
                // protects every setter in this class.
                if (value != this.private_idId)
                {
                    this.private_idId = value;
                    AjouteHistoriqueModification(nameof(this.private_idId));
                }
            }
        }
        public BRIDATOEnrActivite oActivite
        {
            get { return this.private_oActivite; }
            set
            {
                // The linked activity is compared with !=, so assigning the record already held
                // adds no history entry.
                if (value != this.private_oActivite)
                {
                    this.private_oActivite = value;
                    AjouteHistoriqueModification(nameof(this.private_oActivite));
                }
            }
        }

        public BRIDATOEnrMotif_abs oMotif_abs
        {
            get { return this.private_oMotif_abs; }
            set
            {
                if (value != this.private_oMotif_abs)
                {
                    this.private_oMotif_abs = value;
                    AjouteHistoriqueModification(nameof(this.private_oMotif_abs));
                }
            }
        }

        public string dDateDeb
        {
            get
            {
                return this.private_dDateDeb;
            }

            set
            {
                // Null is turned into "" first, so setting null on an empty field counts as no
                // change and adds no history.
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_dDateDeb)
                {
                    // Only a non-empty value is checked; it must parse as an AAAAMMJJ date,
                    // otherwise nothing is stored and no history is added.
                    if (!string.IsNullOrEmpty(value) && !(BRIDATODate.DateValide(value, BRIDATODate.Format.yyyyMMdd)))
                    {
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date de debut) ");
                    }

                    this.private_dDateDeb = value;
                    this.AjouteHistoriqueModification(nameof(this.private_dDateDeb));

                }
            }
        }


        public string hHeureDeb
        {
            get
            {
                return this.private_hHeureDeb;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_hHeureDeb)
                {
                    // A non-empty time must pass the WinHHMMSS check; on failure the exception
                    // leaves the previous time and the history untouched.
                    if (!string.IsNullOrEmpty(value) && !(BRIDATOHeure.HeureValide(value, BRIDATOHeure.Format.WinHHMMSS)))
                    {
                        throw new BRIDATOEnrExceptionHeureInvalide("Heure  invalide (Heure de debut) ");
                    }

                    this.private_hHeureDeb = value;
                    this.AjouteHistoriqueModification(nameof(this.private_hHeureDeb));

                }
            }
        }

        public string dDateFin
        {
            get
            {
                return this.private_dDateFin;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                // Same rules as dDateDeb: null becomes "", and a non-empty end date that is not
                // yyyyMMdd throws with its own message.
                if (value != this.private_dDateFin)
                {
                    if (!string.IsNullOrEmpty(value) && !(BRIDATODate.DateValide(value, BRIDATODate.Format.yyyyMMdd)))
                    {
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date de fin) ");
                    }

                    this.private_dDateFin = value;
                    this.AjouteHistoriqueModification(nameof(this.private_dDateFin));

                }
            }
        }

        public string hHeureFin
        {
            get
            {
                return this.private_hHeureFin;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                // Same rules as hHeureDeb, applied to the end time.
                if (value != this.private_hHeureFin)
                {
                    if (!string.IsNullOrEmpty(value) && !(BRIDATOHeure.HeureValide(value, BRIDATOHeure.Format.WinHHMMSS)))
                    {
                        throw new BRIDATOEnrExceptionHeureInvalide("Heure  invalide (Heure de fin) ");
                    }

                    this.private_hHeureFin = value;
                    this.AjouteHistoriqueModification(nameof(this.private_hHeureFin));

                }
            }
        }

        public string sComment
        {
            get
            {
                return this.private_sComment;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_sComment)
                {
                    // The comparison above uses the untruncated text, so a 300-character comment
                    // is stored as its first 255 characters and still counts as a change even when
                    // those match the stored value.
                    if (!string.IsNullOrEmpty(value) && value.Length > 255)
                    {
                        value = value.Substring(0, 255);
                    }

                    this.private_sComment = value;
                    this.AjouteHistoriqueModification(nameof(this.private_sComment));

                }
            }
        }

        /// <summary>
        /// State column EVTS_I_ETAT; the field has no initialiser, so it starts at 0.
        /// </summary>
        public int iEtat
        {
            get { return this.private_iEtat; }
            set
            {
                if (value != this.private_iEtat)
                {
                    this.private_iEtat = value;
                    AjouteHistoriqueModification(nameof(this.private_iEtat));
                }
            }
        }

        public long idDaa
        {
            get { return this.private_idDaa; }
            set
            {
                if (value != this.private_idDaa)
                {
                    this.private_idDaa = value;
                    AjouteHistoriqueModification(nameof(this.private_idDaa));
                }
            }
        }

        #endregion

    }

}

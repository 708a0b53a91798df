using System;
using BRIDATO.SQL;
using BRIDATO.Util;
using ACDSECU.SQL;

namespace BRIDATO.DiaClient.Gestion
    {
    /// <summary>
    /// Table HORAIRE_JOUR 
    /// </summary>
    [BRIDATOAttributTableBdd("HORAIRE_JOUR", false)]
    public class BRIDATOEnrHoraire_jour : BRIDATOEnr
        {

        /// <summary>
        /// Each day row belongs to a period through oHoraire_periode; that link starts as null.
        /// </summary>
        public BRIDATOEnrHoraire_jour() { }

        /// <summary>
        /// Rend le type genérique de la table récupérable à partir d'un enregistrement
        /// </summary>
        /// <returns></returns>
        public override Type getTypeBRIDATOTable()
            {
            // Points to BRIDATOTableHoraire_jour as the table type for day rows.
            return typeof(BRIDATOTableHoraire_jour);
            }

        public override string ToString()
            {
            // Shows the row by its numeric id.
            return private_idId.ToString();
            }

        [BRIDATOAttributRubriqueBdd("HJOU_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 6, 0)]
        private long private_idId = 0;
        /// <summary>
        /// HJOU_ID : 
        /// </summary>
        public long idId
            {
            get { return private_idId; }
            set
                {
                if (value != this.private_idId)
                    {
                    private_idId = value;
                    this.AjouteHistoriqueModification("private_idId");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }

        /// <summary>
        /// HPER_ID is held as the period object, not as a number. The link named "horaire_periodes"
        /// joins HORAIRE_JOUR.HPER_ID to HORAIRE_PERIODE.HPER_ID.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("horaire_periodes", "HORAIRE_JOUR.HPER_ID", "HORAIRE_PERIODE.HPER_ID", 0, 6)]
        private BRIDATOEnrHoraire_periode private_oHoraire_periode = null;
        /// <summary>
        /// HPER_ID : 
        /// </summary>
        public BRIDATOEnrHoraire_periode oHoraire_periode
            {
            get { return private_oHoraire_periode; }
            set
                {
                // Casting to object compares references, so an equal but separate period instance
                // still counts as a change and is logged.
                if ((object)value != (object)this.private_oHoraire_periode)
                    {
                    private_oHoraire_periode = value;
                    this.AjouteHistoriqueModification("private_oHoraire_periode");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }

        /// <summary>
        /// The day number is a plain int with no range check.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("HJOU_I_JOUR", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 6, 0)]
        private int private_iJour = 0;
        /// <summary>
        /// HJOU_I_JOUR : 
        /// </summary>
        public int iJour
            {
            get { return private_iJour; }
            set
                {
                if (value != this.private_iJour)
                    {
                    private_iJour = value;
                    this.AjouteHistoriqueModification("private_iJour");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }

        /// <summary>
        /// The column holds 4 characters in "HHMM" form, and the check below uses the HHMM
        /// format.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("HJOU_HEURE_AM_DEB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 6, 4)]
        private string private_hHeureAmDeb = "";
        /// <summary>
        /// HJOU_HEURE_AM_DEB : heure début matinée heures et mins format "HHMM" - accesseur : hHeureAmDeb
        /// </summary>
        public string hHeureAmDeb
            {
            get { return private_hHeureAmDeb; }
            set
                {
                // Null becomes empty. Empty clears the time and is never validated, so a half-day
                // can be left without hours.
                if (value == null)//Non null
                    value = "";

                if (value != this.private_hHeureAmDeb)
                    {
                    // A time that fails validation throws before the field is changed, so the old
                    // value and the history stay as they were.
                    if (!string.IsNullOrEmpty(value) && !BRIDATO.Util.BRIDATOHeure.HeureValide(value, BRIDATOHeure.Format.HHMM))
                        {
                        throw new BRIDATOEnrExceptionHeureInvalide("Heure  invalide (heure début matinée) ");
                        }
                    private_hHeureAmDeb = value;
                    this.AjouteHistoriqueModification("private_hHeureAmDeb");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }

        [BRIDATOAttributRubriqueBdd("HJOU_HEURE_AM_FIN", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 6, 4)]
        private string private_hHeureAmFin = "";
        /// <summary>
        /// HJOU_HEURE_AM_FIN : heure fin matinée heures et mins format "HHMM" - accesseur : hHeureAmFin
        /// </summary>
        public string hHeureAmFin
            {
            get { return private_hHeureAmFin; }
            set
                {
                if (value == null)//Non null
                    value = "";

                if (value != this.private_hHeureAmFin)
                    {
                    // Each time is checked on its own; nothing ensures the end comes after the
                    // start.
                    if (!string.IsNullOrEmpty(value) && !BRIDATO.Util.BRIDATOHeure.HeureValide(value, BRIDATOHeure.Format.HHMM))
                        {
                        throw new BRIDATOEnrExceptionHeureInvalide("Heure  invalide (heure fin matinée) ");
                        }
                    private_hHeureAmFin = value;
                    this.AjouteHistoriqueModification("private_hHeureAmFin");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }

        [BRIDATOAttributRubriqueBdd("HJOU_HEURE_PM_DEB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 6, 4)]
        private string private_hHeurePmDeb = "";
        /// <summary>
        /// HJOU_HEURE_PM_DEB : heure début aprés midi heures et mins format "HHMM" - accesseur : hHeurePmDeb
        /// </summary>
        public string hHeurePmDeb
            {
            get { return private_hHeurePmDeb; }
            set
                {
                if (value == null)//Non null
                    value = "";

                if (value != this.private_hHeurePmDeb)
                    {
                    // The afternoon times follow the same rules as the morning times and are not
                    // compared with them.
                    if (!string.IsNullOrEmpty(value) && !BRIDATO.Util.BRIDATOHeure.HeureValide(value, BRIDATOHeure.Format.HHMM))
                        {
                        throw new BRIDATOEnrExceptionHeureInvalide("Heure  invalide (heure début aprés midi) ");
                        }
                    private_hHeurePmDeb = value;
                    this.AjouteHistoriqueModification("private_hHeurePmDeb");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }

        [BRIDATOAttributRubriqueBdd("HJOU_HEURE_PM_FIN", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 6, 4)]
        private string private_hHeurePmFin = "";
        /// <summary>
        /// HJOU_HEURE_PM_FIN : heure fin aprés midi heures et mins format "HHMM" - accesseur : hHeurePmFin
        /// </summary>
        public string hHeurePmFin
            {
            get { return private_hHeurePmFin; }
            set
                {
                if (value == null)//Non null
                    value = "";

                if (value != this.private_hHeurePmFin)
                    {
                    if (!string.IsNullOrEmpty(value) && !BRIDATO.Util.BRIDATOHeure.HeureValide(value, BRIDATOHeure.Format.HHMM))
                        {
                        throw new BRIDATOEnrExceptionHeureInvalide("Heure  invalide (heure fin aprés midi) ");
                        }
                    private_hHeurePmFin = value;
                    this.AjouteHistoriqueModification("private_hHeurePmFin");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }

        /// <summary>
        /// HJOU_R_HEURES is stored as given; it is not computed from the four times, so it may not
        /// match them.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("HJOU_R_HEURES", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 6, 0)]
        private double private_rHeures = 0.0;
        /// <summary>
        /// HJOU_R_HEURES : 
        /// </summary>
        public double rHeures
            {
            get { return private_rHeures; }
            set
                {
                // Doubles are compared exactly; any small difference counts as a change and is
                // logged.
                if (value != this.private_rHeures)
                    {
                    private_rHeures = value;
                    this.AjouteHistoriqueModification("private_rHeures");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }
        }

    }

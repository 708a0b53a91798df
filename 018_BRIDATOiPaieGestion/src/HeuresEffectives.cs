/*
 * Holds the actual hours worked per activity and day in HEURES_EFFECTIVES. The record class wraps
 * its columns in properties that add a history entry only on a real change and reject a non-empty
 * date that is not yyyyMMdd. The table class selects rows by activity and by an inclusive range of
 * yyyyMMdd date strings. sauvegardeHeureEffective uses the single-day query to keep one row per
 * activity and date: it updates a lone match, or else deletes any duplicates and saves a new row
 * marked _FORCE.
 */
using System;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.iPaie.Gestion
{
    [BRIDATOAttributTableBdd(tableName: "HEURES_EFFECTIVES", bVirtuelle: false, bHistorique: false)]
    public class BRIDATOEnrHeures_effectives : BRIDATOEnr
    {

        [BRIDATOAttributRubriqueBdd(sBrut: "HEFF_ID", bClef: true, iLongueur: 5)]
        private long private_idId = 0;

        /// <summary>
        /// Date column HEFF_DATE as a yyyyMMdd string; empty means unset.
        /// </summary>
        [BRIDATOAttributRubriqueBdd(sBrut: "HEFF_DATE", iLongueur: 4)]
        private string private_dDate = "";

        /// <summary>
        /// Foreign key named "activites", the same name the table's activites property reads.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("activites", "HEURES_EFFECTIVES.ACT_ID", "ACTIVITE.ACT_ID", 0, 5)]
        private BRIDATOEnrActivite private_oActivite = null;

        /// <summary>
        /// Hours as a double; sauvegardeHeureEffective keeps them between 0 and 24.
        /// </summary>
        [BRIDATOAttributRubriqueBdd(sBrut: "HEFF_R_HEURES", iLongueur: 5)]
        private double private_rHeures;

        [BRIDATOAttributRubriqueBdd(sBrut: "HEFF_I_ETAT", iLongueur: 13)]
        private int private_iEtat;

        public BRIDATOEnrHeures_effectives()
            : base()
        {
        }

        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableHeures_effectives);
        }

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
                if (value != this.private_idId)
                {
                    this.private_idId = value;
                    AjouteHistoriqueModification(nameof(this.private_idId));
                }
            }
        }

        public string dDate
        {
            get
            {
                return this.private_dDate;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != this.private_dDate)
                {
                    // An invalid non-empty date throws before the field or the history changes;
                    // null and "" are stored as "".
                    if (!string.IsNullOrEmpty(value) && !(BRIDATODate.DateValide(value, BRIDATODate.Format.yyyyMMdd)))
                    {
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide (date) ");
                    }

                    this.private_dDate = value;
                    this.AjouteHistoriqueModification(nameof(this.private_dDate));

                }
            }
        }

        public BRIDATOEnrActivite oActivite
        {
            get { return this.private_oActivite; }
            set
            {
                if (value != this.private_oActivite)
                {
                    this.private_oActivite = value;
                    AjouteHistoriqueModification(nameof(this.private_oActivite));
                }
            }
        }

        public double rHeures
        {
            get { return this.private_rHeures; }
            set
            {
                if (value != this.private_rHeures)
                {
                    this.private_rHeures = value;
                    AjouteHistoriqueModification(nameof(this.private_rHeures));
                }
            }
        }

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

        #endregion

    }

    /// <summary>
    /// Table class for these records; a call to a constructor with only the connection goes to the
    /// public one, as C# prefers the overload needing no default argument.
    /// </summary>
    internal class BRIDATOTableHeures_effectives : BRIDATOTable<BRIDATOEnrHeures_effectives>
    {

        public BRIDATOTableHeures_effectives(BRIDATOBddCnx bddcnx)
            : base(bddcnx, false)
        {
        }
        internal BRIDATOTableHeures_effectives(BRIDATOBddCnx bddcnx, bool barchive = false)
            : base(bddcnx, barchive)
        {
        }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrHeures_effectives);
        }

        // Tableaux liés.
        public BRIDATOEnrActivite[] activites
        {
            get
            {
                return this.getArrayTableLie("activites").Cast<BRIDATOEnrActivite>().ToArray();
            }
        }
        public BRIDATOEnrHeures_effectives[] recupHeuresEffectives(long actId)
        {
            // Returns every row of the activity, with no date limit or ordering.
            SQLSelectEnregistrements("HEURES_EFFECTIVES.ACT_ID=" + actId.ToString());
            return this.enregistrements;
        }

        public BRIDATOEnrHeures_effectives[] recupHeuresEffectives(long actId, string dateDebut, string dateFin)
        {
            // BETWEEN includes both ends and compares the yyyyMMdd strings, which sort in date
            // order; passing the same date twice returns that day only.
            SQLSelectEnregistrements("HEURES_EFFECTIVES.ACT_ID=" + actId.ToString()
                + " AND HEFF_DATE between " + outilSQL.Quote(dateDebut) + " AND " + outilSQL.Quote(dateFin));
            return this.enregistrements;
        }

        public BRIDATOEnrHeures_effectives[] recupHeuresEffectives(System.DateTime dateDeb, BRIDATOEnrActivite[] tabActs, int inbjour)
        {
            // heures effectives de la période, pour les activités données
            System.DateTime dateFin = dateDeb.AddDays(inbjour);

            string sDebut = dateDeb.ToString("yyyyMMdd");
            string sFin = dateFin.ToString("yyyyMMdd");

            string sCondActivites = outilSQL.construitConditionIn(
                tabActs.Select((T) => T.idId).ToArray(),
                "HEURES_EFFECTIVES.ACT_ID");

            string scond = "";
            scond += "  (HEFF_DATE between " + outilSQL.Quote(sDebut) + " and " + outilSQL.Quote(sFin);
            scond += ") AND ( " + sCondActivites + " ) ";

            SQLSelectEnregistrements(scond);
            return this.enregistrements;
        }

        /// <summary>
        /// Sauvegarde l'heure effective correspondante pour l'activte id, pour la date.
        /// </summary>
        /// <param name="actid"></param>
        /// <param name="date"></param>
        /// <param name="rDuree"></param>
        /// <returns></returns>
        public BRIDATOEnrHeures_effectives sauvegardeHeureEffective(long actid, string date, double rDuree)
        {
            // On contraint à 24h max et 0 minimum
            rDuree = Math.Max(rDuree,0);
            // For example, -2 becomes 0, 30 becomes 24 and 7.5 is kept.
            rDuree = Math.Min(rDuree,24);

            // On recherche l'enreigstrement pour la date et acte
            BRIDATOEnrHeures_effectives[] heures = recupHeuresEffectives(actid, date, date);

            // A single existing row is updated in place and keeps its iEtat.
            if (heures.Length == 1)
            {
                heures[0].rHeures = rDuree;
                return SauvegardeEnregistrement(heures[0]);
            }
            else
            {
                // Duplicates are removed and replaced by one new row; when there is no match,
                // nothing is deleted.
                if (heures.Length > 1)
                {
                    // Enregistrements multiples
                    DeleteEnregistrements(heures);
                }
                
                // The activity is loaded through a BRIDATOTableActivite on the same connection
                // cnx.
                BRIDATOTableActivite tableActivite = new BRIDATOTableActivite(cnx);
                BRIDATOEnrHeures_effectives enr = new BRIDATOEnrHeures_effectives();
                // dDate validates the string, so a non-empty date that is not yyyyMMdd throws
                // here, after any duplicates have already been deleted.
                enr.dDate = date;
                enr.rHeures = rDuree;

                enr.oActivite = tableActivite.recupActivite(actid);
                // New rows are marked _FORCE; rows updated above keep their state.
                enr.iEtat = (int)BRIDATOEnumEtatHeuresEffectives._FORCE;

                return SauvegardeEnregistrement(enr);
            }
        }

    }
}

using System;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.Util;
using ACDSECU.SQL;

namespace BRIDATO.DiaClient.Gestion
    {
    /// <summary>
    /// Table for schedule periods. It also gives access to the collaborators linked to them.
    /// </summary>
    internal class BRIDATOTableHoraire_periode : BRIDATOTable<BRIDATOEnrHoraire_periode>
        {
        public BRIDATOTableHoraire_periode(BRIDATOBddCnx bddcnx) : base(bddcnx) { }

        /// <summary>
        /// Internal callers can open the archive variant.
        /// </summary>
        internal BRIDATOTableHoraire_periode(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        /// <summary>
        /// Rend le type des enregistrements rangés dans cette table
        /// </summary>
        /// <returns>type dérivé d'BRIDATOEnr</returns>
        protected override System.Type getTypeEnregistrement()
            {
            return typeof(BRIDATOEnrHoraire_periode);
            }

        /// <summary>
        /// getter : tableau d'BRIDATO.DiaClient.Gestion.BRIDATOEnrCollab
        /// </summary>
        public BRIDATOEnrCollab[] collabs
            {
            get
                {
                // The cast inside the query throws if the linked array holds an item that is not a
                // BRIDATOEnrCollab. Each call builds a new array.
                return (from BRIDATOEnrCollab item in this.getArrayTableLie("collabs")
                        select item).ToArray();
                }
            }

        }

    /// <summary>
    /// Table HORAIRE_PERIODE 
    /// </summary>
    [BRIDATOAttributTableBdd("HORAIRE_PERIODE", false)]
    public class BRIDATOEnrHoraire_periode : BRIDATOEnr
        {

        /// <summary>
        /// A new period has id 0, no collaborator and an empty date.
        /// </summary>
        public BRIDATOEnrHoraire_periode() { }

        /// <summary>
        /// Rend le type genérique de la table récupérable à partir d'un enregistrement
        /// </summary>
        /// <returns></returns>
        public override Type getTypeBRIDATOTable()
            {
            // Links the record to BRIDATOTableHoraire_periode.
            return typeof(BRIDATOTableHoraire_periode);
            }

        public override string ToString()
            {
            return private_idId.ToString();
            }

        /// <summary>
        /// HPER_ID is the key that day rows point to.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("HPER_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 6, 0)]
        private long private_idId = 0;
        /// <summary>
        /// HPER_ID : 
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
        /// The link "collabs" joins HORAIRE_PERIODE.HOR_CODE to COLLAB.HOR_CODE, so collaborators
        /// are matched through the schedule code, not through a period id.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("collabs", "HORAIRE_PERIODE.HOR_CODE", "COLLAB.HOR_CODE", 0, 6)]
        private BRIDATOEnrCollab private_oCollab = null;
        /// <summary>
        /// HOR_CODE : 
        /// </summary>
        public BRIDATOEnrCollab oCollab
            {
            get { return private_oCollab; }
            set
                {
                // References are compared, so assigning another instance of the same collaborator
                // is logged.
                if ((object)value != (object)this.private_oCollab)
                    {
                    private_oCollab = value;
                    this.AjouteHistoriqueModification("private_oCollab");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }

        /// <summary>
        /// The date is text in YYYYMMDD form, 8 characters, for example "20240131".
        /// </summary>
        [BRIDATOAttributRubriqueBdd("HPER_DATE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 6, 8)]
        private string private_dDate = "";
        /// <summary>
        /// HPER_DATE : date de début YYYYMMDD - accesseur : dDate
        /// </summary>
        public string dDate
            {
            get { return private_dDate; }
            set
                {
                if (value == null)//Non null
                    value = "";

                if (value != this.private_dDate)
                    {
                    // Empty clears the date without validation. An invalid date throws before
                    // anything is stored or logged.
                    if (!string.IsNullOrEmpty(value) && !BRIDATO.Util.BRIDATODate.DateValide(value, BRIDATODate.Format.FormatYYYYMMDD))
                        {
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide (date début) ");
                        }
                    private_dDate = value;
                    this.AjouteHistoriqueModification("private_dDate");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }
        }

    }

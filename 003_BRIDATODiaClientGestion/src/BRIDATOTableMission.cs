/*
 * Loads and saves mission records; reads go through SQLSelectEnregistrementsAvecSecurite under the
 * ADR_ID security attribute. SauvegardeEnregistrement completes and checks a mission before
 * handing it to the base save. It checks against the address's exercise, the existing mission
 * codes, the state and type enums, and the collaborator and prestation tables. The batch save
 * sends each record through that single-record path first.
 */
using BRIDATO.DiaClient.Gestion.Attribut;
using BRIDATO.Util;
using System;
using System.Linq;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Marks ADR_ID as the column that the address-based security applies to for this table.
    /// </summary>
    [BRIDATOAttributSecuriteDiaClient(BRIDATOSecuriteDiaClient.Adresse, "ADR_ID")]
    class BRIDATOTableMission : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrMission>
    {

        public BRIDATOTableMission(BRIDATO.SQL.BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        internal BRIDATOTableMission(BRIDATO.SQL.BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrMission);
        }

        /// <summary>
        /// Address records gathered through the foreign key named adresses on
        /// BRIDATOEnrMission.private_oAdresse.
        /// </summary>
        public BRIDATOEnrAdresse[] adresses { get { return getArrayTableLie("adresses").Cast<BRIDATOEnrAdresse>().ToArray(); } }

        /// <summary>
        /// Selects by id and returns the first loaded record, or null when none is visible through
        /// the security filter.
        /// </summary>
        public BRIDATOEnrMission getMission(long missId)
        {

            SQLSelectEnregistrementsAvecSecurite("MISSION.MISS_ID = " + missId.ToString());

            if (premierEnregistrementExist())
                return enregistrements[0];

            return null;
        }
        
        public BRIDATOEnrMission[] getMissions(long adrid, string exocode = "", string misscode = "")
        {
            // The address filter is always present; exercise and mission code are added, quoted by
            // outilSQL.Quote, only when non-empty. For example, adrid 5 with exocode E1 gives
            // MISSION.ADR_ID=5 AND MISSION.EXO_CODE= followed by the quoted E1.
            string where = "MISSION.ADR_ID=" + adrid.ToString();

            if (!String.IsNullOrEmpty(exocode))
                where = where + " AND MISSION.EXO_CODE=" + outilSQL.Quote(exocode);
            if (!String.IsNullOrEmpty(misscode))
                where = where + " AND MISSION.MISS_CODE=" + outilSQL.Quote(misscode);

            SQLSelectEnregistrementsAvecSecurite(where);
            return enregistrements;
        }
        
        public override BRIDATOEnrMission SauvegardeEnregistrement(BRIDATOEnrMission enregistrement)
        {  
            // Checks run in a fixed order and stop at the first failure; the address comes first
            // because both exercise lookups need its id.
            if(enregistrement.oAdresse == null)
                throw new BRIDATOException("Le dossier est obligatoire.");

            BRIDATOTableExercice tableExercice = new BRIDATOTableExercice(cnx);
            BRIDATOEnrExercice exercice = null;

            if (String.IsNullOrEmpty(enregistrement.sExoCode))
            {
                // With no exercise code, the current exercise supplies the code and fills only the
                // dates that are still empty.
                exercice = tableExercice.getExercicecourant(enregistrement.oAdresse.idId);

                if (exercice == null)
                    throw new BRIDATOException("Un exercice est obligatoire.");

                enregistrement.sExoCode = exercice.sCode;

                if (String.IsNullOrEmpty(enregistrement.dDateDeb))
                    enregistrement.dDateDeb = exercice.dDateDeb;
                if (String.IsNullOrEmpty(enregistrement.dDateFin))
                    enregistrement.dDateFin = exercice.dDateFin;
            }
            else
            {
                exercice = tableExercice.getExcercice(enregistrement.oAdresse.idId, enregistrement.sExoCode);

                if (exercice == null)
                    throw new BRIDATOException("L'exercice " + enregistrement.sExoCode + " n'existe pas.");
            }

            // A closed exercise is refused when either its flag is set or a closing date is
            // present.
            if (exercice.bCloture || !String.IsNullOrWhiteSpace(exercice.dDateCloture))
                throw new BRIDATOException("l'exercice " + enregistrement.sExoCode + " ne doit pas être clôturé.");

            // Both dates are parsed in the standard format; a start after the end is refused, and
            // equal dates pass.
            if (BRIDATODate.DateChaineVersDateTime(enregistrement.dDateDeb, BRIDATODate.Format.Standard) > BRIDATODate.DateChaineVersDateTime(enregistrement.dDateFin, BRIDATODate.Format.Standard))
                throw new BRIDATOException("La date de début est postérieure à la date de fin.");

            if (string.IsNullOrEmpty(enregistrement.sCode))
                throw new BRIDATOException("Le code mission est obligatoire");


            // The uniqueness test runs only when the code changed and the DIVERS/MISS_CODE_UNIQUE
            // parameter is on. It searches the same address and exercise, and accepts a single
            // match only if that match is this record itself, compared by id.
            if (enregistrement.isPropertyModifiee("sCode") && ((IACDConnexionDia)cnx).parametres.getParamBool("DIVERS", "MISS_CODE_UNIQUE"))
            {
                BRIDATOEnrMission[] missions = getMissions(enregistrement.oAdresse.idId, enregistrement.sExoCode, enregistrement.sCode);
                if (missions.Length > 1)
                    throw new BRIDATOException("Le code de la mission : " + enregistrement.sCode + " existe déjà.");
                if (missions.Length == 1)
                    if (missions[0].idId != enregistrement.idId)
                        throw new BRIDATOException("Le code de la mission : " + enregistrement.sCode + " existe déjà.");
            }

            // An undefined state value is reset to _ENCOURS rather than rejected.
            if (!Enum.IsDefined(typeof(BRIDATOEnumMissionEtat), enregistrement.iEtat))
                enregistrement.iEtat = (int)BRIDATOEnumMissionEtat._ENCOURS;
                       
            // A finished mission needs a termination date; for any other state, the next step
            // wipes that date.
            if (enregistrement.iEtat == (int)BRIDATOEnumMissionEtat._TERMINE & String.IsNullOrEmpty(enregistrement.dDateTermine))
                throw new BRIDATOException("Pas de date de clôture pour une mission termminée.");

            if (enregistrement.iEtat != (int)BRIDATOEnumMissionEtat._TERMINE)
                enregistrement.dDateTermine = "";

            // An undefined type value falls back to _RECONDUCTIBLE.
            if (!Enum.IsDefined(typeof(BRIDATOEnumMissionType), enregistrement.iType))
                enregistrement.iType = (int)BRIDATOEnumMissionType._RECONDUCTIBLE;

            // Collaborator and billing prestation codes are checked only when filled, by a lookup
            // on each code.
            if (!String.IsNullOrEmpty(enregistrement.sColCode) && new BRIDATOTableCollab(cnx).SelectUnEnregistrement(enregistrement.sColCode) == null)
                throw new BRIDATOException("Le collaborateur " + enregistrement.sColCode + " n'existe pas.");

            if (!String.IsNullOrEmpty(enregistrement.sPrestCodeFacture) && new BRIDATOTablePrestation(cnx).SelectUnEnregistrement(enregistrement.sPrestCodeFacture) == null)
                throw new BRIDATOException("La prestation de facturation " + enregistrement.sPrestCodeFacture + " est inexistante!");
          
            return base.SauvegardeEnregistrement(enregistrement);
        }

        /// <summary>
        /// Each record passes through the single-record override, which already ends in the base
        /// single save, before the whole array goes to the base batch save. An exception stops the
        /// loop, with earlier records already passed to the base save.
        /// </summary>
        public override BRIDATOEnrMission[] SauvegardeEnregistrements(BRIDATOEnrMission[] enregistrements)
        {
            foreach (BRIDATOEnrMission enregistrement in enregistrements)
                SauvegardeEnregistrement(enregistrement);

            return base.SauvegardeEnregistrements(enregistrements);
        }

        public int recupMaxOrdre(BRIDATOEnrAdresse adresse, string exocode)
        {
            // The maximum is narrowed by Convert.ToInt16, so a value above 32767 throws
            // OverflowException before it can be widened back to int.
            return Convert.ToInt16(SQLMaximum("MISS_I_ORDRE", "MISSION.ADR_ID=" + adresse.idId.ToString() + " AND MISSION.EXO_CODE = " + outilSQL.Quote(exocode)));
        }

    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.DiaClient.Gestion.PA.Enum;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Adhésions des dossiers à la plateforme agréée (ADRESSE_PDP).
    /// </summary>
    internal class BRIDATOTableAdresse_pdp : BRIDATOTable<BRIDATOEnrAdresse_pdp>
    {
        /// <summary>Statuts d'une adhésion en vigueur auprès de la PA.</summary>
        public static int[] StatutsAdhesionActive => new[] { (int)BRIDATOEnumStatutAdhesion.SOUSCRIPTION_A_LA_PA };

        /// <summary>
        /// A call with only the connection resolves to this overload rather than the one with the
        /// optional parameter, and reads the live table.
        /// </summary>
        public BRIDATOTableAdresse_pdp(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableAdresse_pdp(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrAdresse_pdp);
        }

        internal BRIDATOEnrAdresse_pdp RecupererAdressePdp(long adrPdpId)
        {
            return SelectUnEnregistrement(adrPdpId);
        }

        /// <summary>Adhésion portant ce client PIC (GUID rendu par la PA), ou null.</summary>
        internal BRIDATOEnrAdresse_pdp RecupererAdressePdp(Guid uuidClient)
        {
            // Guid.ToString() gives the lowercase hyphenated form, so ADRPDP_GUID_PIC must be
            // stored in that form for the lookup to match.
            return RecupererAdressePdp(uuidClient.ToString());
        }

        internal BRIDATOEnrAdresse_pdp RecupererAdressePdp(string uuidClient)
        {
            SQLSelectEnregistrements(outilSQL.construitConditionEgal(uuidClient, "ADRPDP_GUID_PIC"));
            // Takes the first row when several carry the same GUID, or null when none does.
            return enregistrements.FirstOrDefault();
        }

        internal BRIDATOEnrAdresse_pdp[] RecupererAdressesPdpParDossier(long adrId)
        {
            SQLSelectEnregistrements("ADR_ID=" + adrId.ToString());
            return enregistrements;
        }

        internal BRIDATOEnrAdresse_pdp[] RecupererAdressePdpParDossier(IEnumerable<long> idsAdresse)
        {
            // A null or empty list returns an empty array without querying.
            long[] ids = idsAdresse?.ToArray() ?? new long[0];
            if (ids.Length == 0) return new BRIDATOEnrAdresse_pdp[0];
            SQLSelectEnregistrements(outilSQL.construitConditionIn(ids, "ADR_ID"));
            return enregistrements;
        }

        internal BRIDATOEnrAdresse_pdp[] RecupererAdressesPdpActivesParDossier(IEnumerable<long> idsAdresse)
        {
            long[] ids = idsAdresse?.ToArray() ?? new long[0];
            if (ids.Length == 0) return new BRIDATOEnrAdresse_pdp[0];
            SQLSelectEnregistrements(outilSQL.OperationEt(outilSQL.construitConditionIn(ids, "ADR_ID"),
                outilSQL.construitConditionIn(StatutsAdhesionActive.Select(s => (long)s), "ADRPDP_I_STATUT")));
            return enregistrements;
        }

        /// <summary>Adhésions dont la maille commence par ce SIREN (SIREN seul ou SIREN_...).</summary>
        internal BRIDATOEnrAdresse_pdp[] RecupererAdressesPdpParSiren(string siren)
        {
            // The underscore is part of the prefix so a SIREN does not match a longer maille
            // starting with the same digits. A 9-character SIREN gives LEFT(..., 10).
            string prefixe = (siren ?? string.Empty) + "_";
            SQLSelectEnregistrements("(" + outilSQL.construitConditionEgal(siren, "ADRPDP_MAILLE_ADRESSAGE")
                + " OR LEFT(ADRPDP_MAILLE_ADRESSAGE, " + prefixe.Length.ToString() + ")=" + outilSQL.Quote(prefixe) + ")");
            return enregistrements;
        }

        internal BRIDATOEnrAdresse_pdp[] RecupererAdressesPdpParMailleAdressage(IEnumerable<string> mailles)
        {
            string[] valeurs = mailles?.ToArray() ?? new string[0];
            if (valeurs.Length == 0) return new BRIDATOEnrAdresse_pdp[0];
            SQLSelectEnregistrements(outilSQL.construitConditionIn(valeurs, "ADRPDP_MAILLE_ADRESSAGE"));
            return enregistrements;
        }

        /// <summary>
        /// Efface le client PIC, la date de début et l'acceptation des CGU de l'adhésion de ce client.
        /// Renvoie false si aucune adhésion ne le porte.
        /// </summary>
        internal bool SupprimerDetailsAdhesion(Guid uuidClient)
        {
            BRIDATOEnrAdresse_pdp enr = RecupererAdressePdp(uuidClient);
            if (enr == null) return false;
            // The row is kept and only these four fields are emptied. Afterwards the same GUID no
            // longer finds this adhesion.
            enr.sGuidPic = null;
            enr.dDateDebut = null;
            enr.sVersionCgu = null;
            enr.sColCodeValidationCgu = null;
            SauvegardeEnregistrement(enr);
            return true;
        }
    }
}

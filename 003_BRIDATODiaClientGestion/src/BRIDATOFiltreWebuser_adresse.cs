using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Filtre des liaisons utilisateurs web - dossiers (WEBUSER_ADRESSE) : ces dossiers et, si des
    /// rôles sont donnés, les liaisons ayant l'un de ces rôles ou, avec RolesExclusif, celles n'en
    /// ayant aucun.
    /// </summary>
    public class BRIDATOFiltreWebuser_adresse
    {
        public List<long> IdsAdresses;
        public List<BRIDATOEnrWebuser_adresse.EnumWuserType> Roles;
        /// <summary>Exclut les rôles de Roles au lieu de les demander.</summary>
        public bool RolesExclusif;

        public string getConditionSQL(BRIDATOBddCnx cnx)
        {
            BRIDATOChaineSQL chaineSQL = new BRIDATOChaineSQL(cnx);
            string condition = "1";
            if (IdsAdresses != null && IdsAdresses.Count > 0)
                condition += " AND " + chaineSQL.construitConditionIn(IdsAdresses, "WEBUSER_ADRESSE.ADR_ID");
            if (Roles != null && Roles.Count > 0)
            {
                int masque = Roles.Aggregate(0, (m, T) => m | (int)T);
                condition += " AND (WEBUSER_ADRESSE.WUSER_BTM_TYPE & " + masque.ToString() + (RolesExclusif ? ")=0" : ")<>0");
            }
            return condition;
        }
    }

    /// <summary>
    /// Filtre des connexions web (WEB_CONNEXION) de ces utilisateurs web sur ces dossiers.
    /// </summary>
    public class BRIDATOFiltreWeb_connexion
    {
        public BRIDATOEnrWebuser_isuite[] webusers;
        public BRIDATOEnrAdresse[] dossiers;

        public string getConditionSQL(BRIDATOBddCnx cnx)
        {
            BRIDATOChaineSQL chaineSQL = new BRIDATOChaineSQL(cnx);
            string condition = "1";
            if (webusers != null)
                condition += " AND " + chaineSQL.construitConditionIn(webusers.Select(T => T.idId).DefaultIfEmpty(0), "WCNX_WUSER_ID");
            if (dossiers != null)
                condition += " AND " + chaineSQL.construitConditionIn(dossiers.Select(T => T.idId).DefaultIfEmpty(0), "WCNX_ADR_ID");
            return condition;
        }
    }

    /// <summary>
    /// Filtre des liaisons dossiers - correspondants (ADR_COR).
    /// </summary>
    public class BRIDATOFiltreAdrCor
    {
        public long IdCorrespondant;
        public long[] IdsCorrespondant;
        public long IdDossier;
        public long[] IdsAdresses;
        public BRIDATOEnumTypeCorrespondant[] TypeCorrespondants;

        public string getConditionSQL(BRIDATOBddCnx cnx)
        {
            BRIDATOChaineSQL chaineSQL = new BRIDATOChaineSQL(cnx);
            string condition = "1";
            if (IdCorrespondant > 0)
                condition += " AND ADR_COR.COR_ID=" + IdCorrespondant.ToString();
            if (IdsCorrespondant != null)
                condition += " AND " + chaineSQL.construitConditionIn(IdsCorrespondant.DefaultIfEmpty(0), "ADR_COR.COR_ID");
            if (IdDossier > 0)
                condition += " AND ADR_COR.ADR_ID=" + IdDossier.ToString();
            if (IdsAdresses != null)
                condition += " AND " + chaineSQL.construitConditionIn(IdsAdresses.DefaultIfEmpty(0), "ADR_COR.ADR_ID");
            if (TypeCorrespondants != null && TypeCorrespondants.Length > 0)
                condition += " AND " + chaineSQL.construitConditionIn(TypeCorrespondants.Select(T => (long)T), "ADR_COR.AC_I_TYPE");
            return condition;
        }
    }
}

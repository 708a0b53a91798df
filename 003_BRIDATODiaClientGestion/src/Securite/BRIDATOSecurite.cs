using System.Collections.Generic;
using System.Linq;
using BRIDATO.DiaClient.Gestion.Securite;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Sécurité de la connexion en cours : droits fonctionnels et droits sur les tables
    /// (PROFILFCT_DROIT) et niveau de sécurité des rubriques (DROITFCT_RUBRIQUE) des profils
    /// du collaborateur connecté. Seul un collaborateur est soumis à ces limitations.
    /// </summary>
    public class BRIDATOSecurite
    {
        private readonly IACDConnexionDia cnxDia;
        private readonly BRIDATOTableProfilfct_droit tableDroits;
        private readonly BRIDATOTableDroitfct_rubrique tableRubriques;

        internal BRIDATOSecurite(BRIDATOBddCnx cnx)
        {
            cnxDia = (IACDConnexionDia)cnx;
            tableDroits = new BRIDATOTableProfilfct_droit(cnx);
            tableRubriques = new BRIDATOTableDroitfct_rubrique(cnx);
        }

        /// <summary>True si la fonction est interdite au collaborateur connecté.</summary>
        public bool isSecurise(BRIDATOEnumSecuriteFct peFonction)
        {
            return cnxDia.estUnCollaborateur && tableDroits.isSecurise(peFonction);
        }

        /// <summary>True si le bouton est interdit au collaborateur connecté.</summary>
        public bool isSecurise(BRIDATOEnumSecuriteBtn peBouton)
        {
            return cnxDia.estUnCollaborateur && tableDroits.isSecurise(peBouton.ToString());
        }

        /// <summary>True si l'action sur la table est interdite au collaborateur connecté.</summary>
        public bool isSecuriseTable(BRIDATOEnumSecuriteTable peTable, BRIDATOEnumSecuriteTableType peType)
        {
            return cnxDia.estUnCollaborateur && tableDroits.isSecuriseTable(peTable, peType);
        }

        /// <summary>Niveau de sécurité de la rubrique pour le collaborateur connecté.</summary>
        public BRIDATOEnumSecuriteRubrique recupSecuriteRubrique(BRIDATOSecuriteRubrique pRubrique)
        {
            return tableRubriques.recupSecuriteRubrique(pRubrique);
        }

        /// <summary>Pour chaque code de droit fonctionnel, true s'il est interdit.</summary>
        public IReadOnlyDictionary<string, bool> SontSecurisees(IEnumerable<string> psCodes)
        {
            return psCodes.Distinct().ToDictionary(code => code, code => cnxDia.estUnCollaborateur && tableDroits.isSecurise(code));
        }
    }
}

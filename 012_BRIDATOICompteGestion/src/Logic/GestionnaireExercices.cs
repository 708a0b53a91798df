/*
 * Answers whether the accounting file has a following (N+1) or a previous (N-1) fiscal year. The
 * N+1 checks build an existence query from the end of the current year (FinEx0), optionally
 * limited to an account root, and send it to a private helper that reads the first column of the
 * result. The N-1 check first requires both bounds of the previous year to be set in the
 * parameters, and only then queries the entries from DebEx1. Both helpers log any database error
 * with their own name before passing it on to the caller.
 */
using System;

using BRIDATO.Log;
using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Factories.SQL;

namespace BRIDATO.ICompte.Gestion.Logic
{
    internal class GestionnaireExercices
    {
        public static bool PossedeExerciceNP1(BRIDATOBddMySQLCnx cnx, ParametreDossier parametresDossier)
        {
            string requete = EcrituresSQLFactory.ConstruireRequeteVerificationExistenceEcrituresNP1(parametresDossier.FinEx0);
            return PossedeEcrituresNP1(cnx, requete);
        }

        public static bool PossedeExerciceNP1(BRIDATOBddMySQLCnx cnx, ParametreDossier parametresDossier, string racineCompte)
        {
            string requete = EcrituresSQLFactory.ConstruireRequeteVerificationExistenceEcrituresNP1(parametresDossier.FinEx0, racineCompte);
            return PossedeEcrituresNP1(cnx, requete);
        }

        public static bool PossedeExerciceNM1(ParametreDossier parametresDossier)
        {
            // DateTime.MinValue marks an unset date here, so a previous year counts as present
            // only when both its start and its end are set.
            return parametresDossier.DebEx1 > DateTime.MinValue && parametresDossier.FinEx1 > DateTime.MinValue;
        }

        public static bool PossedeExerciceNM1(BRIDATOBddMySQLCnx cnx, ParametreDossier parametresDossier, string racineCompte)
        {
            if (PossedeExerciceNM1(parametresDossier))
            {
                string requete = EcrituresSQLFactory.ConstruireRequeteVerificationExistenceEcrituresNM1(parametresDossier.DebEx1, racineCompte);
                return PossedeEcrituresNM1(cnx, requete);
            }

            // With no previous year configured, no query is run and the answer is false.
            return false;
        }

        private static bool PossedeEcrituresNP1(BRIDATOBddMySQLCnx cnx, string requete)
        {
            try
            {
                using (var bridatoSQLDB = new ACDSQL(cnx))
                {
                    bridatoSQLDB.Exec(requete.ToString());
                    bridatoSQLDB.Suivant();
                    // Only a first column equal to exactly 1 means yes; 0 or any other value gives
                    // false.
                    return bridatoSQLDB.ColInt(0) == 1;
                }
            }
            catch (Exception e)
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.logERROR, "PossedeEcrituresNP1() :" + e.Message);
                // A bare throw keeps the original exception and stack trace, so callers still see
                // the failure after it has been logged.
                throw;
            }
        }

        private static bool PossedeEcrituresNM1(BRIDATOBddMySQLCnx cnx, string requete)
        {
            try
            {
                using (var bridatoSQLDB = new ACDSQL(cnx))
                {
                    bridatoSQLDB.Exec(requete.ToString());
                    bridatoSQLDB.Suivant();
                    return bridatoSQLDB.ColInt(0) == 1;
                }
            }
            catch (Exception e)
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.logERROR, "PossedeEcrituresNM1() :" + e.Message);
                throw;
            }
        }
    }
}

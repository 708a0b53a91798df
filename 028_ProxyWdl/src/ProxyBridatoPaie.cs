/*
 * Wraps a database connection for a payroll dossier: the constructor connects and prepares a MySQL
 * maintenance tool and a pp_tbord business object, then the methods create, validate or drop the
 * dossier's "paie_" database, named after the current address code. The delete and validity checks
 * run the same guards in order (connected, current address selected, maintenance tool present)
 * before touching the database. Failures are reported through errmsg and errDernierMessageErreur
 * rather than exceptions. Payroll log messages raised elsewhere are appended to errmsg through a
 * static callback.
 */
using System;
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier;
using BRIDATO.Log;
using BRIDATO.PaieExpert.Metier;
using BRIDATO.SQL;

namespace ProxyWdl
{
    public class ProxyBRIDATOPaie : ProxyBase
    {
        private BRIDATOMetierPaieExpert metierpaie;

        private BRIDATOOutilsMySql outilMysql;
        /// <summary>
        /// User-facing error text: guard failures overwrite it, while ecritLog appends lines to it.
        /// </summary>
        public string errmsg = "";
        private BRIDATOMetierPptBord metierPptBord;

        /// <summary>
        /// A failed Connect only sets errmsg and construction continues, so the MySQL tool and
        /// pp_tbord object still exist; the delete and validity checks then catch the missing
        /// connection through cnx.isConnecte().
        /// </summary>
        public ProxyBRIDATOPaie(string psUser, string psPass, string psServeur, string psBase)
        {
            errDernierMessageErreur = "";
            if (!Connect(psUser, psPass, psServeur, psBase, false))
                errmsg = "Connexion impossible ";

            outilMysql = new BRIDATOOutilsMySql(psUser, psPass, psServeur);
            metierPptBord = new BRIDATOMetierPptBord(cnx);
            // Hooks a static log callback; Quit unhooks it.
            BRIDATOLog.callbackLog += ecritLog;
        }

        /// <summary>
        /// Success means the BRIDATOMetierPaieExpert constructor ran without throwing. On failure
        /// the message names paie_ plus the current address code, or paie_ alone when no address is
        /// selected.
        /// </summary>
        public bool creeMajDossierBRIDATOPaie()
        {
            try
            {
                metierpaie = new BRIDATOMetierPaieExpert(cnx);
                return metierpaie != null;
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.ToString();
                errmsg = "Erreur lors de la création ou de la mise à jour de la base paie_" + (cnx.adresseEnCours != null ? cnx.adresseEnCours.sCode : "");
            }

            return false;
        }

        public bool supprimeDossierBRIDATOPaie()
        {
            try
            {
                if (!cnx.isConnecte())
                {
                    errmsg = "Une connexion est necessaire pour effectuer cette action.";
                    errDernierMessageErreur = cnx.err_DernierMsgErreur;
                    return false;
                }

                if (cnx.adresseEnCours == null)
                {
                    errmsg = "Un dossier est obligatoire";
                    return false;
                }

                if (outilMysql == null)
                {
                    errmsg = "une connexion maintenance est necessaire pour cette action";
                    return false;
                }

                // The database is dropped before the pp_tbord lookup, so if the lookup or delete
                // throws, the database is already gone but the method returns false.
                outilMysql.SuppressionBase("paie_" + cnx.adresseEnCours.sCode);
                var entrees = recuperePP_Tbord(3);
                // Only the first entry with origin 3 is removed; any further matches stay.
                if (entrees.Count() > 0) metierPptBord.SupprimePp_tbord(entrees[0].idId);
                return true;
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.ToString();
                errmsg = "Erreur lors de la suppresion de la base paie_dossier";
            }

            return false;
        }

        /// <summary>
        /// vérifie si la base acdpaie du dossier est valide
        /// </summary>
        /// <returns></returns>
        public bool isDossierBRIDATOPaieValide()
        {
            try
            {
                if (!cnx.isConnecte())
                {
                    errmsg = "Une connexion est necessaire pour effectuer cette action.";
                    errDernierMessageErreur = cnx.err_DernierMsgErreur;
                    return false;
                }

                if (cnx.adresseEnCours == null)
                {
                    errmsg = "Un dossier est obligatoire";
                    return false;
                }
                

                if (outilMysql == null)
                {
                    errmsg = "une connexion maintenance est necessaire pour cette action";
                    return false;
                }

                if (!outilMysql.IsBaseExiste("paie_" + cnx.adresseEnCours.sCode))
                {
                    errmsg = "Le dossier paie " + cnx.adresseEnCours.sCode + " n'existe pas";
                    return false;
                }

               // A paie database that exists but has no origin-3 pp_tbord row for the current
               // address counts as invalid.
               if(recuperePP_Tbord(3).Count() == 0)
               {
                    errmsg = "Le dossier acdpaie " + cnx.adresseEnCours.sCode + " n'a pas d'entrée dans pp_tbord.";
                    return false;
               }

                return true;
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.ToString();
                errmsg = "Le dossier " + cnx.adresseEnCours.sCode + " n'est pas valide.";
            }

            return false;
        }

        /// <summary>
        /// Builds a single filter record matching the current address id and the given origin, for
        /// example origine 3 for the payroll entry. It needs cnx.adresseEnCours to be non-null.
        /// </summary>
        private BRIDATOEnrPp_tbord[] recuperePP_Tbord(int origine)
        {
            var filtres = new BRIDATOEnrPp_tbord[1];
            filtres[0] = new BRIDATOEnrPp_tbord();
            filtres[0].idAdr = cnx.adresseEnCours.idId;
            filtres[0].iOrigine = origine;
            return metierPptBord.recupPp_tbord(filtres);
        }

        /// <summary>
        /// Keeps only non-empty messages from the payroll business area with class CLASSE_Inconnu,
        /// appending each with a CRLF, so errmsg can grow across calls.
        /// </summary>
        private void ecritLog(BRIDATOEnumLogMetier metier, BRIDATOEnumLogClasse classe, string message)
        {
            if (metier == BRIDATOEnumLogMetier.METIER_Paie && !string.IsNullOrEmpty(message) &&
                classe == BRIDATOEnumLogClasse.CLASSE_Inconnu)
                errmsg += message + "\r\n";
        }

        /// <summary>
        /// Unhooks the static callback first so this instance stops receiving log messages, then
        /// closes the base connection. The maintenance tool is disposed and set to null, so a
        /// second Quit skips it.
        /// </summary>
        public override void Quit()
        {
            BRIDATOLog.callbackLog -= ecritLog;
            base.Quit();
            if (outilMysql != null)
            {
                outilMysql.Dispose();
                outilMysql = null;
            }
        }

        /// <summary>
        /// Dispose performs exactly the same teardown as Quit.
        /// </summary>
        public override void Dispose()
        {
            Quit();
        }
    }
}

/*
 * Base for the pay business classes. It keeps the DiaClient connection and opens through it the
 * pay connection cnx for the current address. It throws when that connection is not up.
 * changeDossierPaie switches cnx to another address under the same check. getResponsablePaie finds
 * the responsible collaborator from a configured level, falling back to the PPTBord link.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier;
using BRIDATO.Log;
using BRIDATO.SQL;
using BRIDATO.Util;
using System;

namespace BRIDATO.iPaie.Metier
{
    public class BRIDATOMetierPaie : BRIDATOMetier
    {
        protected BRIDATOBddDiaClientCnx cnxDia;

        public BRIDATOMetierPaie(BRIDATOBddDiaClientCnx _cnx)
        {
            cnxDia = _cnx;
            // cnx is the inherited field that derived classes such as the variable elements class
            // use for every table call.
            cnx = cnxDia.getConnexionIPaie(cnxDia.adresseEnCours);

            if (!isPublie())
            {
                string infoDossier = cnxDia.adresseEnCours.sNom + " (" + cnxDia.adresseEnCours.sCode + ")";
                throw new BRIDATOException("Le code de paie n'est pas configuré pour le dossier " + infoDossier);
            }
        }

        public void changeDossierPaie(BRIDATOEnrAdresse adresse)
        {
            // Assumes cnx is a BRIDATOBddMySQLCnx; the old connection is closed before it is
            // replaced.
            if (((BRIDATOBddMySQLCnx)cnx).isConnecte()) ((BRIDATOBddMySQLCnx)cnx).Deconnect();
            cnx = cnxDia.getConnexionIPaie(adresse);

            if (!isPublie())
            {
                string infoDossier = cnxDia.adresseEnCours.sNom + " (" + cnxDia.adresseEnCours.sCode + ")";
                throw new Exception("Le code de paie n'est pas configuré pour le dossier " + infoDossier);
            }
        }

        public BRIDATOEnrPp_tbord RecupererLiaisonPaie()
        {
            return new BRIDATOMetierPptBord(cnxDia).RecupererLiaisoniPaie(cnxDia.adresseEnCours);
        }

        private BRIDATOEnrCollab getResponsablePaiefromPPTBord()
        {
            BRIDATOLog.Log("On récupère le collaborateur responsable depuis PPTBord");
            BRIDATOEnrPp_tbord liaisonTbord = RecupererLiaisonPaie();

            // Returns null when no PPTBord link exists for the current address.
            if (liaisonTbord != null) return liaisonTbord.oCollab;
            return null;
        }

        /// <summary>
        /// Takes the parameter NIVEAU_COLLAB_PAIE as an integer level. For example, level 2 reads
        /// rubrique COL_CODE_N2 of the current address and looks up that collaborator. A
        /// non-numeric level, a level of 0 or less, a level above the dossier's maximum, or a
        /// collaborator that is not found all fall back to PPTBord.
        /// </summary>
        public BRIDATOEnrCollab getResponsablePaie()
        {
            //on tente de récupérer le collaborateur dans la rubrique 'NIVEAU_COLLAB_PAIE'
            int iniveauCollabPaie;
            if (!int.TryParse(cnxDia.parametres.getParam("ADRESSE", "NIVEAU_COLLAB_PAIE", false), out iniveauCollabPaie)) return getResponsablePaiefromPPTBord();

            //on vérifie que le niveau donné est exact
            int iNiveauMaxDossier = new BRIDATOMetierDossier(cnxDia).RecupererNiveauCollabMax();
            if (iniveauCollabPaie > iNiveauMaxDossier || iniveauCollabPaie <= 0)
            {
                return getResponsablePaiefromPPTBord();
            }

            //on cherche le collab qui se trouve à ce code
            string sRubriqueNiveauCollab = "COL_CODE_N" + iniveauCollabPaie.ToString();
            BRIDATOEnrCollab collab = new BRIDATOTableCollab(cnxDia).getCollab(cnxDia.adresseEnCours.getRubrique(sRubriqueNiveauCollab).ToString());
            if (collab != null) return collab;

            //sinon, on tente de récupérer le collab depuis PPTBord
            return getResponsablePaiefromPPTBord();
        }

        public bool isPublie()
        {
            // Connected means published, so the constructor and changeDossierPaie reject an
            // address whose pay connection is missing or closed.
            return cnx != null && ((BRIDATOBddMySQLCnx)cnx).isConnecte();
        }

        ~BRIDATOMetierPaie()
        {
        }
    }
}

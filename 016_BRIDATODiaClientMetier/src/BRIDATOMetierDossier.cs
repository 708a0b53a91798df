using System.Collections.Generic;
using System.IO;
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Dossiers (adresses) de la base DiaClient : lecture sous la sécurité de la connexion,
    /// exercices, banques, titres, genres et logos.
    /// </summary>
    public class BRIDATOMetierDossier : BRIDATOMetierDia
    {
        public BRIDATOMetierDossier(BRIDATOBddDiaClientCnx cnx) : base(cnx) { }

        public BRIDATOEnrAdresse getDossier(long iAdrId, bool bavecSecurite = true)
        {
            return new BRIDATOTableAdresse(cnx).getDossier(iAdrId, bavecSecurite);
        }

        public BRIDATOEnrAdresse getDossier(string sCodeDossier, bool bavecSecurite = true)
        {
            return new BRIDATOTableAdresse(cnx).getDossier(sCodeDossier, bavecSecurite);
        }

        public BRIDATOEnrAdresse[] getDossiers(BRIDATODossierFiltre filtre, bool bavecSecurite = true)
        {
            return new BRIDATOTableAdresse(cnx).getDossiers(filtre, bavecSecurite);
        }

        public BRIDATOEnrAdresse sauvegardeDossier(BRIDATOEnrAdresse adresse)
        {
            return new BRIDATOTableAdresse(cnx).SauvegardeEnregistrement(adresse);
        }

        /// <summary>
        /// Dossiers répondant à tous les critères d'une liste (LISTE_CRIT) : chaque critère nomme
        /// une rubrique de l'adresse et ses valeurs admises, séparées par des points-virgules.
        /// </summary>
        public BRIDATOEnrAdresse[] RecupererDossiersDepuisListe(long idListe)
        {
            return new BRIDATOTableAdresse(cnx).getDossiersListe(new BRIDATOTableListe_crit(cnx).recupListesCrit(idListe));
        }

        /// <summary>
        /// Nombre de niveaux de collaborateurs d'un dossier (COL_CODE_N1 à COL_CODE_Nx).
        /// </summary>
        public int RecupererNiveauCollabMax()
        {
            return BRIDATOTableAdresse.inbMaxCollab;
        }

        public bool IsDossierAVAC(BRIDATOEnrAdresse adresse)
        {
            return adresse != null && adresse.iAvac != 0;
        }

        #region Exercices

        public BRIDATOEnrExercice RecupererExerciceCourant(long iAdrId)
        {
            return new BRIDATOTableExercice(cnx).getExercicecourant(iAdrId);
        }

        public BRIDATOEnrExercice[] getExercicesDossier(long iAdrId)
        {
            return new BRIDATOTableExercice(cnx).getListeExercices(iAdrId);
        }

        /// <summary>
        /// Exercice courant de chaque dossier ; un dossier sans exercice courant est absent.
        /// </summary>
        public Dictionary<long, BRIDATOEnrExercice> RecupererExercicesCourantParDossier(long[] tabAdrId)
        {
            BRIDATOTableExercice table = new BRIDATOTableExercice(cnx);
            Dictionary<long, BRIDATOEnrExercice> exercices = new Dictionary<long, BRIDATOEnrExercice>();
            foreach (long iAdrId in tabAdrId.Distinct())
            {
                BRIDATOEnrExercice exercice = table.getExercicecourant(iAdrId);
                if (exercice != null) exercices.Add(iAdrId, exercice);
            }
            return exercices;
        }

        #endregion

        #region Tables liées

        public Banque[] getBanquesClient(long iAdrId)
        {
            BRIDATOEnrAdresse adresse = getDossier(iAdrId, false);
            return adresse == null ? new Banque[0] : new BRIDATOTableBanque_clt(cnx).getBanquesClient(adresse);
        }

        public BRIDATOEnrTitre RecupererTitre(string sCode)
        {
            return new BRIDATOTableTitre(cnx).SelectUnEnregistrement(sCode);
        }

        public BRIDATOEnrGenre RecupererGenre(string sCode)
        {
            return new BRIDATOTableGenre(cnx).SelectUnEnregistrement(sCode);
        }

        #endregion

        #region Logos

        /// <summary>
        /// Écrit le logo du dossier (table LOGO, code ADRESSE, clé externe ADR_ID) dans le fichier ;
        /// faux si le dossier n'a pas de logo.
        /// </summary>
        public bool RecupererLogo(BRIDATOEnrAdresse adresse, FileInfo fichier)
        {
            return new BRIDATOTableLogo(cnx).RecupererLogo("ADRESSE", adresse.idId.ToString(), fichier);
        }

        /// <summary>
        /// Logos des dossiers déposés dans le répertoire temporaire web de la base : chemin web
        /// (Temp/base/Adr_CODE_logo.png) par identifiant de dossier, pour ceux qui en ont un.
        /// </summary>
        public Dictionary<long, string> RecupererLogos(List<BRIDATOEnrAdresse> adresses)
        {
            Dictionary<long, string> logos = new Dictionary<long, string>();
            if (adresses == null) return logos;
            string sIdentifiantBase = cnx.GenererIdentifiantBase();
            DirectoryInfo repertoire = BRIDATOFile.RecupererRepertoireTemporaire(sIdentifiantBase, string.Empty, true);
            foreach (BRIDATOEnrAdresse adresse in adresses)
            {
                string sFichier = "Adr_" + adresse.sCode + "_logo.png";
                if (RecupererLogo(adresse, new FileInfo(Path.Combine(repertoire.FullName, sFichier))))
                    logos[adresse.idId] = "Temp/" + sIdentifiantBase + "/" + sFichier;
            }
            return logos;
        }

        #endregion
    }
}

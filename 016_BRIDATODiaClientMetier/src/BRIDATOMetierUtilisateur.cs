/*
 * Exposes user operations for a business layer built on a client connection, handing each call to
 * table classes for web_user_isuite, user–address links and password history. The constructor
 * builds one web_user_isuite table on the given connection, and the lookup, save, option and
 * password methods all reuse it. The address-link and history tables are built fresh on each call.
 * Changing a password checks its strength, the user and the old password, then stores the new hash
 * on the user before writing a history entry.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.SQL;
using BRIDATO.Util;
using System.Collections.Generic;

namespace BRIDATO.DiaClient.Metier
{
    public class BRIDATOMetierUtilisateur : BRIDATOMetierDia
    {
        #region acdp
        /// <summary>
        /// Created once in the constructor and shared by every method that reads or writes
        /// web_user_isuite records.
        /// </summary>
        private BRIDATOTableWebuser_isuite tableWebuser_Isuite { get; set; }
        #endregion

        #region constructeur

        public BRIDATOMetierUtilisateur(BRIDATOBddDiaClientCnx _cnx) : base(_cnx)
        {
            tableWebuser_Isuite = new BRIDATOTableWebuser_isuite(_cnx);
        }

        #endregion

        #region Méthodes Public
        /// <summary>
        /// Permet de récupérer les informations complètes d'un utilisateur avec la table web_user_isuite
        /// </summary>
        /// <param name="code">Code de l'utilisateur que l'on souhaite récupérer via sa page de login, le champ sCode dans la bdd web_user_isuite</param>
        /// <returns>Enregistrement de la table web_user_isuite avec toutes les informations d'un utilisateur</returns>
        public BRIDATOEnrWebuser_isuite RecupererUtilisateur(string code)
        {
            return tableWebuser_Isuite.RecupererUtilisateur(code);
        }
        public BRIDATOEnrWebuser_adresse[] RecupererUtilisateurs(BRIDATOEnrAdresse adresse)
        {
            // A new link table is built on the inherited connection for each call rather than kept
            // as a field.
            return new BRIDATOTableWebuser_adresse(cnx).RecupererLiaisonsUtilisateurs(adresse);
        }

        public BRIDATOEnrWebuser_isuite SauvegarderUtilisateur(BRIDATOEnrWebuser_isuite utilisateur)
        {
            return tableWebuser_Isuite.SauvegardeEnregistrement(utilisateur);
        }

        /// <summary>
        /// When ancienPass is null or empty the current hash is not compared, so the change goes
        /// through on the new password alone.
        /// </summary>
        public void ChangerMotDePasseUtilisateur(BRIDATOEnrWebuser_isuite utilisateur, string nouveauPass, string ancienPass = null)
        {
            BRIDATOMetierGestionSecuriteMdp metierGestionSecuriteMdp = new BRIDATOMetierGestionSecuriteMdp(cnxDia);
            // The strength check runs before the null check on utilisateur, so a weak password is
            // reported even for a missing user, using the connection's last error message.
            if (!metierGestionSecuriteMdp.IsMdpSecurise(BRIDATOEnumTypeSecuriteMdp._IIXVINEX, nouveauPass, false))
            {
                throw new BRIDATOException(cnxDia.err_DernierMsgErreur);
            }

            if (utilisateur == null)
            {
                throw new BRIDATOException("Cet utilisateur n'existe pas");
            }

            if (!string.IsNullOrEmpty(ancienPass) && !BRIDATOCryptographie.ComparerHash(utilisateur.sHash, ancienPass))
            {
                throw new BRIDATOException("L'ancien mot de passe saisi ne correspond pas au mot de passe actuel");
            }

            if (string.IsNullOrEmpty(nouveauPass))
            {
                throw new BRIDATOException("Veuiller saisir un nouveau mot de passe");
            }

            // The user record is saved before the history entry, and each gets its own GenererHash
            // call.
            utilisateur.sHash = BRIDATOCryptographie.GenererHash(nouveauPass, Secu.VersionHash.V1_HMAC_SHA256);
            tableWebuser_Isuite.SauvegardeEnregistrement(utilisateur);
            BRIDATOEnrHisto_mp histo_Mp = new BRIDATOEnrHisto_mp()
            {
                idWuserId = utilisateur.idId,
                iType = (int)BRIDATOEnumTypeConnexionHistoMdp.Utilisateur,
                sHash = BRIDATOCryptographie.GenererHash(nouveauPass, Secu.VersionHash.V1_HMAC_SHA256)
            };
            new BRIDATOTableHisto_mp(cnxDia).SauvegardeEnregistrement(histo_Mp);
        }

        public HashSet<int> RecupererOptionsWebUserAdresse(BRIDATOEnrWebuser_isuite webuser, BRIDATOEnrAdresse adresse)
        {
            // The HashSet drops any duplicate option ids returned by the table.
            return new HashSet<int>(tableWebuser_Isuite.RecupererOptions(webuser, adresse));
        }
        #endregion
    }
}

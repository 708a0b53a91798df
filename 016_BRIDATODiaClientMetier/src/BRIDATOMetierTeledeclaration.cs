using BRIDATO.DiaClient.Metier.Entite;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.Util;
using Newtonsoft.Json;
using System;
using System.Linq;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Classe de gestion des informations de téléservice.
    /// </summary>
    public class BRIDATOMetierTeledeclaration : BRIDATOMetierDia
    {
        /// <summary>
        /// Constructeur de la classe BRIDATOMetierTeledeclaration.
        /// </summary>
        /// <param name="cnx">Connexion à la base.</param>
        public BRIDATOMetierTeledeclaration(BRIDATOBddDiaClientCnx cnx) : base(cnx)
        {
            return;
        }
        /// <summary>
        /// Récupérer les informations de comptes liés à une adresse, pour les télédéclarations Net-Entreprise et Je-Déclare.
        /// </summary>
        /// <param name="enr">Enregistrement dont on veut récupérée les informations (adresse ou encore société).</param>
        /// <returns>Compte récupéré.</returns>
        public BRIDATOEntiteCompteTeledeclaration RecupererCompte(object enr)
        {
            // The public overload always asks for both NetEntreprise and JeDeclare accounts in one
            // query.
            return RecupererCompte(enr, BRIDATOEnumLiaisonExtType.NetEntreprise,
                                                       BRIDATOEnumLiaisonExtType.JeDeclare);
        }
        /// <summary>
        /// Récupérer les informations des compte liés à une adresse en fonction
        /// des types de télédéclarations passés paramètre.
        /// </summary>
        /// <param name="enr">Enregistrement dont on veut récupérée les informations (adresse ou encore société).</param>
        /// <param name="typesLiaison">Liste des types de télédéclarations devant être récupéré.</param>
        /// <returns>Compte récupéré.</returns>
        private BRIDATOEntiteCompteTeledeclaration RecupererCompte(object enr, params BRIDATOEnumLiaisonExtType[] typesLiaison)
        {
            // Si aucun type n'est indiqué, on retourne un objet vide
            if (typesLiaison == null || typesLiaison.Length == 0)
            {
                // With no type requested, no query is run and an entity over an empty array is
                // returned, never null.
                return new BRIDATOEntiteCompteTeledeclaration(cnxDia, new BRIDATOEnrCompte_externe[0]);
            }

            BRIDATOTableCompte_externe tableCompte = new BRIDATOTableCompte_externe(cnx);

            BRIDATOCompteExterneFiltre filtre = new BRIDATOCompteExterneFiltre();
            // Each requested type is added to the same filter, so one query returns accounts of
            // every requested type.
            foreach (BRIDATOEnumLiaisonExtType typeCompte in typesLiaison)
            {
                filtre.AjouterTypeCompte(typeCompte);
            }

            // An address is keyed by its numeric id as text, a company by its code; both go
            // through the same filter value, so the table type added just before is what keeps the
            // two key spaces apart.
            if (enr is BRIDATOEnrAdresse adresse)
            {
                filtre.AjouterTypeTable(BRIDATOEnumLiaisonExtTable.ADRESSE);
                filtre.AjouterValeur(adresse.idId.ToString());
            }
            else if (enr is BRIDATOEnrSociete socGrh)
            {
                filtre.AjouterTypeTable(BRIDATOEnumLiaisonExtTable.SOCIETE);
                filtre.AjouterValeur(socGrh.sCode);
            }
            else
            {
                // Only addresses and companies can own an account; any other object, including
                // null, ends here.
                throw new BRIDATO.Util.BRIDATOException("Type de liaison inconnu.");
            }

            BRIDATOEnrCompte_externe[] datCompte = tableCompte.RecupererComptes(filtre);

            // A null result from the table is turned into an empty array so the returned entity
            // never wraps null.
            if (datCompte == null)
            {
                return new BRIDATOEntiteCompteTeledeclaration(cnxDia, new BRIDATOEnrCompte_externe[0]);
            }

            return new BRIDATOEntiteCompteTeledeclaration(cnxDia, datCompte);
        }
        /// <summary>
        /// Renvoie le compte à utiliser soit celui défini au niveau de l'adresse soit
        /// celui défini au niveau de la société.
        /// </summary>
        /// <param name="adresse">Adresse dont on souhaite récupérer les informations de compte.</param>
        /// <returns>Compte à utiliser pour des téléssevices.</returns>
        /// <exception cref="Exception">dans le cas ou l'opération échoue.</exception>
        public BRIDATOEntiteCompteTeledeclaration RecupererCompteAUtiliser(BRIDATOEnrAdresse adresse)
        {
            // On récupère la liaison permettant de définir ou récupérer le compte à utiliser
            BRIDATOTableLiaison_externe tableLiaison = new BRIDATOTableLiaison_externe(cnxDia);

            BRIDATOLiaisonExterneFiltre filtre = new BRIDATOLiaisonExterneFiltre()
            {
                typeTable = BRIDATOEnumLiaisonExtTable.ADRESSE,
                typeLiaison = BRIDATOEnumLiaisonExtType.JeDeclare,
                valeur = adresse.idId.ToString(),
            };

            BRIDATOEnrLiaison_externe[] datLiaisons = tableLiaison.recupLiaisons(filtre);

            // The JeDeclare liaison takes precedence; only when none exists on the address is the
            // same filter reused with NetEntreprise. The type left in the filter is the one later
            // passed to RecupererCompte, so the account read always matches the liaison that was
            // found.
            if (datLiaisons == null || datLiaisons.Length == 0)
            {
                filtre.typeLiaison = BRIDATOEnumLiaisonExtType.NetEntreprise;
                datLiaisons = tableLiaison.recupLiaisons(filtre);
            }

            // With neither liaison defined, an empty account entity is returned rather than an
            // error, so callers can tell "nothing configured" from "configuration unreadable".
            if (datLiaisons == null || datLiaisons.Length == 0)
            {
                return new BRIDATOEntiteCompteTeledeclaration(cnxDia, new BRIDATOEnrCompte_externe[0]);
            }

            int idLienRef = -1;

            // Exactly one liaison whose external value parses as an integer is required; the value
            // picks the owner: 1 means the account stored on the address itself, 2 means the
            // account stored on the address's company. Several liaisons, a non-numeric value or
            // any other number all fall through to the exception below.
            if (datLiaisons.Length == 1 && int.TryParse(datLiaisons.First().sValeurExt, out idLienRef))
            {
                if (idLienRef == 1)
                {
                    // The address itself is passed, so the lookup is keyed on the address id.
                    return RecupererCompte(adresse, filtre.typeLiaison.Value);
                }
                else if (idLienRef == 2)
                {
                    // The lookup switches to the company record, keyed on its code;
                    // adresse.oSociete must be a company for the type test in RecupererCompte to
                    // accept it.
                    return RecupererCompte(adresse.oSociete, filtre.typeLiaison.Value);
                }
            }

            // Reached when the liaison exists but cannot be interpreted, as opposed to missing
            // entirely.
            throw new Exception("Echec de récupération de la liaison JeDéclare et/ou Net-Entreprises définies sur le dossier");
        }
        /// <summary>
        /// Ajoute un compte JeDéclare sur un enregistrement.
        /// </summary>
        /// <param name="enr">Enregistrement de type adresse ou société GRH sur lequel on souhaite ajouter les informations de connexion JeDéclare.</param>
        /// <param name="cptJedeclare">Informations de connexion à JeDéclare.</param>
        /// <returns>true si l'insertion a réussi et false sinon.</returns>
        /// <exception cref="BRIDATO.Util.BRIDATOException">en cas d'erreur</exception>
        public bool AjouterCompteJeDeclare(object enr, BRIDATOEntiteCompteJeDeclare cptJedeclare)
        {
            BRIDATOTableCompte_externe tableCompte = new BRIDATOTableCompte_externe(cnx);

            BRIDATOCompteExterneFiltre filtre = new BRIDATOCompteExterneFiltre();
            filtre.AjouterTypeCompte(BRIDATOEnumLiaisonExtType.JeDeclare);

            // The password is encrypted in place on the caller's object before serialization, so
            // after this call cptJedeclare.MotDePasse holds the encrypted form; calling this
            // method twice with the same object would encrypt the already encrypted value.
            cptJedeclare.MotDePasse = BRIDATOCryptographie.BRIDATOCrypte(cptJedeclare.MotDePasse, false);
            // The whole account, including the encrypted password, is stored as a JSON string in
            // the filter parameter.
            filtre.parametre = JsonConvert.SerializeObject(cptJedeclare);

            if (enr is BRIDATOEnrAdresse adresse)
            {
                filtre.AjouterTypeTable(BRIDATOEnumLiaisonExtTable.ADRESSE);
                filtre.AjouterValeur(adresse.idId.ToString());
            }
            else if (enr is BRIDATOEnrSociete socGrh)
            {
                filtre.AjouterTypeTable(BRIDATOEnumLiaisonExtTable.SOCIETE);
                filtre.AjouterValeur(socGrh.sCode);
            }
            else
            {
                // Same accepted owner types as the lookup, so an account can only be written where
                // it can later be read back.
                throw new BRIDATO.Util.BRIDATOException("Type de liaison inconnu.");
            }

            return tableCompte.AjouterCompte(filtre);
        }
        /// <summary>
        /// Ajoute un compte NetEntreprise sur un enregistrement.
        /// </summary>
        /// <param name="enr">Enregistrement de type adresse ou société GRH sur lequel on souhaite ajouter les informations de connexion NetEntreprise.</param>
        /// <param name="cptNetEntreprise">Informations de connexion à NetEntreprise.</param>
        /// <returns>true si l'insertion a réussi et false sinon.</returns>
        /// <exception cref="BRIDATO.Util.BRIDATOException">en cas d'erreur</exception>
        public bool AjouterCompteNetEntreprise(object enr, BRIDATOEntiteCompteNetEntreprise cptNetEntreprise)
        {
            BRIDATOTableCompte_externe tableCompte = new BRIDATOTableCompte_externe(cnx);

            BRIDATOCompteExterneFiltre filtre = new BRIDATOCompteExterneFiltre();
            filtre.AjouterTypeCompte(BRIDATOEnumLiaisonExtType.NetEntreprise);

            // Same in-place encryption as for JeDeclare: the caller's cptNetEntreprise keeps the
            // encrypted password after this call.
            cptNetEntreprise.MotDePasse = BRIDATOCryptographie.BRIDATOCrypte(cptNetEntreprise.MotDePasse, false);
            filtre.parametre = JsonConvert.SerializeObject(cptNetEntreprise);

            if (enr is BRIDATOEnrAdresse adresse)
            {
                filtre.AjouterTypeTable(BRIDATOEnumLiaisonExtTable.ADRESSE);
                filtre.AjouterValeur(adresse.idId.ToString());
            }
            else if (enr is BRIDATOEnrSociete socGrh)
            {
                filtre.AjouterTypeTable(BRIDATOEnumLiaisonExtTable.SOCIETE);
                filtre.AjouterValeur(socGrh.sCode);
            }
            else
            {
                throw new BRIDATO.Util.BRIDATOException("Type de liaison inconnu.");
            }

            return tableCompte.AjouterCompte(filtre);
        }
        /// <summary>
        /// Supprimer le compte defini sur l'adresse ou la société pour la liaison JeDéclare.
        /// </summary>
        /// <param name="enr">Enregistrement de type adresse ou société pour la liaison JeDéclare.</param>
        /// <returns>true si l'opération a réussit et false sinon.</returns>
        /// <exception cref="BRIDATO.Util.BRIDATOException">en cas d'erreur</exception>
        public bool SupprimerCompteJeDeclare(object enr)
        {
            BRIDATOTableCompte_externe tableCompte = new BRIDATOTableCompte_externe(cnx);

            BRIDATOCompteExterneFiltre filtre = new BRIDATOCompteExterneFiltre();
            filtre.AjouterTypeCompte(BRIDATOEnumLiaisonExtType.JeDeclare);

            if (enr is BRIDATOEnrAdresse adresse)
            {
                filtre.AjouterTypeTable(BRIDATOEnumLiaisonExtTable.ADRESSE);
                filtre.AjouterValeur(adresse.idId.ToString());
            }
            else if (enr is BRIDATOEnrSociete socGrh)
            {
                filtre.AjouterTypeTable(BRIDATOEnumLiaisonExtTable.SOCIETE);
                filtre.AjouterValeur(socGrh.sCode);
            }
            else
            {
                throw new BRIDATO.Util.BRIDATOException("Type de liaison inconnu.");
            }

            // The accounts to delete are first read with the same filter, so only JeDeclare
            // accounts of this owner are removed; the result is passed on as is, even when empty
            // or null.
            BRIDATOEnrCompte_externe[] datCompte = tableCompte.RecupererComptes(filtre);

            return tableCompte.SupprimerCompte(datCompte);
        }
        /// <summary>
        /// Supprimer le compte defini sur l'adresse ou la société pour la liaison Net Entreprise.
        /// </summary>
        /// <param name="enr">Enregistrement de type adresse ou société pour la liaison Net Entreprise.</param>
        /// <returns>true si l'opération a réussit et false sinon.</returns>
        /// <exception cref="BRIDATO.Util.BRIDATOException">en cas d'erreur</exception>
        public bool SupprimerCompteNetEntreprise(object enr)
        {
            BRIDATOTableCompte_externe tableCompte = new BRIDATOTableCompte_externe(cnx);

            BRIDATOCompteExterneFiltre filtre = new BRIDATOCompteExterneFiltre();
            filtre.AjouterTypeCompte(BRIDATOEnumLiaisonExtType.NetEntreprise);

            if (enr is BRIDATOEnrAdresse adresse)
            {
                filtre.AjouterTypeTable(BRIDATOEnumLiaisonExtTable.ADRESSE);
                filtre.AjouterValeur(adresse.idId.ToString());
            }
            else if (enr is BRIDATOEnrSociete socGrh)
            {
                filtre.AjouterTypeTable(BRIDATOEnumLiaisonExtTable.SOCIETE);
                filtre.AjouterValeur(socGrh.sCode);
            }
            else
            {
                throw new BRIDATO.Util.BRIDATOException("Type de liaison inconnu.");
            }

            // Only NetEntreprise accounts of this owner are read and then deleted; accounts of the
            // other type on the same owner are kept.
            BRIDATOEnrCompte_externe[] datCompte = tableCompte.RecupererComptes(filtre);

            return tableCompte.SupprimerCompte(datCompte);
        }
    }
}

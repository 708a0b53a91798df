using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.PA;
using BRIDATO.DiaClient.Gestion.PA.Enum;
using BRIDATO.DiaClient.Metier.DiaClient.Modeles.Email;
using BRIDATO.DiaClient.Metier.GestionAcces;
using BRIDATO.DiaClient.Metier.PlateformeAgreee.Enums;
using BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles;
using BRIDATO.Log;
using BRIDATO.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee
{
    public class BRIDATOMetierPlateformeAgreee : BRIDATOMetierDia
    {
        /// <summary>
        /// Registration number of the approved platform, kept as a string so the leading zeros are
        /// preserved.
        /// </summary>
        protected const string ImmatriculationPlateforme = "0057";

        private BRIDATOMetierPIC _metierPIC;
        private BRIDATOTableAdresse_pdp _tableAdressePDP;
        private BRIDATOTablePaniere_pdp _tableDocPanierePDP;
        private BRIDATOMetierDossier _metierDossier;

        /// <summary>
        /// Created on first use and reused for the lifetime of this instance, on the same
        /// connection.
        /// </summary>
        protected BRIDATOMetierPIC MetierPIC => _metierPIC ?? (_metierPIC = new BRIDATOMetierPIC(cnxDia));

        internal BRIDATOTableAdresse_pdp TableAdressePDP => _tableAdressePDP ?? (_tableAdressePDP = new BRIDATOTableAdresse_pdp(cnxDia));

        internal BRIDATOTablePaniere_pdp TableDocPanierePDP => _tableDocPanierePDP ?? (_tableDocPanierePDP = new BRIDATOTablePaniere_pdp(cnxDia));

        protected BRIDATOMetierDossier MetierDossier => _metierDossier ?? (_metierDossier = new BRIDATOMetierDossier(cnxDia));

        public static int[] StatutsAdhesionActive => BRIDATOTableAdresse_pdp.StatutsAdhesionActive;

        public BRIDATOMetierPlateformeAgreee(BRIDATOBddDiaClientCnx cnx) : base(cnx)
        {

        }

        public BRIDATOEnrAdresse_pdp RecupererAdressePdp(long adrPdpId)
        {
            return TableAdressePDP.RecupererAdressePdp(adrPdpId);
        }

        public BRIDATOEnrAdresse_pdp RecupererAdressePdp(Guid uuidClient)
        {
            return TableAdressePDP.RecupererAdressePdp(uuidClient);
        }

        public bool EstInscriptionCloturee(BRIDATOEnrAdresse_pdp enrAdressePdp)
        {
            // The registration counts as closed only when an end date is set and is now or in the
            // past. An end date in the future leaves it open.
            return !string.IsNullOrEmpty(enrAdressePdp.dDateFin) && BRIDATODate.DateChaineVersDateTime(enrAdressePdp.dDateFin, BRIDATODate.Format.Rapide) <= DateTime.Now;
        }

        public void ValiderAdhesion(BRIDATOEnrAdresse_pdp enrAdressePdp)
        {
            // Accepting the membership also clears any earlier error code and error origin.
            enrAdressePdp.iStatut = (int)BRIDATOEnumStatutAdhesion.SOUSCRIPTION_A_LA_PA;
            enrAdressePdp.sCodeErrStatut = null;
            enrAdressePdp.iOrigineErreur = (int)PaStatutOrigine.Aucune;
        }

        public BRIDATOEnrAdresse_pdp[] RecupererAdressesPdpParDossier(long adrId)
        {
            return TableAdressePDP.RecupererAdressesPdpParDossier(adrId);
        }

        public BRIDATOEnrAdresse_pdp[] RecupererAdressePdpParDossier(IEnumerable<long> idsAdresse)
        {
            return TableAdressePDP.RecupererAdressePdpParDossier(idsAdresse);
        }

        public BRIDATOEnrAdresse_pdp[] RecupererAdressesPdpActivesParDossier(IEnumerable<long> idsAdresse)
        {
            return TableAdressePDP.RecupererAdressesPdpActivesParDossier(idsAdresse);
        }

        public BRIDATOEnrAdresse_pdp[] RecupererAdressesPdpParSiren(string siren)
        {
            return TableAdressePDP.RecupererAdressesPdpParSiren(siren);
        }

        /// <summary>
        /// Recherche l'adresse PDP deja enregistree pour une maille donnee, quel que soit le dossier d'ADR_ID.
        /// Utilise au controle d'unicite de l'adresse de facturation electronique.
        /// </summary>
        public BRIDATOEnrAdresse_pdp RecupererAdressePdpParMaille(string maille)
        {
            // The maille should belong to at most one file. Only the first match is returned, or
            // null if there is none.
            return TableAdressePDP.RecupererAdressesPdpParMailleAdressage(new List<string> { maille }).FirstOrDefault();
        }

        public bool SupprimerAdressePA(BRIDATOEnrAdresse_pdp enrsAdressesPdp)
        {
            return TableAdressePDP.DeleteEnregistrement(enrsAdressesPdp);
        }

        public bool SupprimerAdressesPA(BRIDATOEnrAdresse_pdp[] enrsAdressesPdp)
        {
            return TableAdressePDP.DeleteEnregistrements(enrsAdressesPdp);
        }

        public bool SupprimerDetailsAdhesion(Guid uuidClient)
        {
            return TableAdressePDP.SupprimerDetailsAdhesion(uuidClient);
        }

        public void Sauvegarder(BRIDATOEnrAdresse_pdp enrAdressePdp)
        {
            TableAdressePDP.SauvegardeEnregistrement(enrAdressePdp);
        }

        /// <summary>
        /// Envoie un mail en lot à tous les dirigeants (de tous les dossiers fournis) via le processus de mail en lot,
        /// pour ne pas surcharger le trafic réseau.
        /// Le digital envoi un maximum de 100 mails par 15 minutes.
        /// Par défaut, on envoit 5 mails par CSV toutes les 3 minutes soit 5/3 et 500/15 soit 33.333 mails envoyés.
        /// </summary>
        /// <param name="idsAdresses">La liste des ADR_ID des dossiers concernés</param>
        /// <param name="modeleEmail">Le modèle d'e-mail à utiliser</param>
        /// <param name="nombreMailsParEnvoi">Le nombre de mails par CSV (watcher)</param>
        /// <param name="instancierWatcher">La création du watcher.</param>
        public void EnvoyerEmailDirigeantEnLot(long[] idsAdresses, BRIDATOEnumModeleEmail modeleEmail, int nombreMailsParEnvoi = 5, bool instancierWatcher = true)
        {
            var repertoireTemporaire = BRIDATOFile.RecupererRepertoireTemporaire(null, false).FullName;
            var metierEmail = new BRIDATOMetierEmail(cnxDia);
            BRIDATOEnvoiEmailEnLot bridatoEnvoiEmailEnLot = null;

            // Mise en place du staging d'envoi
            if (instancierWatcher)
            {
                bridatoEnvoiEmailEnLot = new BRIDATOEnvoiEmailEnLot(metierEmail.RecupererConfigurationSMTP());
                // Fails fast before any mail is prepared, so nothing piles up in the folder
                // without a consumer.
                if (!bridatoEnvoiEmailEnLot.DemarrerEnvoiEnLot(repertoireTemporaire, nombreMailsParEnvoi))
                {
                    throw new BRIDATOException("Le démarrage du watcher pour l'envoi de mail en lot a échoué");
                }
            }

            metierEmail.ConfigurerModeleEmail(modeleEmail);

            // Récupérer les DIRIG de chaque client
            var adrCor = new BRIDATOMetierCorresp(cnxDia).RecupererLiaisonsCorrespondantsDirigeants(idsAdresses);

            // Links without a file are dropped, and only the first director link of each file is
            // kept.
            var dirigeantsParAdrId = adrCor.Where(s => s.oAdresse != null).GroupBy(s => s.oAdresse?.idId).ToDictionary(
                g => g.Key,
                g => new { Adresse = g.First().oAdresse, Corresp = g.First().oCorresp, Liaison = g.First() }
            );

            // Rebuilds adr_corresp so that it holds only this director link. The merge step then
            // sees this single correspondent.
            foreach (var nextAdrCor in dirigeantsParAdrId.Values)
            {
                nextAdrCor.Adresse.adr_corresp = new BRIDATOEnrAdr_cor[] { nextAdrCor.Liaison };
            }

            foreach (var nextAdrId in idsAdresses)
            {
                // Files that came back with no director link are skipped without any log entry.
                if (dirigeantsParAdrId.TryGetValue(nextAdrId, out var nextDirigeant))
                {
                    if (nextDirigeant.Adresse == null || nextDirigeant.Corresp == null)
                    {
                        BRIDATOLog.Log($"Erreur d'envoi de mail en lot (Modele : {modeleEmail}) sur l'ADR_ID {nextAdrId}, le dossier ou " +
                            $"le correspondant dirigeant était null : ({nextDirigeant.Adresse == null}, {nextDirigeant.Corresp == null})");
                        continue;
                    }

                    // The file suffix combines ADR_ID and correspondent id, so each director gets
                    // a separate file in the shared temporary folder.
                    string suffixeFichier = $"{nextDirigeant.Adresse.idId}_{nextDirigeant.Corresp.idId}";

                    BRIDATOLog.Log($"Sauvegarde du mail au dirigeant {nextDirigeant.Corresp.idId} pour le dossier {nextDirigeant.Adresse.sActCode}");
                    metierEmail.FusionnerEmail(nextDirigeant.Corresp, nextDirigeant.Adresse);
                    // The email is only written to the temporary folder here. Sending is done by
                    // the watcher, which picks up files in batches of nombreMailsParEnvoi.
                    metierEmail.PreparerEtSauvegarderEmail(new[] { nextDirigeant.Corresp.sEmail }, repertoireTemporaire, suffixeFichier);
                }
            }

            // Arrêt du watcher
            if (instancierWatcher)
            {
                bridatoEnvoiEmailEnLot.ArreterEnvoiEnLot();
            }
        }

        public static string RecupererLibelleStatut(string code)
        {
            // Null or empty code gives no label.
            if (string.IsNullOrEmpty(code))
            {
                return null;
            }

            // The code must parse, ignoring case, and be a defined member. A numeric string such
            // as "99" parses but is not defined, so it gets the generic error label.
            if (!Enum.TryParse(code, true, out BRIDATOEnumPicStatutCode statutCode) ||
                !Enum.IsDefined(typeof(BRIDATOEnumPicStatutCode), statutCode))
            {
                return "Code d'erreur: " + code.ToUpper();
            }

            return BRIDATOChaine.getEnumDescription(statutCode) + " (" + code.ToUpper() + ")";
        }


        private static readonly System.Text.RegularExpressions.Regex RegexSiren = new System.Text.RegularExpressions.Regex(@"^[0-9]{9}$", System.Text.RegularExpressions.RegexOptions.Compiled);
        private static readonly System.Text.RegularExpressions.Regex RegexSiret = new System.Text.RegularExpressions.Regex(@"^[0-9]{14}$", System.Text.RegularExpressions.RegexOptions.Compiled);
        private static readonly System.Text.RegularExpressions.Regex RegexSuffixe = new System.Text.RegularExpressions.Regex(@"^[A-Za-z0-9._@-]+$", System.Text.RegularExpressions.RegexOptions.Compiled);
        private const int LongueurMaxSuffixe = 100;

        /// <summary>
        /// Active l'accès distant (extranet) pour les groupes/cabinets en attente de la plateforme agréée :
        /// tous les dossiers fournis reçoivent les droits Web COMPTA + COMPTA-CLIENT + COMPTA-INTERVENANT,
        /// et chaque Dirigeant est ajouté comme utilisateur Web avec le rôle Guest (création du compte Microsoft + envoi du mail d'invitation) ;
        /// s'il existe déjà un compte avec le même email, le rôle Guest lui est ajouté sans envoyer de mail.
        /// Les administrateurs existants du dossier ne sont pas modifiés.
        /// </summary>
        public void ActiverAccesDistant(BRIDATOEnrAdresse[] enrAdresses)
        {
            // Files that already have remote access are excluded. A second call with the same
            // files does nothing once they have been marked.
            var adresses = enrAdresses.Where(e => !e.bAccdistant).ToArray();
            if (!adresses.Any())
            {
                return;
            }

            var idsAdresse = adresses.Select(s => s.idId).ToArray();
            var metierCorresp = new BRIDATOMetierCorresp(cnxDia);
            // Files with a null oAdresse are dropped before keying. Only the first director link
            // of each file is kept.
            var infosDirigeants = metierCorresp.RecupererLiaisonsCorrespondantsDirigeants(idsAdresse)
                .Where(s => s.oAdresse != null)
                .GroupBy(s => s.oAdresse.idId)
                .ToDictionary(g => g.Key, g => (g.First().oAdresse, g.First().oCorresp));

            var repertoireTemporaire = BRIDATOFile.RecupererRepertoireTemporaire(null, false).FullName;
            var metierIAdmin = new BRIDATOMetierIAdmin(cnxDia);

            // Étape 1 : ajout du Rôle Guest à chaque Dirigeant + envoi de l'invitation Externe M365
            foreach (var nextAdresse in adresses)
            {
                // The flag is set before the director is handled and saved once the web rights are
                // granted. A file with no director still gets remote access and web rights.
                nextAdresse.bAccdistant = true;

                if (!infosDirigeants.TryGetValue(nextAdresse.idId, out var nextInfosDirigeant) || nextInfosDirigeant.oCorresp == null)
                {
                    continue;
                }

                var tableWuserAdresse = new BRIDATOTableWebuser_adresse(cnxDia);
                // Looks for an existing link between this file and the director's email. A new
                // Microsoft account and an invitation are created only when there is no link.
                var enrWuserAdresse = tableWuserAdresse.RecupererLiaisonUtilisateur(nextAdresse.idId, nextInfosDirigeant.oCorresp.sEmail);
                if (enrWuserAdresse == null)
                {
                    var enrWuserIsuite = new BRIDATOEnrWebuser_isuite
                    {
                        sNom = nextInfosDirigeant.oCorresp.sNom,
                        sPrenom = nextInfosDirigeant.oCorresp.sPrenom,
                        sEmail = nextInfosDirigeant.oCorresp.sEmail
                    };
                    enrWuserIsuite.AddRole(BRIDATOEnrWebuser_adresse.EnumWuserType.Guest);

                    var suffixeFichier = $"{nextInfosDirigeant.oAdresse.idId}_{nextInfosDirigeant.oCorresp.idId}_ActivationAcces";
                    var contexteMail = new ContexteEmailEnLot
                    {
                        RepertoireTemporaire = repertoireTemporaire,
                        NomFichier = suffixeFichier
                    };

                    // The invitation mail goes through the batch folder via contexteMail rather
                    // than being sent directly.
                    metierIAdmin.AjouterUtilisateur(enrWuserIsuite, nextAdresse, null, true, contexteMail);
                }
                else if (!enrWuserAdresse.isOptionWuserType(BRIDATOEnrWebuser_adresse.EnumWuserType.Guest))
                {
                    enrWuserAdresse.addOptionWuserType(BRIDATOEnrWebuser_adresse.EnumWuserType.Guest);
                    tableWuserAdresse.SauvegardeEnregistrement(enrWuserAdresse);

                    // Suppression des affectations afin de resynchroniser sur iSuite après la mise à jour du profil
                    var tableWuserAffectation = new BRIDATOTableWebuser_affectation(cnxDia);
                    // Deleting the assignments after saving the role forces iSuite to
                    // resynchronise them with the new profile.
                    tableWuserAffectation.SupprimerAffectations(enrWuserAdresse);
                }
            }

            // Étape 2 : activation des droits Web sur tous les dossiers
            var listOptions = new[] { BRIDATOEnumOptionWeb.IDC_Compta_Salaires, BRIDATOEnumOptionWeb.CPTA, BRIDATOEnumOptionWeb.CPTA_CLIENT };
            var metierAccesDossier = new BRIDATOMetierGestionAcces(cnxDia);
            // Runs after the per-director loop, over the same filtered files.
            metierAccesDossier.AjouterAccesSansSecurite(adresses, listOptions);

            foreach (var nextAdresse in adresses)
            {
                MetierDossier.sauvegardeDossier(nextAdresse);
            }
        }

        /// <summary>
        /// Construit la maille d'adressage à partir des identifiants fournis :
        /// - sans SIREN : maille vide ;
        /// - SIREN seul : maille = siren ; SIRET : siren_siret ;
        /// - siren_siret + siren_codeRoutage ; ou siren + suffixe libre (siren_suffixe).
        /// </summary>
        public BRIDATOEnumTypeMailleAdressage ConstruireMailleAdressage(IdentifiantsAdressage identifiantsAdressage)
        {
            // Without a SIREN there is no maille. The SIRET, routing code and suffix are then
            // ignored.
            if (string.IsNullOrEmpty(identifiantsAdressage.Siren))
            {
                return BRIDATOEnumTypeMailleAdressage.Aucune;
            }

            // When a SIRET is present, any suffix is ignored. Only the routing code decides
            // between the two SIRET types.
            if (!string.IsNullOrEmpty(identifiantsAdressage.Siret))
            {
                return string.IsNullOrEmpty(identifiantsAdressage.CodeRoutage) ? BRIDATOEnumTypeMailleAdressage.SirenSiret : BRIDATOEnumTypeMailleAdressage.SirenSiretCodeRoutage;
            }

            return string.IsNullOrEmpty(identifiantsAdressage.Suffixe) ? BRIDATOEnumTypeMailleAdressage.Siren : BRIDATOEnumTypeMailleAdressage.SirenSuffixe;
        }

        /// <summary>
        /// Vérifie la cohérence d'une maille saisie manuellement (ex: "123456789", "123456789_12345678901234", "123456789_12345678901234_ROUTAGE", "123456789_SUFFIXE") :
        /// le SIREN doit commencer par les 9 premiers chiffres du SIRET saisi dans l'onglet Informations du dossier;
        /// et les valeurs valident les regex associées à leur type de maille.
        /// Retourne le type de maille d'adressage déduit et lève une exception s'il y a des erreurs.
        /// </summary>
        public BRIDATOEnumTypeMailleAdressage VerifierMailleAdressageSaisie(string maille, string siretDossier)
        {
            // Null becomes empty and surrounding spaces are removed. Spaces inside the value are
            // left and will fail the regexes.
            maille = (maille ?? string.Empty).Trim();
            siretDossier = (siretDossier ?? string.Empty).Trim();

            // The file's own SIRET is needed first because it supplies the SIREN the maille must
            // start with.
            if (siretDossier.Length < 9)
            {
                throw new BRIDATOException("Le SIRET du dossier est absent ou incomplet, impossible de contrôler l'adresse.");
            }

            // Splits on the first '_' only, so "123456789_A_B" gives the segments "123456789" and
            // "A_B". The regex checks below then see the whole remainder, and a suffix may itself
            // contain '_'.
            var segments = maille.Split(new[] { '_' }, 2);
            var siren = segments[0];
            if (!RegexSiren.IsMatch(siren))
            {
                throw new BRIDATOException("L'adresse doit commencer par un SIREN de 9 chiffres.");
            }

            // Only the first 9 characters of the file's SIRET are compared, and they are not
            // checked to be digits. A SIRET shorter than 9 characters was already rejected above.
            var sirenDuDossier = siretDossier.Substring(0, 9);
            if (siren != sirenDuDossier)
            {
                throw new BRIDATOException("L'adresse doit commencer par le SIREN du dossier (" + sirenDuDossier + "), et non par " + siren + ".");
            }

            // Maille SIREN seul
            if (segments.Length == 1)
            {
                return BRIDATOEnumTypeMailleAdressage.Siren;
            }

            var reste = segments[1];
            var sousSegments = reste.Split(new[] { '_' }, 2);
            var sousValeur = sousSegments[0];

            // Une valeur SIRET à la place du suffixe
            if (RegexSiret.IsMatch(sousValeur))
            {
                // A SIRET belongs to the SIREN when its first 9 digits are the SIREN. For example
                // "123456789" owns "12345678901234".
                if (!sousValeur.StartsWith(siren, StringComparison.Ordinal))
                {
                    throw new BRIDATOException("Le SIRET " + sousValeur + " n'appartient pas au SIREN " + siren + ".");
                }

                if (sousSegments.Length == 1)
                {
                    return BRIDATOEnumTypeMailleAdressage.SirenSiret;
                }

                VerifierSuffixeMaille(sousSegments[1], "code de routage");
                return BRIDATOEnumTypeMailleAdressage.SirenSiretCodeRoutage;
            }

            // Sinon, un suffixe libre et unique
            VerifierSuffixeMaille(reste, "suffixe");
            return BRIDATOEnumTypeMailleAdressage.SirenSuffixe;
        }

        /// <summary>
        /// Throws on the first rule broken: empty, then longer than LongueurMaxSuffixe (100), then
        /// any character outside letters, digits and . _ @ -. The label only changes the wording of
        /// the message.
        /// </summary>
        private static void VerifierSuffixeMaille(string valeur, string libelle)
        {
            // Catches inputs such as "123456789_" or "123456789_12345678901234_", where the split
            // leaves an empty trailing segment.
            if (valeur.Length == 0)
            {
                throw new BRIDATOException("Le " + libelle + " de l'adresse est vide.");
            }

            if (valeur.Length > LongueurMaxSuffixe)
            {
                throw new BRIDATOException(string.Format("Le {0} de l'adresse dépasse {1} caractères ({2}).", libelle, LongueurMaxSuffixe, valeur.Length));
            }

            if (!RegexSuffixe.IsMatch(valeur))
            {
                throw new BRIDATOException("Le " + libelle + " de l'adresse contient un caractère interdit. Seuls sont autorisés les chiffres, les lettres non accentuées et les caractères - _ . @");
            }
        }
    }
}

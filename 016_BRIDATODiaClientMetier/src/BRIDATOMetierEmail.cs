using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Serveur SMTP des envois d'e-mails (paramètres de la section SMTP).
    /// </summary>
    public class BRIDATOConfigurationSMTP
    {
        public string Serveur;
        /// <summary>
        /// Port stays 25 when the PORT parameter is missing or is not an integer.
        /// </summary>
        public int Port = 25;
        public bool SSL;
        public string Utilisateur = "";
        public string MotDePasse = "";
        public string Expediteur;
    }

    /// <summary>
    /// E-mails construits sur les modèles d'e-mails (MODELE_EMAIL_MEM) : le modèle d'un type est
    /// celui du cabinet (MEM_CODE vide) ou à défaut le modèle prédéfini (MEM_CODE DEFAUT) ; ses
    /// tags sont fusionnés (BRIDATOMetierFusion) avec l'expéditeur et le destinataire, puis
    /// l'e-mail est envoyé par le serveur SMTP des paramètres ou enregistré (.eml) pour un envoi
    /// en lot.
    /// </summary>
    public class BRIDATOMetierEmail : BRIDATOMetierDia
    {
        private const string SECTION_SMTP = "SMTP";

        /// <summary>MEM_CODE des modèles prédéfinis, que ReinitialiserModeleEmail rétablit.</summary>
        public const string CODE_MODELE_DEFAUT = "DEFAUT";

        /// <summary>
        /// This is set by RecupererModeleEmail, even to null. Fusionner throws while it is null.
        /// </summary>
        private BRIDATOModeleEmailModele modele;
        /// <summary>
        /// The merged subject and body are kept until the next fusion, so several PreparerEmail
        /// calls reuse the same text.
        /// </summary>
        private string sujetFusionne;
        private string corpsFusionne;
        /// <summary>
        /// This is the queue of e-mails waiting to be sent. EnvoyerEmail removes each one only
        /// after it is sent.
        /// </summary>
        private readonly List<BRIDATOEnvoiEmail.BRIDATOParamEmail> emailsPrepares = new List<BRIDATOEnvoiEmail.BRIDATOParamEmail>();

        public BRIDATOMetierEmail(BRIDATOBddDiaClientCnx cnx) : base(cnx) { }

        /// <summary>
        /// If the type has no model, construction does not fail. The error comes later, from
        /// Fusionner.
        /// </summary>
        public BRIDATOMetierEmail(BRIDATOBddDiaClientCnx cnx, BRIDATOEnumModeleEmail type) : this(cnx)
        {
            RecupererModeleEmail(type);
        }

        #region Modèles

        /// <summary>Modèles des e-mails de l'iSuite (toutes les familles sauf DiaClient), un par type.</summary>
        public List<BRIDATOModeleEmailModele> RecupererModelesEmailsWeb()
        {
            List<BRIDATOModeleEmailModele> modeles = new List<BRIDATOModeleEmailModele>();
            foreach (BRIDATOEnumModeleEmail type in Enum.GetValues(typeof(BRIDATOEnumModeleEmail)))
            {
                // Models of the DiaClient family (_SEND_MAIL_ names) are not part of the web list.
                if (Famille(type) == BRIDATOEnumModeleEmailFamille._DIACLIENT) continue;
                // With no code, the cabinet model comes first and the predefined one second. Types
                // with neither are left out.
                BRIDATOModeleEmailModele modeleType = ChargerModele(type, null);
                if (modeleType != null) modeles.Add(modeleType);
            }
            return modeles;
        }

        /// <summary>
        /// Modèle du type (celui du code donné, sinon celui du cabinet ou le prédéfini), gardé pour
        /// la fusion et l'envoi ; null s'il n'y en a pas.
        /// </summary>
        public BRIDATOModeleEmailModele RecupererModeleEmail(BRIDATOEnumModeleEmail type, string code = null)
        {
            // This replaces the kept model even when the lookup finds nothing, so a failed lookup
            // clears the previous model.
            modele = ChargerModele(type, code);
            return modele;
        }

        /// <summary>Prend le modèle du type pour les e-mails suivants ; erreur s'il n'y en a pas.</summary>
        public void ConfigurerModeleEmail(BRIDATOEnumModeleEmail type)
        {
            if (RecupererModeleEmail(type) == null)
                throw new BRIDATOException("Aucun modèle d'e-mail n'est défini pour le type " + type.ToString());
        }

        public BRIDATOModeleEmailModele RecupererModeleEmailDefaut(BRIDATOEnumModeleEmail type)
        {
            // This is null when the type has no predefined model.
            return VersModele(new BRIDATOTableModele_email_mem(cnxDia).RecupererModeleEmail(type, CODE_MODELE_DEFAUT));
        }

        /// <summary>Enregistre le modèle du cabinet pour son type (un modèle prédéfini est enregistré en copie).</summary>
        public BRIDATOModeleEmailModele SauvegarderModeleEmail(BRIDATOModeleEmailModele modeleEmail)
        {
            BRIDATOTableModele_email_mem table = new BRIDATOTableModele_email_mem(cnxDia);
            BRIDATOEnrModele_email_mem enr = null;
            // An existing row is reused only when it is not the predefined model, so DEFAUT is
            // never overwritten and gets copied instead.
            if (modeleEmail.idId > 0 && modeleEmail.sCode != CODE_MODELE_DEFAUT)
                enr = table.SelectUnEnregistrement(modeleEmail.idId);
            // The fallback updates the type's first cabinet model, or else creates one with an
            // empty code, so saving again does not add duplicates.
            if (enr == null)
                enr = table.RecupererModelesEmails(new[] { (BRIDATOEnumModeleEmail)modeleEmail.iType }).FirstOrDefault(T => T.sCode != CODE_MODELE_DEFAUT)
                    ?? new BRIDATOEnrModele_email_mem { iType = modeleEmail.iType, sCode = "" };
            // Only description, subject and body come from the caller. Type and code stay as they
            // are on the row.
            enr.sDescription = modeleEmail.sDescription;
            enr.sObjet = modeleEmail.sObjet;
            enr.sCorps = modeleEmail.sCorps;
            return VersModele(table.SauvegardeEnregistrement(enr));
        }

        /// <summary>Supprime le modèle du cabinet du type ; rend le modèle prédéfini.</summary>
        public BRIDATOModeleEmailModele ReinitialiserModeleEmail(BRIDATOEnumModeleEmail type)
        {
            // Every non-DEFAUT row of the type is deleted, so several cabinet models of one type
            // all go. Predefined rows are kept.
            new BRIDATOTableModele_email_mem(cnxDia).DeleteEnregistrements("MEM_I_TYPE=" + ((int)type).ToString() + " AND MEM_CODE<>" + new BRIDATOChaineSQL(cnxDia).Quote(CODE_MODELE_DEFAUT));
            return RecupererModeleEmailDefaut(type);
        }

        private BRIDATOModeleEmailModele ChargerModele(BRIDATOEnumModeleEmail type, string code)
        {
            BRIDATOEnrModele_email_mem[] modeles = new BRIDATOTableModele_email_mem(cnxDia).RecupererModelesEmails(new[] { type });
            // With a code there is no fallback, and a missing code gives null. Without a code, the
            // first non-DEFAUT model wins, then DEFAUT.
            BRIDATOEnrModele_email_mem enr = !string.IsNullOrEmpty(code) ? modeles.FirstOrDefault(T => T.sCode == code)
                : modeles.FirstOrDefault(T => T.sCode != CODE_MODELE_DEFAUT) ?? modeles.FirstOrDefault(T => T.sCode == CODE_MODELE_DEFAUT);
            return VersModele(enr);
        }

        private static BRIDATOModeleEmailModele VersModele(BRIDATOEnrModele_email_mem enr)
        {
            if (enr == null) return null;
            BRIDATOEnumModeleEmail type = (BRIDATOEnumModeleEmail)enr.iType;
            // ordre is the position in Enum.GetValues, which sorts by underlying value rather than
            // by declaration order.
            return new BRIDATOModeleEmailModele
            {
                idId = enr.idId,
                iType = enr.iType,
                sCode = enr.sCode,
                sDescription = enr.sDescription,
                sObjet = enr.sObjet,
                sCorps = enr.sCorps,
                famille = Famille(type),
                ordre = Array.IndexOf(Enum.GetValues(typeof(BRIDATOEnumModeleEmail)), type)
            };
        }

        /// <summary>Famille d'un type de modèle, selon le destinataire de l'e-mail.</summary>
        private static BRIDATOEnumModeleEmailFamille Famille(BRIDATOEnumModeleEmail type)
        {
            // The tests run in order and the first match wins. For example, a name starting with
            // "_SEND_MAIL_" and containing "CLIENT" is DiaClient, and one containing both CLIENT
            // and COLLABORATEUR is Dossier.
            string nom = type.ToString();
            if (nom.StartsWith("_SEND_MAIL_")) return BRIDATOEnumModeleEmailFamille._DIACLIENT;
            if (nom.StartsWith("_IPAIE_")) return BRIDATOEnumModeleEmailFamille._IPAIE;
            if (nom.StartsWith("_SALARIE_")) return BRIDATOEnumModeleEmailFamille._ISALARIE;
            if (nom.StartsWith("_DOSSIER_") || nom.Contains("CLIENT")) return BRIDATOEnumModeleEmailFamille._DOSSIER;
            if (nom.StartsWith("_COLLAB_") || nom.Contains("COLLABORATEUR")) return BRIDATOEnumModeleEmailFamille._COLLABORATEUR;
            return BRIDATOEnumModeleEmailFamille._UTILISATEUR;
        }

        #endregion

        #region Fusion

        public void FusionnerEmail(BRIDATOEnrWebuser_isuite destinataire)
        {
            Fusionner(null, destinataire, null);
        }

        public void FusionnerEmail(BRIDATOEnrAdresse destinataire)
        {
            Fusionner(null, destinataire, null);
        }

        public void FusionnerEmail(BRIDATOEnrCollab destinataire)
        {
            Fusionner(null, destinataire, null);
        }

        /// <summary>
        /// Utilisateur web sur un dossier ; le contexte (collaborateur, correspondant, exercice,
        /// événement de paie) complète les tags quand il est donné.
        /// </summary>
        public void FusionnerEmail(BRIDATOEnrWebuser_isuite destinataire, BRIDATOEnrAdresse dossier, params object[] contexte)
        {
            Fusionner(null, destinataire, dossier, contexte);
        }

        /// <summary>Correspondant d'un dossier.</summary>
        public void FusionnerEmail(BRIDATOEnrCorresp destinataire, BRIDATOEnrAdresse dossier)
        {
            Fusionner(null, destinataire, dossier);
        }

        /// <summary>Expéditeur (société, dossier ou collaborateur) et destinataire.</summary>
        public void FusionnerEmail(object expediteur, object destinataire)
        {
            Fusionner(expediteur, destinataire, null);
        }

        private void Fusionner(object expediteur, object destinataire, BRIDATOEnrAdresse dossier, params object[] contexte)
        {
            // RecupererModeleEmail, ConfigurerModeleEmail or the typed constructor must run before
            // any fusion.
            if (modele == null)
                throw new BRIDATOException("Aucun modèle d'e-mail n'est chargé");

            BRIDATOMetierFusion fusion = new BRIDATOMetierFusion(cnxDia);
            // Null parts are skipped, so their tags are merged with nothing set for them.
            if (expediteur != null) fusion.setExpediteur(expediteur);
            if (destinataire != null) fusion.setDestinataire(destinataire);
            if (dossier != null) fusion.setAdresse(dossier);
            // A null context array is accepted. Null elements and types not listed are ignored,
            // and a later element of the same type calls its setter again.
            foreach (object element in (contexte ?? new object[0]).Where(T => T != null))
            {
                // There are two BRIDATOEnrEvenements types, one per payroll namespace, and each is
                // matched on its own.
                if (element is BRIDATOEnrCollab collab) fusion.setCollaborateur(collab);
                else if (element is BRIDATOEnrCorresp corresp) fusion.setCorrespondant(corresp);
                else if (element is BRIDATOEnrExercice exercice) fusion.setExercice(exercice);
                else if (element is BRIDATO.iPaie.Gestion.BRIDATOEnrEvenements evenementIPaie) fusion.setEvenement(evenementIPaie);
                else if (element is BRIDATO.PaieExpert.Gestion.Dossier.BRIDATOEnrEvenements evenementPaie) fusion.setEvenement(evenementPaie);
            }
            // Subject and body are merged by the same fusion object, so they share one set of
            // tags.
            sujetFusionne = fusion.fusionne(modele.sObjet);
            corpsFusionne = fusion.fusionne(modele.sCorps);
        }

        #endregion

        #region Envoi

        /// <summary>Serveur SMTP des paramètres (section SMTP) ; erreur s'il n'est pas renseigné.</summary>
        public BRIDATOConfigurationSMTP RecupererConfigurationSMTP()
        {
            BRIDATOConfigurationSMTP configuration = new BRIDATOConfigurationSMTP
            {
                Serveur = cnxDia.parametres.getParam(SECTION_SMTP, "SERVEUR"),
                SSL = cnxDia.parametres.getParamBool(SECTION_SMTP, "SSL"),
                Utilisateur = cnxDia.parametres.getParam(SECTION_SMTP, "UTILISATEUR"),
                MotDePasse = cnxDia.parametres.getParam(SECTION_SMTP, "MOTDEPASSE"),
                Expediteur = cnxDia.parametres.getParam(SECTION_SMTP, "EXPEDITEUR")
            };
            int port;
            // A missing or non-numeric PORT keeps the default of 25.
            if (int.TryParse(cnxDia.parametres.getParam(SECTION_SMTP, "PORT"), out port))
                configuration.Port = port;
            // Only server and sender are required. User and password may stay empty.
            if (string.IsNullOrEmpty(configuration.Serveur) || string.IsNullOrEmpty(configuration.Expediteur))
                throw new BRIDATOException("Le serveur SMTP et l'expéditeur des e-mails ne sont pas paramétrés (section SMTP)");
            return configuration;
        }

        /// <summary>Prépare l'e-mail fusionné pour ces destinataires ; EnvoyerEmail l'envoie.</summary>
        public void PreparerEmail(string[] destinataires, string[] cc = null, string[] cci = null)
        {
            // This guards against preparing before any fusion has run.
            if (sujetFusionne == null)
                throw new BRIDATOException("L'e-mail n'a pas été fusionné");
            // Strings are immutable, so a later fusion does not change e-mails already queued.
            emailsPrepares.Add(new BRIDATOEnvoiEmail.BRIDATOParamEmail
            {
                sujet = sujetFusionne,
                bodyHTML = corpsFusionne,
                destinataires = destinataires,
                CC = cc,
                CCi = cci
            });
        }

        /// <summary>Envoie les e-mails préparés.</summary>
        public void EnvoyerEmail()
        {
            // An empty queue returns before the SMTP settings are read, so nothing is checked when
            // there is nothing to send.
            if (emailsPrepares.Count == 0) return;
            BRIDATOConfigurationSMTP configuration = RecupererConfigurationSMTP();
            BRIDATOEnvoiEmail envoi = new BRIDATOEnvoiEmail(configuration.Serveur, configuration.Port, configuration.SSL, configuration.Utilisateur, configuration.MotDePasse);
            // The loop runs over a copy because Remove changes the list. If SendEmailHTML throws,
            // that e-mail and the rest stay queued for a later call.
            foreach (BRIDATOEnvoiEmail.BRIDATOParamEmail email in emailsPrepares.ToArray())
            {
                // The sender is set at send time, from the current settings, not at preparation.
                email.expediteur = configuration.Expediteur;
                envoi.SendEmailHTML(email);
                emailsPrepares.Remove(email);
            }
        }

        public void PreparerEtEnvoyerEmail(string[] destinataires, string[] cc = null, string[] cci = null)
        {
            PreparerEmail(destinataires, cc, cci);
            EnvoyerEmail();
        }

        /// <summary>
        /// Enregistre l'e-mail fusionné (Email_suffixe.eml) dans le répertoire, d'où
        /// BRIDATOEnvoiEmailEnLot l'envoie.
        /// </summary>
        public FileInfo PreparerEtSauvegarderEmail(string[] destinataires, string repertoire, string suffixeFichier)
        {
            if (sujetFusionne == null)
                throw new BRIDATOException("L'e-mail n'a pas été fusionné");
            MimeKit.MimeMessage message = new MimeKit.MimeMessage();
            // The sender comes from the SMTP settings, so this throws when server or sender is
            // missing even though nothing is sent. Parse throws on an invalid sender.
            message.From.Add(MimeKit.MailboxAddress.Parse(RecupererConfigurationSMTP().Expediteur));
            // A null recipient list gives a message with no recipients.
            foreach (string destinataire in destinataires ?? new string[0])
            {
                // Addresses that do not parse are dropped without error.
                if (MimeKit.MailboxAddress.TryParse(destinataire, out MimeKit.MailboxAddress adresse))
                    message.To.Add(adresse);
            }
            message.Subject = sujetFusionne;
            message.Body = new MimeKit.BodyBuilder { HtmlBody = corpsFusionne }.ToMessageBody();
            // The suffix alone names the file, for example suffix "42" gives Email_42.eml in the
            // directory.
            FileInfo fichier = new FileInfo(Path.Combine(repertoire, "Email_" + suffixeFichier + ".eml"));
            message.WriteTo(fichier.FullName);
            return fichier;
        }

        #endregion
    }
}

// Stand-in for Redemption's Outlook/MAPI COM library (Interop.Redemption): there is no Outlook nor
// MAPI here, so these are managed classes. The profile is a folder (environment variable
// REDEMPTION_PROFILE, by default LocalApplicationData/Redemption): profile.ini holds its one account
// (lines SMTPAddress=, Name=, SMTPServer=, SMTPPort=), signature.htm the account's new-message
// signature, and each default folder is a subfolder named after rdoDefaultFolders holding its
// messages as .eml files (EntryID.eml; a saved, unsent one carries "X-Unsent: 1").
// Send submits to the outbox; MAPIUtils.DeliverNow sends the outbox through the account's SMTP
// server and moves the messages to Sent Items. Only the members BRIDATO.Outlook (015) calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using MimeKit;

namespace Redemption
{
    public interface _MAPIProp { }

    public class RDOSession
    {
        internal static string Profil => Environment.GetEnvironmentVariable("REDEMPTION_PROFILE")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Redemption");

        public RDOAccounts Accounts { get; private set; }

        public void Logon(object ProfileName = null, object Password = null, object ShowDialog = null, object NewSession = null, object ParentWindowHandle = null, object NoMail = null)
        {
            if (!File.Exists(Path.Combine(Profil, "profile.ini")))
                throw new COMException("Aucun profil de messagerie.", unchecked((int)0x80040111)); // MAPI_E_LOGON_FAILED
            Accounts = new RDOAccounts();
        }

        public void Logoff() { Accounts = null; }

        // The type library's parameter is rdoDefaultFolders, which the caller declares itself.
        public RDOFolder GetDefaultFolder(Enum FolderType) => new RDOFolder { Chemin = Path.Combine(Profil, FolderType.ToString()) };

        public RDOMail GetMessageFromID(string EntryIDMessage, object EntryIDStore = null, object Flags = null)
        {
            string fichier = Directory.GetFiles(Profil, EntryIDMessage + ".eml", SearchOption.AllDirectories).FirstOrDefault()
                ?? throw new COMException("Message introuvable.", unchecked((int)0x8004010F)); // MAPI_E_NOT_FOUND
            var m = MimeMessage.Load(fichier);
            return new RDOMail { Dossier = Path.GetDirectoryName(fichier), EntryID = EntryIDMessage, Subject = m.Subject, Body = m.TextBody, HTMLBody = m.HtmlBody };
        }
    }

    public class RDOAccounts : IEnumerable
    {
        public IEnumerator GetEnumerator()
        {
            var compte = RDOAccount.Lire();
            if (compte != null) yield return compte;
        }
    }

    public class RDOAccount
    {
        internal string Name, SMTPAddress, SMTPServer;
        internal int SMTPPort;

        internal static RDOAccount Lire()
        {
            var v = File.ReadAllLines(Path.Combine(RDOSession.Profil, "profile.ini")).Select(l => l.Split(new[] { '=' }, 2))
                .Where(p => p.Length == 2).ToDictionary(p => p[0].Trim(), p => p[1].Trim());
            if (!v.ContainsKey("SMTPAddress")) return null;
            return new RDOAccount
            {
                SMTPAddress = v["SMTPAddress"],
                Name = v.ContainsKey("Name") ? v["Name"] : v["SMTPAddress"],
                SMTPServer = v.ContainsKey("SMTPServer") ? v["SMTPServer"] : "127.0.0.1",
                SMTPPort = v.ContainsKey("SMTPPort") ? int.Parse(v["SMTPPort"]) : 25,
            };
        }

        public RDOSignature NewMessageSignature
        {
            get
            {
                string fichier = Path.Combine(RDOSession.Profil, "signature.htm");
                return File.Exists(fichier) ? new RDOSignature { Html = File.ReadAllText(fichier) } : null;
            }
        }
    }

    public class RDOSignature
    {
        internal string Html;

        public void ApplyTo(RDOMail Message, object InsertAtTop = null)
        {
            Message.HTMLBody = true.Equals(InsertAtTop) ? Html + Message.HTMLBody : Message.HTMLBody + Html;
        }
    }

    public class RDOFolder
    {
        internal string Chemin;
        public RDOItems Items => new RDOItems { Dossier = Chemin };
    }

    public class RDOItems
    {
        internal string Dossier;
        public RDOMail Add(object Type = null) => new RDOMail { Dossier = Dossier };
    }

    public class RDOMail
    {
        internal string Dossier;
        public string EntryID { get; internal set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string HTMLBody { get; set; }
        public RDOAccount Account { get; set; }
        public RDORecipients Recipients { get; set; } = new RDORecipients();
        public RDOAttachments Attachments { get; } = new RDOAttachments();

        public void Save() => Ecrire(Dossier, true);

        public void Send()
        {
            string brouillon = EntryID == null ? null : Path.Combine(Dossier, EntryID + ".eml");
            Ecrire(Path.Combine(RDOSession.Profil, "olFolderOutbox"), false);
            if (brouillon != null && brouillon != Path.Combine(Dossier, EntryID + ".eml")) File.Delete(brouillon);
        }

        // No mail client window here: the item stays as it was last saved.
        public void Display(object Modal = null, object ParentWnd = null) { }

        void Ecrire(string dossier, bool nonEnvoye)
        {
            EntryID = EntryID ?? Guid.NewGuid().ToString("N").ToUpperInvariant();
            var message = new MimeMessage { Subject = Subject ?? "" };
            if (Account != null) message.From.Add(new MailboxAddress(Account.Name, Account.SMTPAddress));
            foreach (var r in Recipients.Liste)
                (r.Type == 2 ? message.Cc : r.Type == 3 ? message.Bcc : message.To).Add(new MailboxAddress(r.Name, r.Address));
            if (nonEnvoye) message.Headers.Add("X-Unsent", "1");
            var corps = new BodyBuilder { TextBody = Body, HtmlBody = HTMLBody };
            foreach (string fichier in Attachments.Fichiers) corps.Attachments.Add(fichier);
            message.Body = corps.ToMessageBody();
            Directory.CreateDirectory(dossier);
            message.WriteTo(Path.Combine(dossier, EntryID + ".eml"));
            Dossier = dossier;
        }
    }

    public class RDORecipients
    {
        internal List<RDORecipient> Liste = new List<RDORecipient>();

        public RDORecipient AddEx(string Name, object Address = null, object AddressType = null, object Type = null)
        {
            var r = new RDORecipient { Name = Name, Address = (string)Address ?? Name, Type = Type == null ? 1 : Convert.ToInt32(Type) };
            Liste.Add(r);
            return r;
        }

        public bool ResolveAll(object ShowDialog = null, object ParentWndHandle = null) => Liste.All(r => MailboxAddress.TryParse(r.Address, out _));
    }

    public class RDORecipient
    {
        internal string Name, Address;
        internal int Type;
    }

    public class RDOAttachments
    {
        internal List<string> Fichiers = new List<string>();

        public RDOAttachment Add(object Source, object Type = null, object Position = null, object DisplayName = null)
        {
            Fichiers.Add((string)Source);
            return new RDOAttachment();
        }
    }

    public class RDOAttachment { }

    public class MAPIUtils
    {
        public void DeliverNow(int Flags = 0, int ParentWndHandle = 0)
        {
            var compte = RDOAccount.Lire();
            string boite = Path.Combine(RDOSession.Profil, "olFolderOutbox"), envoyes = Path.Combine(RDOSession.Profil, "olFolderSentMail");
            if (compte == null || !Directory.Exists(boite)) return;
            foreach (string fichier in Directory.GetFiles(boite, "*.eml"))
            {
                var message = MimeMessage.Load(fichier);
                if (message.Headers.Contains("X-Unsent")) continue;
                using (var smtp = new MailKit.Net.Smtp.SmtpClient())
                {
                    smtp.Connect(compte.SMTPServer, compte.SMTPPort, MailKit.Security.SecureSocketOptions.Auto);
                    smtp.Send(message);
                    smtp.Disconnect(true);
                }
                Directory.CreateDirectory(envoyes);
                File.Move(fichier, Path.Combine(envoyes, Path.GetFileName(fichier)));
            }
        }
    }
}

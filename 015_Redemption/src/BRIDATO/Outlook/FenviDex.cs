/*
 * Builds Outlook mail through a Redemption MAPI session, and then either shows it or sends it. The
 * constructor logs the session on and Dispose logs it off. The constructor also reads a per-user
 * registry flag that decides whether new items are created in Drafts or in the Outbox. SendEmail
 * creates the item, adds recipients and derives a plain-text body from the HTML. It then either
 * wraps the body in the HTML template that getPAL returns or applies the default account's
 * signature, attaches files, and finally shows the item or sends it and triggers delivery. getPAL
 * reads the template file named in the registry, strips its HTML comments except the body marker,
 * and makes its image paths absolute.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;

namespace BRIDATO.Outlook
{
    public partial class FenviDex : IDisposable
    {
        /// <summary>
        /// Marker placed in the template where the message HTML goes; it is itself an HTML comment,
        /// which is why getPAL shields it while stripping comments.
        /// </summary>
        static string _AZCORPS = "<!--azcorps-->";

        /// <summary>
        /// Set through LoGon in the constructor and cleared by Dispose; SendEmail uses it without a
        /// null check, so it must not be called after Dispose.
        /// </summary>
        private Redemption.RDOSession mySession;
        /// <summary>
        /// Folder in which SendEmail creates new items: Drafts unless the registry flag switches it
        /// to the Outbox.
        /// </summary>
        private Redemption.rdoDefaultFolders Folder = Redemption.rdoDefaultFolders.olFolderDrafts;
        public FenviDex()
        {
            // A failed logon becomes an exception here, so construction does not complete without
            // a session.
            if (!LoGon())
            {
                throw new Util.BRIDATOException("Impossible de se connecter à Outlook");
            }
            bool envoi = false;
            try
            {
                // Any error while opening or reading the key is swallowed below, leaving envoi
                // false and the folder at Drafts.
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software" + @"\Azur Conception\AWPaniere");
                if (key != null)
                {
                    var v = key.GetValue("Outlook_envoi");
                    if (v != null)
                    {
                        // Only text equal to "1" enables the Outbox: a numeric 1 converts to "1"
                        // and counts, while "true" or "01" leave Drafts.
                        envoi = v.ToString() == "1";
                    }
                }
            }
            catch
            {

            }
            if (envoi)
            {
                Folder = Redemption.rdoDefaultFolders.olFolderOutbox;
            }
        }

        /// <summary>
        /// Envoyer un mail depuis Outlook
        /// </summary>
        public void SendEmail(string sujet, string bodyHTML, string[] destinataires, string[] CC = null, string[] CCi = null, FileInfo[] attachements = null, bool visible = true, bool AvecSignature = true)
        {
            // Recipients are required only for silent sending; a displayed item may have none, and
            // a null destinataires is then read as an empty list below.
            if (!visible)
            {
                // Example: { "", "  " } has no non-blank entry and throws, as does null.
                if (destinataires == null || destinataires.Where(T => !string.IsNullOrWhiteSpace(T)).ToArray().Length == 0)
                {
                    throw new Util.BRIDATOException("le destinataire doit être renseigné.");
                }
            }

            // The new item lands in Drafts or the Outbox depending on Folder.
            var mail = mySession.GetDefaultFolder(Folder).Items.Add(0);
            // The first account of the profile, if any, becomes the sending account and is also
            // the one whose signature may be applied later.
            Redemption.RDOAccount defaultAccount = getDefaultMailAccount();
            if (defaultAccount != null)
            {
                mail.Account = defaultAccount;
            }

            foreach (string destinataire in destinataires ?? new string[0])
            {
                if (!string.IsNullOrWhiteSpace(destinataire))
                {
                    // Blank entries are skipped; the same string is given as display name and SMTP
                    // address, with recipient type 1 for the main list, 2 for CC and 3 for CCi.
                    mail.Recipients.AddEx(destinataire, destinataire, "SMTP", 1);
                }
            }
            if (CC != null)
            {
                foreach (string destinataire in CC)
                {
                    if (!string.IsNullOrWhiteSpace(destinataire))
                    {
                        mail.Recipients.AddEx(destinataire, destinataire, "SMTP", 2);
                    }
                }
            }
            if (CCi != null)
            {
                foreach (string destinataire in CCi)
                {
                    if (!string.IsNullOrWhiteSpace(destinataire))
                    {
                        mail.Recipients.AddEx(destinataire, destinataire, "SMTP", 3);
                    }
                }
            }
            try
            {
                // Resolution failures are ignored, so addresses that cannot be resolved stay on
                // the item as entered and the method goes on.
                mail.Recipients.ResolveAll();
            }
            catch
            { }

            mail.Subject = sujet;
            // The plain-text body is derived from the same HTML by HtmlToPlainText and is set
            // before HTMLBody.
            mail.Body = HtmlToPlainText(bodyHTML);
            mail.HTMLBody = bodyHTML;
            //- Utilisation du PAL
            string html_pal = getPAL();
            if (AvecSignature)
            {
                // The marker is replaced by the HTML body just set, so the template wraps the
                // message; e.g. "<div>Sig<!--azcorps--></div>" with body "<p>Hi</p>" gives
                // "<div>Sig<p>Hi</p></div>".
                if (!string.IsNullOrEmpty(html_pal) && html_pal.IndexOf(_AZCORPS) > -1)
                {
                    mail.HTMLBody = html_pal.Replace(_AZCORPS, mail.HTMLBody);
                }
                else if (!string.IsNullOrEmpty(html_pal) && defaultAccount != null)
                {
                    // Reached only when the template text is non-empty but has no marker and an
                    // account exists; with no template text neither branch runs and no signature
                    // is added.
                    defaultAccount.NewMessageSignature.ApplyTo(mail, false);
                }
            }
            if (attachements != null)
            {
                foreach (FileInfo attachment in attachements)
                {
                    // Missing files are skipped without error.
                    if (attachment.Exists)
                    {
                        mail.Attachments.Add(attachment.FullName);
                    }
                }
            }
            if (visible)
            {
                if (AvecSignature)
                {
                    // Saving first gives the item an EntryID, by which it is reopened and
                    // displayed late-bound through dynamic.
                    mail.Save();
                    dynamic item = mySession.GetMessageFromID(mail.EntryID);
                    item.Display();
                }
                else
                {
                    // Without a signature the item is shown directly, without saving.
                    mail.Display();
                }
            }
            else
            {
                if (AvecSignature)
                {
                    // Sent items are saved first only when a signature was requested.
                    mail.Save();
                }
                mail.Send();
                // Asks Redemption's MAPIUtils to deliver queued messages at once.
                new Redemption.MAPIUtils().DeliverNow();
            }
            mail = null;
        }

        private bool LoGon()
        {
            if (mySession == null)
            {
                this.mySession = new Redemption.RDOSession();
                try
                {
                    // Arguments follow IRDOSession.Logon by position: profile name, password,
                    // ShowDialog false, NewSession false, parent window 0, NoMail true.
                    mySession.Logon("", "", false, false, 0, true);
                }
                catch
                {
                    // Any logon error drops the session, so the method reports false instead of
                    // throwing.
                    mySession = null;
                }
            }
            return mySession != null;
        }

        private string HtmlToPlainText(string html)
        {
            // Matches '>' or a line end followed by non-word characters, including spaces and line
            // breaks, up to the next '<'; each such run collapses to "><".
            const string tagWhiteSpace = @"(>|$)(\W|\n|\r)+<";
            const string stripFormatting = @"<[^>]*(>|$)";
            // Matches <br>, <BR>, <br/> and <br /> but not mixed case such as <Br>.
            const string lineBreak = @"<(br|BR)\s{0,1}\/{0,1}>";

            var lineBreakRegex = new Regex(lineBreak, RegexOptions.Multiline);
            var stripFormattingRegex = new Regex(stripFormatting, RegexOptions.Multiline);
            var tagWhiteSpaceRegex = new Regex(tagWhiteSpace, RegexOptions.Multiline);

            // Entities are decoded first, so decoded "&lt;" text is also removed by the tag
            // stripping below.
            var text = html;
            //Decode html specific characters
            text = WebUtility.HtmlDecode(text);
            //Remove tag whitespace/line breaks
            text = tagWhiteSpaceRegex.Replace(text, "><");
            //Replace <br /> with line breaks
            text = lineBreakRegex.Replace(text, Environment.NewLine);
            //Strip formatting
            text = stripFormattingRegex.Replace(text, string.Empty);

            // Example: "<p>Hi</p>\r\n<br/>Bye" becomes "<p>Hi</p><br/>Bye", then "<p>Hi</p>" plus
            // a newline plus "Bye", then "Hi", a newline and "Bye".
            return text;
        }

        //- Utilisation d'une signature personnalisée
        private string getPAL()
        {
            FileInfo fiPAL = this.getFilePAL();
            if (fiPAL == null || !fiPAL.Exists)
            {
                // An empty string tells SendEmail that there is no template.
                return "";
            }
            string start = "<!--";
            string end = "-->";
            string htm = File.ReadAllText(fiPAL.FullName);
            // Renamed before comment stripping so the marker survives, and restored at the end.
            htm = htm.Replace(_AZCORPS, "@CORPS@");
            string nouveau_htm = "";
            // Copies the text character by character, dropping each "<!--" ... "-->" block by
            // moving i to its closing '>'; e.g. "a<!--x-->bcd" becomes "abcd".
            for (int i = 0; i < htm.Length; i++)
            {
                char c = htm[i];
                if (c == '<' && i < htm.Length - 4)
                {
                    if (c.ToString() + htm[i + 1] + htm[i + 2] + htm[i + 3] == start)
                    {
                        for (int t = i + 4; t < htm.Length - 2; t++)
                        {
                            c = htm[t];
                            if (c == '>')
                            {
                                if (htm[t - 1].ToString() + htm[t - 2] + c.ToString() == end)
                                {
                                    i = t;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // A '<' that does not open a comment is kept.
                        nouveau_htm += c;
                    }
                }
                else
                {
                    nouveau_htm += c;
                }
            }
            //-Chemins relatifs: attention antislash
            Regex reg = new Regex(@"src\s*=\s*""([^""]+)", RegexOptions.IgnoreCase);
            foreach (Match match in reg.Matches(nouveau_htm))
            {
                // Takes the text after the five characters src=" as the path.
                string src = match.Value.Substring(match.Value.IndexOf("src=") + 5);
                // Every occurrence of that path is prefixed with the template's folder, and
                // backslashes become slashes; e.g. folder C:\Sig and img\logo.png give
                // C:/Sig/img/logo.png.
                nouveau_htm = nouveau_htm.Replace(src, (fiPAL.Directory?.ToString() + "\\" + src).Replace("\\", "/"));
            }
            return nouveau_htm.Replace("@CORPS@", _AZCORPS);
        }

        //- Fichier du PAL: chemin lu à côté de Outlook_envoi; sans valeur, pas de PAL
        private FileInfo getFilePAL()
        {
            try
            {
                var v = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software" + @"\Azur Conception\AWPaniere")?.GetValue("Outlook_PAL");
                // Null when the key or the Outlook_PAL value is missing, and on any registry error
                // below; existence of the file is checked by getPAL, not here.
                return v == null ? null : new FileInfo(v.ToString());
            }
            catch
            {
                return null;
            }
        }

        //- Compte de messagerie par défaut: le premier du profil, null s'il n'y en a pas
        private Redemption.RDOAccount getDefaultMailAccount()
        {
            // Returns the first account the enumeration yields, or null when the profile has none.
            foreach (Redemption.RDOAccount compte in mySession.Accounts)
            {
                return compte;
            }
            return null;
        }

        public void Dispose()
        {
            try
            {
                // Errors from Logoff are ignored so Dispose does not throw; the session is cleared
                // either way.
                this.mySession.Logoff();
            }
            catch { }
            this.mySession = null;
        }
    }
}

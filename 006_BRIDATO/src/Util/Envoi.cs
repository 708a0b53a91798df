/*
 * Sends email through SMTP using MimeKit and MailKit, from a plain-text body, an HTML body with
 * embedded local images, or a saved .eml file. The text and HTML paths build the message headers
 * with GetMessagePrepare, and all three sends then call AcdsendMail in a retry loop capped by
 * _NbEssaiEnvoiSMTP_MAX. Each attempt opens its own SMTP connection using the settings fixed in
 * the constructor. Every send first resets err and _ErreurEnvoi, so they describe only the latest
 * send. A second class downloads calendar text from a URL and steps through its lines.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace BRIDATO.Util
{
    public class BRIDATOEnvoiEmail
    {
        /// <summary>
        /// Built once in the constructor and read by every attempt in AcdsendMail.
        /// </summary>
        private readonly BRIDATOSmtpConfig _smtpConfig;
        /// <summary>
        /// Cleared at the start of each send and overwritten by each failed attempt with its
        /// details. After the last failure it holds the exception message, prefixed with "Exception
        /// " for .eml sends.
        /// </summary>
        public string err;

        /// <summary>
        /// Each error is joined with a CRLF, and a CRLF also follows the last one. An empty list
        /// gives the fixed text "Aucune erreur".
        /// </summary>
        public string ListeErreursEnvoiSmtp
        {
            get
            {
                if (_ErreurEnvoi.Count == 0)
                    return "Aucune erreur";

                StringBuilder messageErreur = new StringBuilder();

                for (int ii = 0; ii <= _ErreurEnvoi.Count - 1; ii++)
                {
                    messageErreur.AppendFormat("{0}\r\n", _ErreurEnvoi[ii]);
                }

                return messageErreur.ToString();
            }
        }

        /// <summary>
        /// After a successful send this holds the number of attempts used. When every attempt fails
        /// it holds the failure count, which is then equal to the maximum.
        /// </summary>
        public int nbEssaiEnvoiSMTP
        {
            get { return _NbEssaiEnvoiSMTP; }
            set { _NbEssaiEnvoiSMTP = value; }
        }

        /// <summary>
        /// Write-only. Each send loop reads the field behind it as its attempt limit.
        /// </summary>
        public int NbEssaiEnvoiSMTP_MAX { set { _NbEssaiEnvoiSMTP_MAX = value; } }
        

        internal int _NbEssaiEnvoiSMTP = 1;
        internal int _NbEssaiEnvoiSMTP_MAX = 3;

        /// <summary>
        /// Gets one entry per failed attempt and is replaced by a new list at the start of each
        /// send.
        /// </summary>
        internal List<string> _ErreurEnvoi = new List<string>();

        /// <summary>
        /// By default the port is 25, SSL is off and the credentials are empty. With empty
        /// credentials AcdsendMail skips authentication, because it needs both to be non-blank.
        /// </summary>
        public BRIDATOEnvoiEmail(string serveur, int iport = 25, bool bSSL = false, string userName = "", string passWord = "")
        {
            _smtpConfig = new BRIDATOSmtpConfig()
            {
                host= serveur,
                port= iport,
                useSsl= bSSL,
                username= userName,
                password= passWord
            };
        }

        /// <summary>
        /// The message is built outside the try block, so a sender address that cannot be parsed
        /// reaches the caller directly and err stays empty. Once every attempt fails, for example
        /// three out of three, the thrown text ends with " Tentative 3 sur 3".
        /// </summary>
        public void SendEmailText(BRIDATOParamEmail paramEmail)
        {
            this.err = "";
            _ErreurEnvoi = new List<string>();

            var message = this.GetMessagePrepare(paramEmail);

            message.Body = new MimeKit.TextPart("plain")
            {
                Text = paramEmail.body
            };

            try
            {
                string sRetour = string.Empty;
                int nbEchecs = 0;
                // nbEchecs counts failed attempts. The do-while always sends at least once, even when
                // the maximum is zero or less.
                do
                {
                    if (AcdsendMail(message, out sRetour))
                        break;
                    nbEchecs++;
                } while (nbEchecs < this._NbEssaiEnvoiSMTP_MAX);

                // After a success nbEchecs is the number of failures, so the increment below gives the
                // attempts used. For example, one failure then a success gives nbEchecs = 1 and a stored
                // value of 2.
                _NbEssaiEnvoiSMTP = nbEchecs;

                // With a positive maximum, a success breaks out while nbEchecs is still below the
                // maximum. So this test is true only when every attempt failed.
                if (nbEchecs >= this._NbEssaiEnvoiSMTP_MAX)
                    throw new Exception(sRetour + " Tentative " + nbEchecs.ToString() + " sur " + this._NbEssaiEnvoiSMTP_MAX.ToString());

                _NbEssaiEnvoiSMTP++;

            }
            catch (Exception ex)
            {
                err = ex.Message;
                // The caller gets a plain Exception that carries only the message text, and err
                // keeps that same text.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// The rewritten HTML is stored back into paramEmail.bodyHTML, so the caller's object is
        /// changed by the send.
        /// </summary>
        public void SendEmailHTML(BRIDATOParamEmail paramEmail)
        {
            this.err = "";
            this._ErreurEnvoi = new List<string>();

            var message = this.GetMessagePrepare(paramEmail);

            var builder = new MimeKit.BodyBuilder();
            Dictionary<string, string> imgIDs = new Dictionary<string, string>();
            // Group 1 runs from "<img" through src=", group 2 is the src value, and group 3 runs
            // from the closing quote to ">". For <img alt="a" src="C:\p.png" />, group 2 is
            // C:\p.png.
            var regex = new Regex(@"(<img.+?src=\"")(.+?)(\"".*?\/?>)", RegexOptions.IgnoreCase);
            paramEmail.bodyHTML = regex.Replace(paramEmail.bodyHTML, delegate (Match m)
            {
                string capture = m.Groups[2].Value;

                // imgIDs caches each src value, so a file used in several tags is attached once
                // and all those tags share one cid.
                if (!imgIDs.ContainsKey(capture))
                {
                    if (System.IO.File.Exists(capture))
                    {
                        var image = builder.LinkedResources.Add(capture);
                        // Each attachment gets a new Content-Id, and the HTML refers to it through
                        // the "cid:" form stored below.
                        image.ContentId = MimeKit.Utils.MimeUtils.GenerateMessageId();
                        image.ContentDisposition = new MimeKit.ContentDisposition
                        {
                            Disposition = "inline"
                        };
                        imgIDs.Add(capture, "cid:" + image.ContentId);
                    }
                    else
                    {
                        // A path that is not an existing file, such as a web address, maps to
                        // itself, so its src is kept unchanged.
                        imgIDs.Add(capture, capture);
                    }
                }

                // The tag is rebuilt around the mapped value, so every text outside the src value
                // stays as it was.
                return string.Format("{0}{1}{2}", m.Groups[1], imgIDs[capture], m.Groups[3]);
            });

            builder.HtmlBody = paramEmail.bodyHTML;
            // The text alternative just strips the tags with a regex, and HTML entities are left
            // as they are. A body made only of markup, such as a lone image, falls back to "-".
            builder.TextBody = System.Text.RegularExpressions.Regex.Replace(paramEmail.bodyHTML, "<[^>]*>", "");
            if (string.IsNullOrWhiteSpace(builder.TextBody))
                builder.TextBody = "-";

            message.Body = builder.ToMessageBody();

            try
            {
                string sRetour = string.Empty;
                int nbEchecs = 0;
                do
                {
                    if (AcdsendMail(message, out sRetour))
                        break;
                    nbEchecs++;
                } while (nbEchecs < this._NbEssaiEnvoiSMTP_MAX);

                _NbEssaiEnvoiSMTP = nbEchecs;

                if (nbEchecs >= this._NbEssaiEnvoiSMTP_MAX)
                    throw new Exception(sRetour + " Tentative " + nbEchecs.ToString() + " sur " + this._NbEssaiEnvoiSMTP_MAX.ToString());

                _NbEssaiEnvoiSMTP++;

            }
            catch (Exception ex)
            {
                err = ex.Message;
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// A load failure is caught too and rethrown as BRIDATOException with the same message.
        /// </summary>
        public void SendEmailEML(string fileEML)
        {
            this.err = "";
            this._ErreurEnvoi = new List<string>();

            try
            {
                var message = MimeKit.MimeMessage.Load(fileEML);

                // Assigning each header its own decoded value makes MimeKit rebuild the header's
                // raw text from that value. The same is done for the headers of every body part.
                foreach (var header in message.Headers)
                {
                    header.Value = header.Value;
                }

                foreach (var part in message.BodyParts)
                {
                    foreach (var header in part.Headers)
                    {
                        header.Value = header.Value;
                    }
                }

                string sRetour = string.Empty;
                int nbEchecs = 0;
                do
                {
                    if (AcdsendMail(message, out sRetour))
                        break;
                    nbEchecs++;
                } while (nbEchecs < this._NbEssaiEnvoiSMTP_MAX);

                _NbEssaiEnvoiSMTP = nbEchecs;

                if (nbEchecs >= this._NbEssaiEnvoiSMTP_MAX)
                    throw new Exception(sRetour + " Tentative " + nbEchecs.ToString() + " sur " + this._NbEssaiEnvoiSMTP_MAX.ToString());

                _NbEssaiEnvoiSMTP++;

            }
            catch (Exception ex)
            {
                err = "Exception " + ex.Message;
                throw new BRIDATOException(ex.Message);
            }
        }

        /// <summary>
        /// Makes one delivery attempt and reports it through the return value and retour. On
        /// success retour is "OK". On any exception it builds a description with the user, host,
        /// port, SSL flag and error message, but not the password, and appends it to _ErreurEnvoi.
        /// </summary>
        private bool AcdsendMail(MimeKit.MimeMessage message, out string retour)
        {

            try
            {

                // This runs on every attempt, so each retry sends the message without its previous
                // Message-ID header. Prepare then sets part encodings suited to 8-bit transport
                // with lines of at most 78 characters.
                message.Headers.Remove("Message-ID");
                message.Prepare(MimeKit.EncodingConstraint.EightBit, 78);

                using (var client = new MailKit.Net.Smtp.SmtpClient())
                {
                    // The timeout is in milliseconds, so each SMTP operation may take up to 10
                    // seconds.
                    client.Timeout = 10000;

                    // Auto lets MailKit choose between SSL on connect and STARTTLS, depending on
                    // the port. None connects without any encryption.
                    if (_smtpConfig.useSsl) client.Connect(_smtpConfig.host, _smtpConfig.port, MailKit.Security.SecureSocketOptions.Auto);
                    else client.Connect(_smtpConfig.host, _smtpConfig.port, MailKit.Security.SecureSocketOptions.None);

                    // Note: since we don't have an OAuth2 token, disable
                    // the XOAUTH2 authentication mechanism.
                    client.AuthenticationMechanisms.Remove("XOAUTH2");

                    // Note: only needed if the SMTP server requires authentication
                    if (!string.IsNullOrWhiteSpace(_smtpConfig.username) && !string.IsNullOrWhiteSpace(_smtpConfig.password))
                        client.Authenticate(_smtpConfig.username, _smtpConfig.password);

                    client.Send(message);
                    client.Disconnect(true);
                }

                retour = "OK";
                return true;
            }
            catch (Exception ex)
            {
                this.err = "Erreur d'envoi SMTP => Utilisateur: " + _smtpConfig.username + " Host: " + _smtpConfig.host + " port: " + _smtpConfig.port + " ";
                this.err += "SSL: " + (_smtpConfig.useSsl ? "Vrai" : "Faux") + System.Environment.NewLine;
                this.err += "Message: " + ex.Message;
                _ErreurEnvoi.Add(this.err);
                retour = this.err;
            }
            return false;

        }

        /// <summary>
        /// Parse throws on an invalid sender address. Recipients use TryParse instead, so invalid
        /// entries are skipped without error, and null arrays are skipped entirely.
        /// </summary>
        private MimeKit.MimeMessage GetMessagePrepare(BRIDATOParamEmail paramEmail)
        {
            var message = new MimeKit.MimeMessage();

            message.From.Add(MimeKit.MailboxAddress.Parse(paramEmail.expediteur));

            if (paramEmail.destinataires != null)
            {
                foreach (string s in paramEmail.destinataires)
                {
                    if (MimeKit.MailboxAddress.TryParse(s, out MimeKit.MailboxAddress add))
                    {
                        message.To.Add(add);
                    }
                }
            }
            if (paramEmail.CC != null)
            {
                foreach (string s in paramEmail.CC)
                {
                    if (MimeKit.MailboxAddress.TryParse(s, out MimeKit.MailboxAddress add))
                    {
                        message.Cc.Add(add);
                    }
                }
            }
            if (paramEmail.CCi != null)
            {
                foreach (string s in paramEmail.CCi)
                {
                    if (MimeKit.MailboxAddress.TryParse(s, out MimeKit.MailboxAddress add))
                    {
                        message.Bcc.Add(add);
                    }
                }
            }
            message.Subject = paramEmail.sujet;
            return message;
        }

        /// <summary>
        /// SendEmailText reads body, and SendEmailHTML reads bodyHTML. CCi addresses go to Bcc.
        /// </summary>
        public class BRIDATOParamEmail
        {
            public string sujet;
            public string body;
            public string bodyHTML;
            public string expediteur;
            public string[] destinataires;
            public string[] CC;
            public string[] CCi;
        }
        
        private class BRIDATOSmtpConfig
        {
            public string host;
            public int port;
            public bool useSsl;
            public string username;
            public string password;
        }

    }

    public class BRIDATOIcs
    {
        Calendar mycalendar;
        public BRIDATOIcs() { }
        /// <summary>
        /// The download is synchronous, and any network error propagates to the caller.
        /// </summary>
        public BRIDATOIcs(string url)
        {
            string sCalendrier = "";

            using (System.Net.WebClient client = new System.Net.WebClient())
            {
                sCalendrier = client.DownloadString(url);
            }

            if (!string.IsNullOrEmpty(sCalendrier))
            {
                BRIDATOFichierIni.BRIDATOMemoryStream flux = new BRIDATOFichierIni.BRIDATOMemoryStream(sCalendrier);
                string sLigne = flux.ReadLine();
                // The loop stops at the first line that is null or empty, without keeping any line
                // it reads.
                while (!string.IsNullOrEmpty(sLigne))
                {
                    sLigne = flux.ReadLine();
                }
            }
        }

        public class Vevent
        {
            string UID;
            DateTime debut;
            DateTime fin;
            string objet;
            string description;
            string slieu;
        }


        public class Calendar
        {
            int iversion;
            string calandar;
            string name;
            string description;
            string timezone;
            Vevent[] events;
        }

    }

}

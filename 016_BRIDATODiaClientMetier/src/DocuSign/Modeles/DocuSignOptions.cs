/*
 * Holds the DocuSign settings read from parameters and derives whether the demo environment is in
 * use. An auth URL containing "-d.docusign.com", in any letter case, means demo; a null or empty
 * URL means production. UrlAppDocuSign follows that same choice.
 */
using System;

namespace BRIDATO.DiaClient.Metier.DocuSign.Modeles
{
    public class DocuSignOptions
    {
        public string UrlAppDocuSign
        {
            get
            {
                if (EnvironnementDemo)
                {
                    return "https://appdemo.docusign.com";
                }

                return "https://app.docusign.com";
            }
        }

        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
        public string UrlBaseAuthentification { get; set; }
        public string UrlRelaisProxy { get; set; }
        public string Portees { get; set; } = "signature";

        public bool EnvironnementDemo => !string.IsNullOrEmpty(UrlBaseAuthentification)
            && UrlBaseAuthentification.IndexOf("-d.docusign.com", StringComparison.OrdinalIgnoreCase) >= 0;
    }
}

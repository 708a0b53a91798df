using System.Net;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs.Commun
{
    #region EditionHtmlEncodeur

    /// <summary>
    /// Encodage HTML pour valeurs insérées dans les modèles d'impression.
    /// </summary>
    internal static class EditionHtmlEncodeur
    {
        /// <summary>
        /// Encode une chaîne pour fragment HTML (texte contenu entre balises).
        /// </summary>
        public static string Html(string s)
        {
            // Null and empty both return an empty string, so callers need not check for null.
            if (string.IsNullOrEmpty(s))
                return string.Empty;
            return WebUtility.HtmlEncode(s);
        }
    }

    #endregion
}

/*
 * Renders edition HTML from templates embedded as assembly manifest resources, and exports their
 * assets to disk. A template name selects a logical folder holding body.html, which is required,
 * plus document.html and footer.html, which fall back to the shared folder. ChargerTemplate loads
 * the three texts once per name into CacheTemplates, and logical paths are mapped to resource
 * names through CacheNomRessource. RendreCorps and RendrePiedDePage fill {{KEY}} placeholders in
 * the body or footer, and RendreDocument wraps the rendered body into the document with title, CSS
 * and JS tags. ExporterAssetsVers writes assets under the same relative paths that the default CSS
 * and JS tags reference.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Rendu
{
    public static class MoteurModelesEditions
    {
        /// <summary>
        /// Used whenever a template name is null, empty or whitespace.
        /// </summary>
        private const string TemplateParDefaut = "grandlivre";

        /// <summary>
        /// Only the assembly holding this type is searched for templates and assets. Its resource
        /// name list is read once at type initialisation and reused by every lookup.
        /// </summary>
        private static readonly Assembly AssemblyRessources = typeof(MoteurModelesEditions).Assembly;


        // Cache des noms de ressources du module
        private static readonly string[] NomsRessources = AssemblyRessources.GetManifestResourceNames();


        /// <summary>
        /// Keyed by trimmed template name, case-insensitively. A loader that throws adds nothing,
        /// so a missing template is retried on every call.
        /// </summary>
        private static readonly ConcurrentDictionary<string, FichiersTemplate> CacheTemplates
            = new ConcurrentDictionary<string, FichiersTemplate>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Misses are cached too: a logical path with no matching resource stays mapped to null
        /// until ViderCaches runs.
        /// </summary>
        private static readonly ConcurrentDictionary<string, string> CacheNomRessource
            = new ConcurrentDictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Raw template texts for one template; FooterHtml is null when neither the template nor
        /// shared has a footer.
        /// </summary>
        private sealed class FichiersTemplate
        {
            public readonly string DocumentHtml;
            public readonly string BodyHtml;
            public readonly string FooterHtml;

            public FichiersTemplate(string documentHtml, string bodyHtml, string footerHtml)
            {
                DocumentHtml = documentHtml;
                BodyHtml = bodyHtml;
                FooterHtml = footerHtml;
            }
        }

        /// <summary>
        /// An embedded file with its content and its path relative to the template folder, using
        /// '/' separators.
        /// </summary>
        private sealed class AssetEmbarque
        {
            public readonly string CheminRelatif;
            public readonly byte[] Bytes;

            public AssetEmbarque(string cheminRelatif, byte[] bytes)
            {
                CheminRelatif = cheminRelatif;
                Bytes = bytes;
            }
        }

        /// <summary>
        /// Throws FileNotFoundException when body.html is missing, or when document.html is missing
        /// in both the template and shared, because the whole template is loaded even to render
        /// only the body.
        /// </summary>
        public static string RendreCorps(string nomTemplate, IDictionary<string, string> valeurs)
        {
            FichiersTemplate tmpl = ChargerTemplate(nomTemplate);
            return AppliquerPlaceholders(tmpl.BodyHtml, valeurs);
        }

        public static string RendrePiedDePage(string nomTemplate, IDictionary<string, string> valeurs)
        {
            FichiersTemplate tmpl = ChargerTemplate(nomTemplate);
            // A footer that is missing or only whitespace yields null rather than an empty string,
            // so callers can tell there is none.
            if (string.IsNullOrWhiteSpace(tmpl.FooterHtml)) return null;
            return AppliquerPlaceholders(tmpl.FooterHtml, valeurs);
        }

        public static string RendreDocument(
            string nomTemplate,
            string titre,
            string htmlCorps,
            IEnumerable<string> fichiersCss,
            IEnumerable<string> fichiersJs)
        {
            FichiersTemplate tmpl = ChargerTemplate(nomTemplate);

            // Si l'appelant ne fournit pas de liste de CSS/JS, on déclenche une découverte
            // automatique de ce qui est embarqué *pour ce template* (via les ressources).
            IEnumerable<string> css = fichiersCss ?? CssParDefaut(nomTemplate);
            IEnumerable<string> js = fichiersJs ?? JsParDefaut(nomTemplate);

            // TITLE is HTML-encoded because it is plain text, while BODY is inserted as is because
            // it is already HTML. An empty CSS or JS list gives no tags, whereas a null list
            // triggers discovery.
            var placeholders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                ["TITLE"] = WebUtility.HtmlEncode(titre ?? string.Empty),
                ["BODY"] = htmlCorps ?? string.Empty,
                ["CSS_LINKS"] = ConstruireLiensCss(css),
                ["JS_SCRIPTS"] = ConstruireScriptsJs(js),
            };

            return AppliquerPlaceholders(tmpl.DocumentHtml, placeholders);
        }

        public static void ExporterAssetsVers(string nomTemplate, string dossierDestination)
        {
            if (string.IsNullOrWhiteSpace(dossierDestination))
                throw new ArgumentException("dossierDestination vide.", nameof(dossierDestination));

            // CreateDirectory does nothing if the folder already exists, and it creates any
            // missing parents.
            Directory.CreateDirectory(dossierDestination);

            string tmpl = NormaliserNomTemplate(nomTemplate);

            // On exporte aussi les assets shared
            foreach (AssetEmbarque a in EnumererAssetsEmbarques("shared"))
            {
                EcrireAssetSurDisque(dossierDestination, a);
            }

            // Template assets are written after the shared ones, so a template file with the same
            // relative path overwrites the shared copy.
            foreach (AssetEmbarque a in EnumererAssetsEmbarques(tmpl))
            {
                EcrireAssetSurDisque(dossierDestination, a);
            }
        }

        /// <summary>
        /// Only the two dictionaries are cleared. NomsRessources keeps the list read at type
        /// initialisation, and the next render re-reads template texts from it.
        /// </summary>
        public static void ViderCaches()
        {
            CacheTemplates.Clear();
            CacheNomRessource.Clear();
        }

        // -------------------------
        // Templates
        // -------------------------

        private static FichiersTemplate ChargerTemplate(string nomTemplate)
        {
            // Normalising before the lookup makes "GrandLivre ", "grandlivre" and an empty name
            // share one cache entry.
            string tmpl = NormaliserNomTemplate(nomTemplate);
            return CacheTemplates.GetOrAdd(tmpl, ChargerTemplateSansCache);
        }

        /// <summary>
        /// Each list of paths is tried left to right, with the template folder before shared;
        /// body.html has no shared fallback.
        /// </summary>
        private static FichiersTemplate ChargerTemplateSansCache(string template)
        {
            string documentHtml = LireTexteObligatoire(
                Combiner(template, "document.html"),
                Combiner("shared", "document.html"));

            string bodyHtml = LireTexteObligatoire(
                Combiner(template, "body.html"));

            string footerHtml = LireTexteOptionnel(
                Combiner(template, "footer.html"),
                Combiner("shared", "footer.html"));

            return new FichiersTemplate(documentHtml, bodyHtml, footerHtml);
        }

        private static string NormaliserNomTemplate(string nomTemplate)
        {
            if (string.IsNullOrWhiteSpace(nomTemplate)) return TemplateParDefaut;
            return nomTemplate.Trim();
        }

        /// <summary>
        /// Builds a logical path with '/', which TrouverNomRessourceSansCache later turns into '.'
        /// to match resource naming.
        /// </summary>
        private static string Combiner(string partie1, string partie2)
        {
            return partie1 + "/" + partie2;
        }

        /// <summary>
        /// The exception message lists every path tried, for example "grandlivre/document.html,
        /// shared/document.html".
        /// </summary>
        private static string LireTexteObligatoire(params string[] cheminsLogiques)
        {
            string txt = LireTextePremierTrouve(cheminsLogiques);
            if (txt == null)
                throw new FileNotFoundException("Template introuvable: " + string.Join(", ", cheminsLogiques));

            return txt;
        }

        private static string LireTexteOptionnel(params string[] cheminsLogiques)
        {
            return LireTextePremierTrouve(cheminsLogiques);
        }

        /// <summary>
        /// Returns the text of the first path whose resource exists and can be opened, or null when
        /// none can.
        /// </summary>
        private static string LireTextePremierTrouve(string[] cheminsLogiques)
        {
            if (cheminsLogiques == null || cheminsLogiques.Length == 0) return null;

            for (int i = 0; i < cheminsLogiques.Length; i++)
            {
                string cheminLogique = cheminsLogiques[i];

                string txt = LireTexteEmbarque(cheminLogique);
                if (txt != null) return txt;
            }

            return null;
        }

        private static string LireTexteEmbarque(string cheminLogique)
        {
            string nomRessource = TrouverNomRessource(cheminLogique);
            if (nomRessource == null) return null;

            using (Stream st = AssemblyRessources.GetManifestResourceStream(nomRessource))
            {
                if (st == null) return null;

                // Decodes as UTF-8 unless a byte order mark indicates another encoding.
                using (var sr = new StreamReader(st, Encoding.UTF8, detectEncodingFromByteOrderMarks: true))
                {
                    return sr.ReadToEnd();
                }
            }
        }

        private static string TrouverNomRessource(string cheminLogique)
        {
            // Blank paths return null directly and are not cached.
            if (string.IsNullOrWhiteSpace(cheminLogique)) return null;

            return CacheNomRessource.GetOrAdd(cheminLogique, TrouverNomRessourceSansCache);
        }

        private static string TrouverNomRessourceSansCache(string cheminLogique)
        {
            // For example, "grandlivre/body.html" becomes "grandlivre.body.html", so a resource
            // named "X.TemplatesEditions.grandlivre.body.html" matches the fourth suffix.
            string chemin = cheminLogique
                .Replace('/', '.')
                .Replace('\\', '.');

            // Emplacements acceptés pour les templates embarqués
            string[] suffixes = new string[]
            {
                ".Editions.Rendu.TemplatesEditions." + chemin,
                ".Editions.Rendering.TemplatesEditions." + chemin,
                ".Editions.TemplatesEditions." + chemin,
                ".TemplatesEditions." + chemin,
                ".Editions.Templates." + chemin,
                ".Templates." + chemin
            };

            // The outer loop runs over resource names, so the first resource in NomsRessources
            // that matches any suffix wins, not the resource matching the earliest suffix.
            for (int i = 0; i < NomsRessources.Length; i++)
            {
                string n = NomsRessources[i];

                for (int k = 0; k < suffixes.Length; k++)
                {
                    if (n.EndsWith(suffixes[k], StringComparison.OrdinalIgnoreCase))
                        return n;
                }
            }

            return null;
        }

        // -------------------------
        // Placeholders & assets
        // -------------------------

        private static string AppliquerPlaceholders(string template, IDictionary<string, string> valeurs)
        {
            // Each key becomes a {{KEY}} token replaced with ordinal, case-sensitive
            // String.Replace, so key "TITLE" fills "{{TITLE}}" but not "{{title}}", even though
            // the dictionaries are case-insensitive. Tokens without a value stay in the output and
            // a null value becomes empty. Because replacements run one after another, a value that
            // itself contains {{OTHER}} may be filled by a later key.
            string res = template ?? string.Empty;
            if (valeurs == null || valeurs.Count == 0) return res;

            foreach (KeyValuePair<string, string> kv in valeurs)
            {
                if (string.IsNullOrWhiteSpace(kv.Key)) continue;
                string cle = "{{" + kv.Key + "}}";
                res = res.Replace(cle, kv.Value ?? string.Empty);
            }

            return res;
        }

        /// <summary>
        /// Emits one link tag per non-blank href, each on its own line; hrefs are inserted without
        /// encoding and in the order given.
        /// </summary>
        private static string ConstruireLiensCss(IEnumerable<string> hrefs)
        {
            if (hrefs == null) return string.Empty;

            var sb = new StringBuilder();
            foreach (string href in hrefs)
            {
                if (string.IsNullOrWhiteSpace(href)) continue;
                sb.AppendLine("<link rel=\"stylesheet\" href=\"" + href + "\" />");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Same pattern as ConstruireLiensCss, producing one script tag per non-blank src.
        /// </summary>
        private static string ConstruireScriptsJs(IEnumerable<string> srcs)
        {
            if (srcs == null) return string.Empty;

            var sb = new StringBuilder();
            foreach (string src in srcs)
            {
                if (string.IsNullOrWhiteSpace(src)) continue;
                sb.AppendLine("<script src=\"" + src + "\"></script>");
            }
            return sb.ToString();
        }

        private static IEnumerable<string> CssParDefaut(string nomTemplate)
        {
            return EnumererFichiersRacineTemplate(nomTemplate, ".css");
        }

        private static IEnumerable<string> JsParDefaut(string nomTemplate)
        {
            return EnumererFichiersRacineTemplate(nomTemplate, ".js");
        }

        /// <summary>
        /// Lists files sitting directly in the requested template folder with the given extension,
        /// excluding shared. For example, "style.css" and "print.theme.css" are kept, while
        /// "images.bg.css" becomes "images/bg.css" and is skipped. Results are sorted
        /// case-insensitively, so tag order does not depend on resource order.
        /// </summary>
        private static IEnumerable<string> EnumererFichiersRacineTemplate(string nomTemplate, string extension)
        {
            string tmpl = NormaliserNomTemplate(nomTemplate);
            if (string.IsNullOrWhiteSpace(extension)) return Enumerable.Empty<string>();

            var res = new List<string>();

            // UNIQUEMENT le template demandé (pas de fuite depuis shared/)
            foreach (AssetEmbarque a in EnumererAssetsEmbarques(tmpl))
            {
                // A '/' means the asset sits in a subfolder such as images/, so it is not a root
                // file.
                if (a.CheminRelatif.IndexOf('/') >= 0) continue;
                if (!a.CheminRelatif.EndsWith(extension, StringComparison.OrdinalIgnoreCase)) continue;

                if (a.CheminRelatif.Equals("body.html", StringComparison.OrdinalIgnoreCase)) continue;
                if (a.CheminRelatif.Equals("document.html", StringComparison.OrdinalIgnoreCase)) continue;
                if (a.CheminRelatif.Equals("footer.html", StringComparison.OrdinalIgnoreCase)) continue;

                res.Add(a.CheminRelatif);
            }

            return res.OrderBy(x => x, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Recreates the relative path under the destination with the platform separator, creating
        /// subfolders as needed; an existing file is overwritten.
        /// </summary>
        private static void EcrireAssetSurDisque(string dossierDestination, AssetEmbarque asset)
        {
            if (asset == null || asset.Bytes == null) return;

            string relatif = asset.CheminRelatif.Replace('/', Path.DirectorySeparatorChar);
            string chemin = Path.Combine(dossierDestination, relatif);

            string dossier = Path.GetDirectoryName(chemin);
            if (!string.IsNullOrWhiteSpace(dossier))
            {
                Directory.CreateDirectory(dossier);
            }

            File.WriteAllBytes(chemin, asset.Bytes);
        }

        /// <summary>
        /// A lazy iterator: resources are matched and read only as the caller enumerates, and each
        /// stream is disposed when enumeration moves on or stops. Matching uses IndexOf on the
        /// first occurrence of the token and tries the TemplatesEditions form before Templates. The
        /// trailing '.' keeps template "grand" from matching "grandlivre" resources.
        /// </summary>
        private static IEnumerable<AssetEmbarque> EnumererAssetsEmbarques(string dossierLogique)
        {
            if (string.IsNullOrWhiteSpace(dossierLogique)) yield break;

            // On accepte les ressources qui contiennent le token logique
            // ex: ...TemplatesEditions.ExtraitCompte.style.css
            string token1 = ".TemplatesEditions." + dossierLogique + ".";
            string token2 = ".Templates." + dossierLogique + ".";

            for (int i = 0; i < NomsRessources.Length; i++)
            {
                string nom = NomsRessources[i];

                int idx = nom.IndexOf(token1, StringComparison.OrdinalIgnoreCase);
                int tailleToken = token1.Length;

                if (idx < 0)
                {
                    idx = nom.IndexOf(token2, StringComparison.OrdinalIgnoreCase);
                    tailleToken = token2.Length;
                }

                if (idx < 0) continue;

                // Chemin relatif après le token
                string apresToken = nom.Substring(idx + tailleToken);

                // Exclut les templates racines qui sont gérés à part
                if (apresToken.Equals("document.html", StringComparison.OrdinalIgnoreCase)) continue;
                if (apresToken.Equals("body.html", StringComparison.OrdinalIgnoreCase)) continue;
                if (apresToken.Equals("footer.html", StringComparison.OrdinalIgnoreCase)) continue;

                string cheminRelatif = ConvertirApresTokenEnCheminRelatif(apresToken);

                using (Stream st = AssemblyRessources.GetManifestResourceStream(nom))
                {
                    if (st == null) continue;

                    using (var ms = new MemoryStream())
                    {
                        st.CopyTo(ms);
                        // The whole resource is copied into memory, so the yielded asset no longer
                        // depends on the stream.
                        yield return new AssetEmbarque(cheminRelatif, ms.ToArray());
                    }
                }
            }
        }


        /// <summary>
        /// Convertit le nom d'une ressource embarquée en chemin relatif comme dans le dossier template.
        /// </summary>
        /// <param name="apresToken"></param>
        /// <returns></returns>
        private static string ConvertirApresTokenEnCheminRelatif(string apresToken)
        {
            // Null becomes empty, and a non-null blank value is returned unchanged.
            if (string.IsNullOrWhiteSpace(apresToken)) return apresToken ?? string.Empty;

            // Séparation sur les points
            if (apresToken.IndexOf('.') < 0) return apresToken;

            string[] parts = apresToken.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            // One or two parts, such as "style.css", already form a plain file name.
            if (parts.Length <= 2) return apresToken;

            // Exemple:
            //   images.arrow.png
            // Il devient:
            //   images/arrow.png
            string premier = parts[0];
            string[] dossiersAssets = { "images", "img", "fonts", "font", "assets", "static" };
            // Only these first segments are treated as folders, so "css.print.css" is returned
            // unchanged and stays a root file.
            if (!dossiersAssets.Any(x => x.Equals(premier, StringComparison.OrdinalIgnoreCase)))
            {
                return apresToken;
            }

            int last = parts.Length - 1;
            // The last two parts are taken as name and extension, so "images.arrow.small.png"
            // becomes "images/arrow/small.png".
            string fichier = parts[last - 1] + "." + parts[last];

            // 3 parties: images.arrow.png => images/arrow.png
            if (parts.Length == 3)
            {
                return parts[0] + "/" + fichier;
            }

            // 4+ parties: images.icones.arrow.png => images/icones/arrow.png
            var sb = new StringBuilder();
            for (int i = 0; i < parts.Length - 2; i++)
            {
                if (i > 0) sb.Append('/');
                sb.Append(parts[i]);
            }

            sb.Append('/');
            sb.Append(fichier);
            return sb.ToString();
        }

    }
}

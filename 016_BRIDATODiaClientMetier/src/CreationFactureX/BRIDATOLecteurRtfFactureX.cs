namespace BRIDATO.DiaClient.Metier.CreationFactureX;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

/// <summary>
/// Conversion d'un document RTF en texte brut.
/// </summary>
/// <remarks>
/// La lecture est volontairement tolérante : expression inconnue → passée outre, accolade
/// déséquilibrée → le reste est lu quand même.
/// </remarks>
internal static class BRIDATOLecteurRtfFactureX
{
    /// <summary>
    /// Destinations dont le contenu ne fait pas partie du texte affiché (table des polices,
    /// couleurs, styles, propriétés du document…). Une expression marquée \* y équivaut.
    /// </summary>
    private static readonly HashSet<string> _destinationsIgnorees = new(StringComparer.Ordinal)
    {
        "fonttbl", "colortbl", "stylesheet", "info", "pict", "object",
        "header", "headerl", "headerr", "headerf", "footer", "footerl", "footerr", "footerf",
        "footnote", "listtable", "listoverridetable", "rsidtbl", "generator", "themedata",
        "colorschememapping", "latentstyles", "datastore", "xmlnstbl", "filetbl", "revtbl"
    };

    /// <summary>
    /// Expressions traduites par un caractère de séparation.
    /// </summary>
    private static readonly HashSet<string> _separateurs = new(StringComparer.Ordinal)
    {
        "par", "line", "tab", "cell", "row", "sect", "page", "emspace", "enspace", "qmspace"
    };

    /// <summary>
    /// Extrait le texte d'un contenu RTF : le formatage est retiré et les espaces successifs
    /// sont repliés sur une seule espace.
    /// </summary>
    /// <param name="rtf">Contenu du fichier RTF.</param>
    /// <returns>Texte extrait. Peut être vide en cas d'entrée vide.</returns>
    public static string ConvertirEnTexte(string rtf)
    {
        LectureRtf lecture = new();
        Stack<EtatGroupe> pile = new();

        int position = 0;
        while (position < rtf.Length)
        {
            char caractere = rtf[position];

            switch (caractere)
            {
                case '{':
                    pile.Push(new EtatGroupe { Ignore = lecture.Ignore, CaracteresRepli = lecture.CaracteresRepli });
                    position++;
                    break;

                case '}':
                    // Un écart d'accolades (RTF abîmé) ne doit pas empêcher de lire le reste.
                    if (pile.Count > 0)
                    {
                        EtatGroupe precedent = pile.Pop();
                        lecture.Ignore = precedent.Ignore;
                        lecture.CaracteresRepli = precedent.CaracteresRepli;
                    }
                    position++;
                    break;

                case '\\':
                    position = LireControle(rtf, position + 1, lecture);
                    break;

                case '\r':
                case '\n':
                    // Les retours à la ligne du fichier lui-même n'ont pas de sens : seul le
                    // formateur \par porte le sens d'un retour à la ligne.
                    position++;
                    break;

                default:
                    lecture.Ajouter(caractere);
                    position++;
                    break;
            }
        }

        // Separators, tabs and any whitespace run collapse to one space and the ends are trimmed,
        // so "a\par\par b" gives "a b". rtf must not be null; an empty string yields an empty
        // string.
        return _espaces.Replace(lecture.Texte.ToString(), " ").Trim();
    }

    /// <summary>
    /// Lit une expression commençant au caractère suivant l'antislash et retourne la position du
    /// premier caractère non consommé.
    /// </summary>
    private static int LireControle(string rtf, int position, LectureRtf lecture)
    {
        if (position >= rtf.Length)
        {
            return position;
        }

        char premier = rtf[position];

        if (EstLettre(premier))
        {
            return LireMotControle(rtf, position, lecture);
        }

        switch (premier)
        {
            case '\'':
                // Caractère sous forme \'hh : la valeur est un code de la page Windows-1252.
                if (position + 2 < rtf.Length
                    && int.TryParse(rtf.Substring(position + 1, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out int valeur))
                {
                    char correspondance = Windows1252(valeur);
                    // \'00 also maps to NUL, so it is handled like an unassigned code.
                    if (correspondance == default)
                    {
                        // Caractère absent de la page de code : son repli Unicode éventuel doit
                        // disparaître avec lui.
                        lecture.SauterRepli();
                    }
                    else
                    {
                        lecture.Ajouter(correspondance);
                    }
                }
                // Always advances past the quote and two characters, even when they are not hex
                // digits, so \'zz drops both letters.
                return position + 3;

            case '*':
                // Symbole de destination facultative non reconnu.
                lecture.Ignore = true;
                return position + 1;

            case '\\':
            case '{':
            case '}':
                lecture.Ajouter(premier);
                return position + 1;

            case '~':
                lecture.Ajouter(' ');
                return position + 1;

            case '_':
                lecture.Ajouter('-');
                return position + 1;

            case '\r':
            case '\n':
                // Antislash suivi d'un retour à la ligne : équivaut à un séparateur.
                lecture.AjouterSeparateur();
                return position + 1;

            default:
                // Autre spécial (\-, \|…) : sans conséquence pour la lecture du texte.
                return position + 1;
        }
    }

    /// <summary>
    /// Lit une expression alphabétique : mot de contrôle, valeur numérique éventuelle, et espace
    /// délimiteur éventuel.
    /// </summary>
    private static int LireMotControle(string rtf, int debut, LectureRtf lecture)
    {
        int position = debut;
        while (position < rtf.Length && EstLettre(rtf[position]))
        {
            position++;
        }
        string mot = rtf.Substring(debut, position - debut);

        int debutValeur = position;
        if (position < rtf.Length && (rtf[position] == '-' || char.IsDigit(rtf[position])))
        {
            position++;
            while (position < rtf.Length && char.IsDigit(rtf[position]))
            {
                position++;
            }
        }
        // Parsing fails for an empty value or a lone "-", which leaves aValeur false. Only one
        // space is taken as the delimiter; any further spaces are text.
        bool aValeur = int.TryParse(rtf.Substring(debutValeur, position - debutValeur), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int valeur);

        if (position < rtf.Length && rtf[position] == ' ')
        {
            position++;
        }

        if (_separateurs.Contains(mot))
        {
            lecture.AjouterSeparateur();
        }
        else if (mot == "u" && aValeur)
        {
            // Caractère Unicode ; il est suivi de caractères de repli (\uc) à sauter.
            lecture.Ajouter((char)(valeur < 0 ? valeur + 0x10000 : valeur));
            lecture.CaracteresRepliASauter = lecture.CaracteresRepli;
        }
        else if (mot == "uc" && aValeur)
        {
            lecture.CaracteresRepli = valeur;
        }
        else if (_destinationsIgnorees.Contains(mot))
        {
            // Sets the skip flag only for the rest of the enclosing group, because the closing
            // brace restores the saved state.
            lecture.Ignore = true;
        }

        return position;
    }

    /// <summary>
    /// Traduit un code de la page de code Windows-1252 (128–159 : les caractères imprimables que
    /// l'Unicode n'occupe pas à la même place que l'ISO-8859-1). Les autres codes sont identiques
    /// en Unicode. Retourne la valeur NUL quand la page ne connaît pas le code.
    /// </summary>
    private static char Windows1252(int code)
    {
        // Codes below 128 and from 160 to 255 are returned unchanged. Two hex digits cap the code
        // at 255. For example, \'80 gives index 0, the euro sign.
        if (code < 128 || code > 159)
        {
            return (char)code;
        }
        return _windows1252[code - 128];
    }

    /// <summary>
    /// Caractères 128 à 159 de la page de code Windows-1252 ; default là où la page est vide.
    /// </summary>
    private static readonly char[] _windows1252 =
    [
        '€', default, '‚', 'ƒ', '„', '…', '†', '‡', 'ˆ', '‰', 'Š', '‹', 'Œ', default, 'Ž', default,
        default, '‘', '’', '“', '”', '•', '–', '—', '˜', '™', 'š', '›', 'œ', default, 'ž', 'Ÿ'
    ];

    /// <summary>
    /// Espaces internes de toute amplitude repliés sur une seule espace.
    /// </summary>
    private static readonly Regex _espaces = new(@"\s+", RegexOptions.Compiled);

    private static bool EstLettre(char caractere)
    {
        return caractere is >= 'a' and <= 'z' or >= 'A' and <= 'Z';
    }

    /// <summary>
    /// État de la lecture en cours : texte produit, destination ignorée et caractères de repli
    /// Unicode.
    /// </summary>
    private sealed class LectureRtf
    {
        /// <summary>
        /// Texte en cours de lecture.
        /// </summary>
        public StringBuilder Texte { get; } = new();

        /// <summary>
        /// Indique si le texte courant doit être omis (destination non reconnue).
        /// </summary>
        public bool Ignore { get; set; }

        /// <summary>
        /// Nombre de caractères de repli restant à sauter à la suite d'un caractère \u.
        /// </summary>
        public int CaracteresRepliASauter { get; set; }

        /// <summary>
        /// Nombre de caractères de repli en cours (\uc, 1 par défaut).
        /// </summary>
        public int CaracteresRepli { get; set; } = 1;

        /// <summary>
        /// Ajoute un caractère, sauf s'il faut l'ignorer.
        /// </summary>
        public void Ajouter(char caractere)
        {
            // Fallback characters are consumed before the skip test, so they are counted even
            // inside ignored groups. Escaped \\, \{ and \} also count as fallback characters.
            if (CaracteresRepliASauter > 0)
            {
                CaracteresRepliASauter--;
                return;
            }

            if (!Ignore)
            {
                Texte.Append(caractere);
            }
        }

        /// <summary>
        /// Consomme un caractère de repli sans rien écrire.
        /// </summary>
        public void SauterRepli()
        {
            // An unmapped \'hh code still uses up one fallback slot, but produces no output.
            if (CaracteresRepliASauter > 0)
            {
                CaracteresRepliASauter--;
            }
        }

        /// <summary>
        /// Ajoute un caractère séparateur sauf s'il faut l'ignorer.
        /// </summary>
        public void AjouterSeparateur()
        {
            if (!Ignore)
            {
                Texte.Append(' ');
            }
        }
    }

    /// <summary>
    /// État de lecture d'un groupe, sauvegardé à chaque ouverture d'accolade.
    /// </summary>
    private struct EtatGroupe
    {
        public bool Ignore;
        public int CaracteresRepli;
    }
}

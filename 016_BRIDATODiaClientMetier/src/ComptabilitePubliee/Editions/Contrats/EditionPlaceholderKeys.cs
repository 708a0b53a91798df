/*
 * Gathers the HTML placeholder keys as const strings, so builders and renderers in this assembly
 * refer to one name per slot. Because they are constants, each value is copied into every place
 * that uses it at compile time, and changing a key means rebuilding those users.
 */
namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats;

/// <summary>
/// Cles de placeholders HTML partagees entre constructeur et rendu.
/// </summary>
internal static class EditionPlaceholderKeys
{
    /// <summary>
    /// Document-level slots: title, body, stylesheet links and scripts.
    /// </summary>
    public const string DocumentTitle = "TITLE";
    public const string DocumentBody = "BODY";
    public const string DocumentCssLinks = "CSS_LINKS";
    public const string DocumentJsScripts = "JS_SCRIPTS";

    /// <summary>
    /// Header fields printed at the top of an edition.
    /// </summary>
    public const string Societe = "SOCIETE";
    public const string Titre = "TITRE";
    public const string EditionProvisoire = "EDITION_PROVISOIRE";
    public const string Periode = "PERIODE";
    public const string Devise = "DEVISE";
    public const string PrintedAt = "PRINTED_AT";
    public const string ChoixLettrage = "CHOIX_LETTRAGE";

    /// <summary>
    /// Main content, and the markup used when there is nothing to show.
    /// </summary>
    public const string ContentHtml = "CONTENT_HTML";
    public const string EmptyStateHtml = "EMPTY_STATE_HTML";

    /// <summary>
    /// Title and labels for the five ageing buckets, numbered 1 to 5.
    /// </summary>
    public const string AgeGroupTitle = "AGE_GROUP_TITLE";
    public const string AgeLabel1 = "AGE_LABEL_1";
    public const string AgeLabel2 = "AGE_LABEL_2";
    public const string AgeLabel3 = "AGE_LABEL_3";
    public const string AgeLabel4 = "AGE_LABEL_4";
    public const string AgeLabel5 = "AGE_LABEL_5";

    /// <summary>
    /// Generic column slots numbered 1 to 5.
    /// </summary>
    public const string Col1 = "COL_1";
    public const string Col2 = "COL_2";
    public const string Col3 = "COL_3";
    public const string Col4 = "COL_4";
    public const string Col5 = "COL_5";
}

/*
 * Describes an edition to produce: the document, output flags, template name and dossier context
 * sit in the non-generic base, and the typed parameters sit in the generic subclass. PDF output is
 * on and CSV output is off unless changed.
 */
using System;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats
{
    public abstract class EditionRequestBase
    {
        public EditionDocument Document { get; set; }
        public bool GenerateCsv { get; set; }

        public string TemplateName { get; set; } = string.Empty;
        public bool GeneratePdf { get; set; } = true;

        // Contexte du dossier transmis aux traitements
        public ContexteEditionICompte Contexte { get; set; }
    }

    public sealed class EditionRequest<TParams> : EditionRequestBase
        where TParams : class
    {
        public TParams Params { get; set; }

        public EditionRequest(EditionDocument document, TParams @params)
        {
            Document = document;
            // Params is mandatory, while Contexte is not set here and stays null until assigned.
            Params = @params ?? throw new ArgumentNullException(nameof(@params));
        }
    }
}

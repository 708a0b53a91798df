/*
 * Immutable holder tying an envelope id to a numeric transaction type and a collaborator code.
 * Values are stored as given, with no checks.
 */
namespace BRIDATO.DiaClient.Metier.DocuSign.Modeles
{
    public class InfoSignatureDaa
    {
        public string EnvelopeId { get; }
        public int TypeTransaction { get; }
        public string CodeCollaborateur { get; }

        public InfoSignatureDaa(string envelopeId, int typeTransaction, string codeCollaborateur)
        {
            EnvelopeId = envelopeId;
            TypeTransaction = typeTransaction;
            CodeCollaborateur = codeCollaborateur;
        }
    }
}

/*
 * Immutable answer to whether the current collaborator is signed in to DocuSign, with the account
 * email when known and the seconds left. NonAuthentifie is a single shared instance holding false,
 * null and 0.
 */
namespace BRIDATO.DiaClient.Metier.DocuSign.Modeles
{
    public class InfoAuthDocuSign
    {
        public bool Authentifie { get; }
        public string Email { get; }
        public int SecondesAvantExpiration { get; }

        public InfoAuthDocuSign(bool authentifie, string email, int secondesAvantExpiration)
        {
            Authentifie = authentifie;
            Email = email;
            SecondesAvantExpiration = secondesAvantExpiration;
        }

        public static InfoAuthDocuSign NonAuthentifie { get; } = new InfoAuthDocuSign(false, null, 0);
    }
}

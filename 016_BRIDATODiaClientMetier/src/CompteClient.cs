/*
 * Holds a client account's code and label, plus the code of the collective account it is attached
 * to. The constructor sets them, and plain properties change them with no validation.
 */
namespace BRIDATO.DiaClient.Metier
{
    public class CompteClient
    {
        private string _code;
        private string _libelle;
        private string _codeCollectifRattache;

        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        public string Libelle
        {
            get { return _libelle; }
            set { _libelle = value; }
        }

        public string CodeCollectifRattache
        {
            // The collective account is referenced only by its code string; nothing here checks
            // that it exists.
            get { return _codeCollectifRattache; }
            set { _codeCollectifRattache = value; }
        }

        public CompteClient(string code, string libelle, string codeCollectifRattache)
        {
            _code = code;
            _libelle = libelle;
            _codeCollectifRattache = codeCollectifRattache;
        }
    }
}

/*
 * Holds a collective client account's code and label, set in the constructor and changeable
 * through plain properties that do no validation.
 */
namespace BRIDATO.DiaClient.Metier
{
    public class CompteClientCollectif
    {
        private string _code;
        private string _libelle;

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

        public CompteClientCollectif(string code, string libelle)
        {
            _code = code;
            _libelle = libelle;
        }
    }
}

/*
 * Holds an accounting file's code and company name, set in the constructor and changeable through
 * plain properties with no validation or defaults.
 */
namespace BRIDATO.DiaClient.Metier
{
    public class DossierCompta
    {
        private string _code;
        private string _raisonSociale;
        
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        public string RaisonSociale
        {
            get { return _raisonSociale; }
            set { _raisonSociale = value; }
        }
        
        public DossierCompta(string code, string raisonSociale)
        {
            _code = code;
            _raisonSociale = raisonSociale;
        }
    }
}

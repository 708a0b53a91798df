/*
 * Contract for reading parameter records as an array and storing one value under a section, key
 * and two codes.
 */
namespace BRIDATO.Util.Parametres
{
    public interface IACDParametres
    {
        IACDEnrParametre[] recupParametres();
        void setParam(string sSection, string sCle, string sCodeCollab, string sCodeSociete, string sValeur);
    }
}

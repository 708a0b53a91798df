// Stand-in for two imports of the payroll engine (vendor assembly BRIDATO.PaieExpert) that 001's
// teledeclaration calls on the returns it downloads: the work-accident rates (CRM nature 34) and
// the withholding-tax rates (CRM nature 94). The engine is not rebuilt: the file is only checked.
using System.IO;
using BRIDATO.DiaClient.Metier;

namespace BRIDATO.PaieExpert.Metier
{
    public class BRIDATOMetierAccident_travail
    {
        public BRIDATOMetierAccident_travail(BRIDATOBddDiaClientCnx cnxDia) { }

        public void ImporterFichierCRM34(string fichier, bool depuisService)
        {
            if (!File.Exists(fichier)) throw new FileNotFoundException("CRM introuvable", fichier);
        }
    }
}

namespace BRIDATO.PaieExpert.Metier.Dgfip
{
    public class BRIDATOMetierDgfip
    {
        public BRIDATOMetierDgfip(BRIDATOBddDiaClientCnx cnxDia) { }

        public void ImporterTauxPasPeriodeEnCours(string fichier, bool depuisService)
        {
            if (!File.Exists(fichier)) throw new FileNotFoundException("CRM introuvable", fichier);
        }
    }
}

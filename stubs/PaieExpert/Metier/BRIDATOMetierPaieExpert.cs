// Stand-in for BRIDATO.PaieExpert.Metier.BRIDATOMetierPaieExpert of the payroll engine (vendor
// assembly): creating it creates or updates the payroll base of the current file.
using BRIDATO.DiaClient.Metier;

namespace BRIDATO.PaieExpert.Metier
{
    public class BRIDATOMetierPaieExpert : BRIDATOMetierBddPaie
    {
        public BRIDATOMetierPaieExpert(BRIDATOBddDiaClientCnx cnxDia) : base(cnxDia)
        {
            MettreAJourBasePaie();
        }
    }
}

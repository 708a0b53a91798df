/*
 * Adds the "Télédéclarations" folder under the root "BRIDATO Paie" folder by extending the load
 * and reset chain of the payroll base class.
 */
using BRIDATO.DiaClient.Gestion;

namespace BRIDATO.DiaClient.Metier.BridatoPaie.GED
{
    public abstract class BRIDATOMetierGedTeledeclaration : BRIDATOMetierGedPaie
    {
        /// <summary>
        /// Stays null until loaded; subclasses use its idId as the parent of their own folders.
        /// </summary>
        protected BRIDATOEnrArboged pcBRIDATOPaie_Teledeclaration;

        public BRIDATOMetierGedTeledeclaration(BRIDATOBddDiaClientCnx cnxDia) : base(cnxDia) { }

        protected override void SurChargerLesPlansDeClassement()
        {
            base.SurChargerLesPlansDeClassement();

            // pcBRIDATOPaie is set only by the base call above, so that call must stay first.
            pcBRIDATOPaie_Teledeclaration = TrouverOuCreerPlanClassement(pcBRIDATOPaie.idId, "Télédéclarations");
        }

        /// <summary>
        /// Clears this level first and then lets the base clear the root folder and the loaded
        /// flag.
        /// </summary>
        protected override void LibererLesPlansDeClassement()
        {
            pcBRIDATOPaie_Teledeclaration = null;
            base.LibererLesPlansDeClassement();
        }
    }
}

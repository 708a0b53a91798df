/*
 * Adds a private nested enumeration to the partial ACDiCompteMetier class, so only code inside
 * that class can use it; it lists four ways of choosing an end date.
 */
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Entites.API;
using TALRAVEX;
using Bridato.UtilsDivers;
using static BRIDATO.ICompte.Gestion.Entites.Enums.Facture;
using BRIDATO.DiaClient.Metier.iCompte.MetierCom;

namespace BRIDATO.DiaClient.Metier.iCompte
{
    public partial class ACDiCompteMetier: IACDiCompteMetier, IACDiCompteMetierBase, IACDIcompteMetierAPI
    {

        #region Enumerations

        /// <summary>
        /// Four members with default underlying values 0 to 3 in declaration order: the current
        /// day, then three end-of-fiscal-year choices.
        /// </summary>
        private enum ChoixDateFin
        {
            DateDuJour,
            DateFinExerciceN,
            DateFinExerciceNP1,
            DateFinExerciceNM1,
        }
        #endregion

    }
}

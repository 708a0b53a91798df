/*
 * Holds the intermediate Echeancier listing: the account type and the ordered rows that
 * EcheancierHtmlTableConstructeur walks to build the HTML.
 */
using System.Collections.Generic;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs.Commun;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.DTO;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs.Echeancier
{
    #region EcheancierModeleImpression

    /// <summary>
    /// Modèle métier intermédiaire du listing Échéancier avant construction HTML.
    /// </summary>
    internal sealed class EcheancierModeleImpression
    {
        public EditionComptesType TypeComptes { get; set; }

        /// <summary>
        /// Starts as an empty list, but the setter can assign null; the HTML builder returns an
        /// empty string for a null or empty list.
        /// </summary>
        public List<EcheancierLigneDto> Lignes { get; set; } = new List<EcheancierLigneDto>();
    }

    #endregion

}

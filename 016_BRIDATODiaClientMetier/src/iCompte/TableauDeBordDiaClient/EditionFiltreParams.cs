using System;

namespace BRIDATO.DiaClient.Metier.iCompte.TableauDeBordDiaClient
{
    /// <summary>
    /// Paramètres du filtre d'un état comptable.
    /// </summary>
    public class EditionFiltreParams
    {
        /// <summary>
        /// Répertoire où est situé le programme CDE.
        /// </summary>
        public string RepertoireCDE { get; set; } = "";

        /// <summary>
        /// Date de début de la période comptable examinée.
        /// </summary>
        public DateTime DateDebut { get; set; }

        /// <summary>
        /// Date de fin de la période comptable examinée.
        /// </summary>
        public DateTime DateFin { get; set; }

        /// <summary>
        /// Destination de l'état.
        /// </summary>
        public string Destination { get; set; } = "";

        /// <summary>
        /// Type de l'état.
        /// </summary>
        public string Type { get; set; } = "";

        /// <summary>
        /// Code du compte comptable par lequel débute le filtre.
        /// </summary>
        public string CptDeb { get; set; } = "";

        /// <summary>
        /// Code du compte comptable par lequel se termine le filtre.
        /// </summary>
        public string CptFin { get; set; } = "";

        /// <summary>
        /// Inclure ou non les comptes non mouvementés.
        /// </summary>
        public bool InclCptNonMvtes { get; set; } = true;

        /// <summary>
        /// Inclure ou non les écritures à nouveau.
        /// </summary>
        public bool InclEcrANouv { get; set; } = true;

        /// <summary>
        /// Éviter ou non les comptes soldés.
        /// </summary>
        public bool EviterCptSolde { get; set; } = true;

        /// <summary>
        /// Choix de sélection des comptes soldés.
        /// </summary>
        public int ChoixCompteSolde { get; set; }

        /// <summary>
        /// Code du compte clients par lequel débute le filtre.
        /// </summary>
        public string CptClientDeb { get; set; } = "";

        /// <summary>
        /// Code du compte clients par lequel se termine le filtre.
        /// </summary>
        public string CptClientFin { get; set; } = "";

        /// <summary>
        /// Code du compte fournisseurs par lequel débute le filtre.
        /// </summary>
        public string CptFournisseurDeb { get; set; } = "";

        /// <summary>
        /// Code du compte fournisseurs par lequel se termine le filtre.
        /// </summary>
        public string CptFournisseurFin { get; set; } = "";

        /// <summary>
        /// Code du compte généraux par lequel débute le filtre.
        /// </summary>
        public string CptGenerauxDeb { get; set; } = "";

        /// <summary>
        /// Code du compte généraux par lequel se termine le filtre.
        /// </summary>
        public string CptGenerauxFin { get; set; } = "";
    }
}

/*
 * Holds supervisor-side indicator data: an indicator definition built from an enum value, its
 * values per address, and the grouping of indicators into displayed charts. The indicator
 * constructor fills its classification from the attribute attached to the enum value and leaves
 * the representation, description, per-address list and parameters for callers to set.
 */
using BRIDATO.DiaClient.Metier.Hyperviseur.Attribut;
using BRIDATO.DiaClient.Metier.Hyperviseur.Enum;
using BRIDATO.DiaClient.Metier.Hyperviseur.Superviseur.Enum;
using System;
using System.Collections.Generic;

namespace BRIDATO.DiaClient.Metier.Hyperviseur.Objet
{
    [Serializable]
    public class BRIDATOObjetIndicateur
    {
        #region Propriétés

        public BRIDATOEnumIndicateur Identifiant;

        public BRIDATOEnumIndicateurProduction TypeProduction;

        public string Libelle { get; set; }

        public string Description { get; set; }

        public BRIDATOObjetIndicateurRepresentation Representation;

        public BRIDATOEnumIndicateurGroupeVisuel GroupeVisuel;

        public BRIDATOEnumIndicateurGroupeFonctionnel GroupeFonctionnel;

        public BRIDATOEnumProductionModule Module { get; set; }

        public List<BRIDATOObjetIndicateurAdresse> IndicateursAdresses;

        public Dictionary<string, string> Parametres;
        #endregion

        #region Méthodes
        public BRIDATOObjetIndicateur(BRIDATOEnumIndicateur indicateur)
        {
            // Both groups, the module and the production come from the attribute looked up for the
            // indicator rather than from arguments, and the label is the enum value's description
            // text.
            BRIDATOAttributIndicateur attribut = BRIDATOAttributIndicateur.RecupererAttribut(indicateur);
            Identifiant = indicateur;
            Libelle = BRIDATO.Util.BRIDATOChaine.getEnumDescription(indicateur);
            GroupeFonctionnel = attribut.GroupeFonctionnel;
            GroupeVisuel = attribut.GroupeVisuel;

            Module = attribut.Module;
            TypeProduction = attribut.Production;
        }
        #endregion
    }

    [Serializable]
    public class BRIDATOObjetIndicateurAdresse
    {
        #region Propriétés

        public long IdAdresse { get; set; }

        /// <summary>
        /// An address can show a label made of several strings, and keeps both an int Valeur and a
        /// ValeurTexte.
        /// </summary>
        public List<string> Libelle;

        public int Valeur { get; set; }

        public string ValeurTexte { get; set; }

        public BRIDATOEnumIndicateurAlerte Etat { get; set; }

        public Dictionary<string, string> Parametres;

        public BRIDATOEnumIndicateurStatut Statut;
        #endregion
    }

    [Serializable]
    public class BRIDATOObjetGraphiqueSuperviseur
    {
        #region Propriétés

        public List<BRIDATOEnumIndicateur> Identifiants { get; set; }

        public string Titre { get; set; }

        /// <summary>
        /// Starts at true, so a chart is shown unless a caller sets it to false.
        /// </summary>
        public bool Afficher { get; set; } = true;

        public List<BRIDATOObjetIndicateurRepresentation> Representations { get; set; }

        public BRIDATOEnumIndicateurGroupeFonctionnel GroupeFonctionnel;

        public BRIDATOEnumIndicateurGroupeVisuel GroupeVisuel;
        #endregion
    }
}

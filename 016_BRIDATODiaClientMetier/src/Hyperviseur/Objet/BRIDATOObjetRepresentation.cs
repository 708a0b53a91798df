/*
 * Describes the display shapes an indicator can take. A base class holds a label and a Type tag,
 * and the counter, histogram, pie and progress subclasses each set that tag in their constructor,
 * so code holding only the base type can read Type to know which subclass it has. The subclasses
 * carry plain data and compute nothing.
 */
using BRIDATO.DiaClient.Metier.Hyperviseur.Enum;
using System;
using System.Collections.Generic;

namespace BRIDATO.DiaClient.Metier.Hyperviseur.Objet
{
    [Serializable]
    public class BRIDATOObjetIndicateurRepresentation
    {
        #region Propriétés

        /// <summary>
        /// Public field rather than a property; each subclass constructor overwrites it, so an
        /// instance of the base class itself keeps the enum's default value.
        /// </summary>
        public BRIDATOEnumIndicateurRepresentation Type;

        public string Libelle { get; set; }
        #endregion
    }

    public class BRIDATOObjetCompteur : BRIDATOObjetIndicateurRepresentation
    {
        public BRIDATOObjetCompteur()
        {
            Type = BRIDATOEnumIndicateurRepresentation.Compteur;
        }

        public Int32 Valeur { get; set; }

        public string Icone { get; set; }
    }
}

namespace BRIDATO.DiaClient.Metier.Hyperviseur.Objet.Representation.Histogramme
{
    public class BRIDATOObjetHistogramme : BRIDATOObjetIndicateurRepresentation
    {
        #region Propriétés

        /// <summary>
        /// Each bar carries its own Valeurs array next to the shared Categories array; nothing here
        /// checks that their lengths agree.
        /// </summary>
        public List<BRIDATOObjetHistogrammeBarre> Barres { get; set; }

        public string[] Categories { get; set; }

        /// <summary>
        /// Starts as "bar", so a histogram built without setting it still has a display type.
        /// </summary>
        public string TypeAffichage { get; set; } = "bar";

        public bool Legende { get; set; }
        #endregion

        public BRIDATOObjetHistogramme()
        {
            Type = BRIDATOEnumIndicateurRepresentation.Histogramme;
        }
    }

    public class BRIDATOObjetHistogrammeBarre
    {
        public string Libelle { get; set; }

        public double[] Valeurs { get; set; }

        public string Couleur { get; set; }
    }
}

namespace BRIDATO.DiaClient.Metier.Hyperviseur.Objet.Representation.Camembert
{
    public class BRIDATOObjetCamembert : BRIDATOObjetIndicateurRepresentation
    {
        public BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumUnite Unite { get; set; }

        public List<BRIDATOObjetCamembertCategorie> Categories { get; set; }

        public bool Legende { get; set; }

        public BRIDATOObjetCamembert()
        {
            Type = BRIDATOEnumIndicateurRepresentation.Camembert;
        }
    }

    public class BRIDATOObjetCamembertCategorie
    {
        #region Propriétés

        public string Libelle { get; set; }

        /// <summary>
        /// Valeur and Pourcentage are both stored as given; nothing here derives one from the other
        /// or checks that the percentages add up to 100.
        /// </summary>
        public decimal Valeur { get; set; }

        public decimal Pourcentage { get; set; }

        public string Couleur { get; set; }
        #endregion
    }
}

namespace BRIDATO.DiaClient.Metier.Hyperviseur.Objet.Representation.Avancement
{
    public class BRIDATOObjetAvancement : BRIDATOObjetIndicateurRepresentation
    {
        #region Propriétés

        public string Couleur { get; set; }
        public decimal Pourcentage;
        #endregion

        public BRIDATOObjetAvancement()
        {
            Type = BRIDATOEnumIndicateurRepresentation.Avancement;
        }
    }
}

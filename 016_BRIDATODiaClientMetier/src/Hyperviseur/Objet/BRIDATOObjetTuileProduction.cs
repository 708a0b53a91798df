using BRIDATO.DiaClient.Gestion.Objet;
using BRIDATO.DiaClient.Gestion.Tuiles.Enum;
using BRIDATO.DiaClient.Gestion.Util;
using BRIDATO.DiaClient.Metier.Hyperviseur.Enum;

namespace BRIDATO.DiaClient.Metier.Hyperviseur.Objet
{
    /// <summary>
    /// Describes one launcher tile: its labels, logo path, group and description are all fixed by
    /// the production passed to the constructor.
    /// </summary>
    public class BRIDATOObjetTuileProduction
    {
        #region Propriétés

        /// <summary>
        /// Production associée à la tuile.
        /// </summary>
        public BRIDATOEnumTuileProduction Production { get; set; }

        /// <summary>
        /// Le groupe permettant de classifier la tuile (tuiles distinctes & tuiles autonomes visible à la fois).
        /// </summary>
        public BRIDATOEnumTuileGroupe Groupe { get; set; }

        /// <summary>
        /// Première partie du libellé de la tuile.
        /// </summary>
        public string LibelleHaut { get; set; }

        /// <summary>
        /// Seconde partie du libellé de la tuile.
        /// </summary>
        public string LibelleBas { get; set; }

        /// <summary>
        /// Chemin de l'image de la tuile.
        /// </summary>
        public string UrlImage { get; set; }

        /// <summary>
        /// Desciption de la tuile.
        /// </summary>
        public string Description { get; set; }
        #endregion

        #region Méthodes

        /// <summary>        
        /// Cet objet sert à ajouter des informations sur une production (c'est à dire une tuile associée produit).
        /// </summary>        
        public BRIDATOObjetTuileProduction(BRIDATOEnumTuileProduction production, BRIDATOBddDiaClientCnx cnx)
        {
            Production = production;

            // Productions with no case here leave every label, the image, the group and the
            // description at null or the enum default; the connection argument is never read.
            switch (production)
            {
                case BRIDATOEnumTuileProduction.Ged:
                    LibelleHaut = "BRIDATO";
                    LibelleBas = "GRC / GED";
                    UrlImage = "IxviNex/Content/Images/Logos/ged.png";
                    Groupe = BRIDATOEnumTuileGroupe.Administration;
                    Description = "Accès au logiciel BRIDATO GRD/GED. En dehors de votre infrastructure c’est l’accès i-Ged qui sera proposé.";
                    break;
                case BRIDATOEnumTuileProduction.Compta:
                    LibelleHaut = "BRIDATO";
                    LibelleBas = "Compta";
                    UrlImage = "IxviNex/Content/Images/Logos/comptabilite.png";
                    Groupe = BRIDATOEnumTuileGroupe.Comptabilite;
                    Description = "Accès au logiciel BRIDATO Comptabilité. En dehors de votre infrastructure c’est l’accès i-Comptes qui sera proposé.";
                    break;
                case BRIDATOEnumTuileProduction.Paie:
                    LibelleHaut = "BRIDATO";
                    LibelleBas = "Paie";
                    UrlImage = "IxviNex/Content/Images/Logos/paie.png";
                    Groupe = BRIDATOEnumTuileGroupe.Paie;
                    Description = "Accès au logiciel BRIDATO Paie. En dehors de votre infrastructure c’est l’accès Paie qui sera proposé.";
                    break;
                // PaieExpert reuses the Paie logo but is classified in its own PaieExpert group.
                case BRIDATOEnumTuileProduction.PaieExpert:
                    LibelleHaut = "Paie";
                    LibelleBas = "Expert";
                    UrlImage = "IxviNex/Content/Images/Logos/paie.png";
                    Groupe = BRIDATOEnumTuileGroupe.PaieExpert;
                    Description = "Accès au logiciel BRIDATO Paie Expert. En dehors de votre infrastructure c’est l’accès Paie qui sera proposé.";
                    break;
                // GestionInterne, IIxviNex and Rca set no Description, so it stays null for
                // those tiles.
                case BRIDATOEnumTuileProduction.GestionInterne:
                    LibelleHaut = "BRIDATO";
                    LibelleBas = "GI";
                    UrlImage = "IxviNex/Content/Images/Logos/diaclient.png";
                    Groupe = BRIDATOEnumTuileGroupe.GestionInterne;
                    break;
                case BRIDATOEnumTuileProduction.IIxviNex:
                    LibelleHaut = "Portail";
                    LibelleBas = "Client";
                    UrlImage = "IxviNex/Content/Images/Logos/iIxviNex.png";
                    Groupe = BRIDATOEnumTuileGroupe.IIxviNex;
                    break;
                case BRIDATOEnumTuileProduction.Rca:
                    LibelleHaut = "RCA";
                    LibelleBas = "Suite";
                    UrlImage = "IxviNex/Content/Images/Logos/rca.png";
                    Groupe = BRIDATOEnumTuileGroupe.Rca;
                    break;
                default:
                    break;
            }
        }
        #endregion
    }
}

/*
 * Tile settings: a publication mode, an optional value date that stays null when absent, and an
 * EcheancierDossier flag.
 */
using BRIDATO.ICompte.Gestion.Entites.Enums;
using System;

namespace BRIDATO.ICompte.Gestion.Entites.Tuiles
{
    public class Parametres
    {
        public BRIDATOEnumModePublicationiComptes ModePublicationICompte { get; set; }
        public DateTime? DateValeurICompte { get; set; }
        public bool EcheancierDossier { get; set; }
    }
}

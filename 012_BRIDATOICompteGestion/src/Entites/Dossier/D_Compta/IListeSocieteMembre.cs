using System;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    /// <summary>
    /// A member company of a tax group, holding its identity, addresses and the amounts reported on
    /// group forms.
    /// </summary>
    public interface IListeSocieteMembre
    {
        int Id { get; set; }

        /// <summary>
        /// Code de la société membre
        /// </summary>
        string DosCode { get; set; }

        /// <summary>
        /// 2072DIS Rubrique 17/18
        /// </summary>
        string DosSiren { get; set; }

        /// <summary>
        /// 2072DIS Rubrique 17/18
        /// </summary>
        string DosNic { get; set; }
        string DosRs { get; set; }

        /// <summary>
        /// cf dia. Je pense stocker le code département, même raison..
        /// </summary>
        string StaCode { get; set; }
        /// <summary>
        /// Address of the member; the Siege-suffixed fields repeat it for the head office.
        /// </summary>
        string NumVoie { get; set; }
        string NatVoie { get; set; }
        string Hameau { get; set; }
        string Cplt { get; set; }
        string CpltSiege { get; set; }
        string Postal { get; set; }
        string Bureau { get; set; }
        string Pays { get; set; }
        string NumVoieSiege { get; set; }
        string NatVoieSiege { get; set; }
        string HameauSiege { get; set; }
        string PostalSiege { get; set; }
        string BureauSiege { get; set; }
        string PaysSiege { get; set; }
        /// <summary>
        /// Direct holding rate for form 2029B.
        /// </summary>
        double TxDetDir2029b { get; set; }

        /// <summary>
        /// TxInd2029b est deprecated
        /// </summary>
        double TxDetInd2029b { get; set; }

        /// <summary>
        /// 2058CG Rubrique 4. Crédit d'Impôt
        /// </summary>
        double CreditImpot2058cg { get; set; }

        /// <summary>
        /// 2058CG Rubrique 5. Réductions d'impôt
        /// </summary>
        double RedImpot2058cg { get; set; }

        /// <summary>
        /// 2058CG Rubrique 6. Autres Crédits (Deprecated;see.A_Edition.Icompte.FormatNouvelleDeclaration2572)
        /// </summary>
        double AutresCredits2058cg { get; set; }

        /// <summary>
        /// 2058CG Rubrique 9 : avoirs fiscaux (Deprecated;see.A_Edition.Icompte.FormatNouvelleDeclaration2572)
        /// </summary>
        double AvoirsFiscaux2058cg { get; set; }

        /// <summary>
        /// 2058CG Rubrique 10. Créances cédées
        /// </summary>
        double CreancesCedees2058cg { get; set; }

        /// <summary>
        /// 2058CG Rubrique 12 Créances utilisées (Deprecated;see.A_Edition.Icompte.FormatNouvelleDeclaration2572)
        /// </summary>
        double CreancesUtilisees2058cg { get; set; }

        /// <summary>
        /// 2058.Rubrique 19. Immobilisations allouées
        /// Libellé résumé :Immobilisations antérieurement affectées au groupe et déjà imposées
        /// </summary>
        double ImmoAlloueesAnt2058sg { get; set; }

        /// <summary>
        /// 2058.Rubrique 20.Immobilisation reçues
        /// Libellé résumé :Immobilisations antérieurement reçues par le groupe et déjà imposées
        /// </summary>
        double ImmoRecuesAnt2058sg { get; set; }

        /// <summary>
        /// 2058.Rubrique 21
        /// Libellé résumé :constatées lors de la réalisation des apports partiels d'actifs (Deprecated;see.A_Edition.Icompte.FormatNouvelleDeclaration2572)
        /// </summary>
        double SubCreaDedAnt2058sg { get; set; }

        /// <summary>
        /// 2058.Rubrique 22  (Deprecated;see.A_Edition.Icompte.FormatNouvelleDeclaration2572)
        /// Libellé résumé :constatées lors de la création de la société dont les titres sont apportés
        /// </summary>
        double SubCreaNonDedAnt2058sg { get; set; }

        /// <summary>
        /// 2058.Rubrique 23  (Deprecated;see.A_Edition.Icompte.FormatNouvelleDeclaration2572)
        /// Libellé résumé :constatées lors de la réalisation des apports partiels d'actifs par des sociétés soeurs
        /// </summary>
        double SubCreaRecusAnt2058sg { get; set; }

        /// <summary>
        /// 2058.Rubrique 19. Immobilisations allouées
        /// Libellé résumé :Immobilisations allouées au cours de l'exercice
        /// </summary>
        double ImmoAllouees2058sg { get; set; }

        /// <summary>
        /// 2058.Rubrique 20 Immobiliations reçues.
        /// Libellé résumé : Immobilisations reçues au cours de l'exercice
        /// </summary>
        double ImmoRecues2058sg { get; set; }

        /// <summary>
        /// 2058.Rubrique 21 (Deprecated;see.A_Edition.Icompte.FormatNouvelleDeclaration2572)
        /// Libellé résumé : constatées lors de la réalisation d'apports partiels d'actifs internes à la société mère
        /// </summary>
        double SubCreaDed2058sg { get; set; }

        /// <summary>
        /// 2058.Rubrique 22  (Deprecated;see.A_Edition.Icompte.FormatNouvelleDeclaration2572)
        /// Libellé résumé : constatées lors de la création de la société dont les titres sont apportés au cours de l'exercice
        /// </summary>
        double SubCreaNonDed2058sg { get; set; }

        /// <summary>
        /// 2058.Rubrique 23 (Deprecated;see.A_Edition.Icompte.FormatNouvelleDeclaration2572)
        /// Libellé résumé : constatées lors de la réalisation d'apports partiels d'actifs internes au groupe
        /// </summary>
        double SubCreaRecus2058sg { get; set; }

        /// <summary>
        /// Rubrique 26
        /// </summary>
        double Benefice2058ts { get; set; }

        /// <summary>
        /// Rubrique 27
        /// </summary>
        double Deficit2058ts { get; set; }
        /// <summary>
        /// Fields without a summary carry their form number as the name suffix.
        /// </summary>
        double PmValues2058ts { get; set; }
        bool CesseeMembre { get; set; }
        double CreditImpotPv2058cg { get; set; }
        double CreditImpotFam2058cg { get; set; }
        double CreditImpotApp2058cg { get; set; }
        string AutresCreditsNat2058cg { get; set; }
        string FormJuridique { get; set; }

        /// <summary>
        /// Trie la liste des sociétés participantes. Option : R, S, M, D
        /// R  : raison sociale
        /// S : code siren
        /// M : mère et filiales
        /// D : code société interne de saisie (code dossier)
        /// </summary>
        string Tri { get; set; }

        /// <summary>
        /// Détermine si la société est à son premier exercice
        /// </summary>
        bool PremEx { get; set; }
        /// <summary>
        /// Ventil1 to Ventil3 are breakdowns for form 2058CG.
        /// </summary>
        double Ventil12058cg { get; set; }
        double Ventil22058cg { get; set; }
        double Ventil32058cg { get; set; }
        double DueN { get; set; }
        double ImputableNm1 { get; set; }
        double ImputableNm2 { get; set; }
        double ImputableNm3 { get; set; }
        /// <summary>
        /// Amounts carried from the three previous years, split between imputable and deducted from
        /// corporate tax.
        /// </summary>
        double DeduitIsNm1 { get; set; }
        double DeduitIsNm2 { get; set; }
        double DeduitIsNm3 { get; set; }
        double PmValues082058ts { get; set; }

        /// <summary>
        /// Date de début de l'exercice déclaré au 2065
        /// </summary>
        System.DateTime DebEx { get; set; }

        /// <summary>
        /// Date de fin de l'exercice déclaré au 2065
        /// </summary>
        System.DateTime FinEx { get; set; }
        double PmValues1652058ts { get; set; }
        double PmValuesAutres1652058ts { get; set; }
        double Ca2058rg { get; set; }
        /// <summary>
        /// The Np1 and 2029bbis fields repeat the current-year flags for the following year.
        /// </summary>
        bool TmpSocInter2029bbis { get; set; }
        bool CesseeMembreNp1 { get; set; }
        bool PremExNp1 { get; set; }
        double TxDetDir2029bbis { get; set; }

        /// <summary>
        /// Remplace TxInd2029bbis, deprecated
        /// </summary>
        double TxDetInd2029bbis { get; set; }
        System.DateTime DateSortie2058ifa { get; set; }
        /// <summary>
        /// Columns 1 to 5 for form 2902.
        /// </summary>
        double Col12902 { get; set; }
        double Col22902 { get; set; }
        double Col32902 { get; set; }
        double Col42902 { get; set; }
        double Col52902 { get; set; }
        double CreditImpotCompetEmploi { get; set; }

        /// <summary>
        /// Ligne 1 du formulaire 2029-B-INF-SOC
        /// </summary>
        int Lsm2029binfossoc { get; set; }

        /// <summary>
        /// Ligne 1 du formulaire 2029-B-BIS-INF-SOC
        /// </summary>
        int Lsm2029bbisinfossoc { get; set; }

        /// <summary>
        /// Impot étranger imputé sur le report 2029b-bis
        /// </summary>
        double ImpEtr2029bbis { get; set; }
        /// <summary>
        /// Flags for resetting forms 2257 and 2258.
        /// </summary>
        bool Raz2257 { get; set; }
        bool Raz2258 { get; set; }
    }
}

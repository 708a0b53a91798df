/*
 * Defines the thresholds as a single enum in which every member carries a BRIDATOAttributSeuil.
 * That attribute fixes each threshold's production area, ControleSaisie rule and MasqueSaisie mask
 * right beside its value, rather than in a separate table. The enums further down supply the
 * values those attribute properties take, and there is also BRIDATOEnumSeuilType. A threshold's
 * settings can be recovered from its enum value alone by reading the attribute, so adding a
 * threshold means adding one member with a complete attribute.
 */
using System;
using BRIDATO.DiaClient.Metier.AccueilCollaborateur.Attribut;

namespace BRIDATO.DiaClient.Metier.AccueilCollaborateur.Enum.Seuil
{
    /// <summary>
    /// Values are explicit and grouped in blocks of hundreds: 1 to 4 are GrcGed, 100 to 107
    /// GestionInterne, 200 to 212 Comptabilite and 300 to 308 Paie, while Defaut at 0 carries
    /// Comptabilite. Because each number is fixed, a new member must take a free number.
    /// Renumbering an existing member changes which threshold any stored or compared integer refers
    /// to.
    /// </summary>
    public enum BRIDATOEnumSeuil
    {
        /// <summary>
        /// Defaut is the zero value, so default(BRIDATOEnumSeuil) and an unassigned field of this
        /// type land here, with Comptabilite, AvertissementInferieurCritique and Entier.
        /// </summary>
        [BRIDATOAttributSeuil(Production = BRIDATOEnumProduction.Comptabilite, ControleSaisie = BRIDATOEnumSeuilControleSaisie.AvertissementInferieurCritique, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        Defaut = 0,

        /// <summary>
        /// Members 1 to 3 have identical attributes (GrcGed, AvertissementInferieurCritique,
        /// Entier), so only the value or the name tells them apart, not the attribute.
        /// </summary>
        [BRIDATOAttributSeuil(Production = BRIDATOEnumProduction.GrcGed, ControleSaisie = BRIDATOEnumSeuilControleSaisie.AvertissementInferieurCritique, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        PaniereNombreJoursApresDateDepot = 1,

        [BRIDATOAttributSeuil(Production = BRIDATOEnumProduction.GrcGed, ControleSaisie = BRIDATOEnumSeuilControleSaisie.AvertissementInferieurCritique, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        SignatureNombreJoursApresDateEnvoi = 2,

        [BRIDATOAttributSeuil(Production = BRIDATOEnumProduction.GrcGed, ControleSaisie = BRIDATOEnumSeuilControleSaisie.AvertissementInferieurCritique, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        ScellementNombreJoursApresDateEnvoi = 3,

        /// <summary>
        /// EvenementStatut is one of exactly two members, with SeuilISTauxNormal, whose
        /// ControleSaisie and MasqueSaisie are both Aucun. It is the only GrcGed member with those
        /// settings.
        /// </summary>
        [BRIDATOAttributSeuil(Production = BRIDATOEnumProduction.GrcGed, ControleSaisie = BRIDATOEnumSeuilControleSaisie.Aucun, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Aucun)]
        EvenementStatut = 4,

        /// <summary>
        /// Members 100 and 101 are the only GestionInterne members using
        /// CritiqueInferieurAvertissement. Members 102 to 107 all use
        /// AvertissementInferieurCritique, and the whole block uses Entier.
        /// </summary>
        [BRIDATOAttributSeuil(Production = BRIDATOEnumProduction.GestionInterne, ControleSaisie = BRIDATOEnumSeuilControleSaisie.CritiqueInferieurAvertissement, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        ChargesNombreJoursAvantDateEcheance = 100,

        [BRIDATOAttributSeuil(Production = BRIDATOEnumProduction.GestionInterne, ControleSaisie = BRIDATOEnumSeuilControleSaisie.CritiqueInferieurAvertissement, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        ObligationsNombreJoursAvantDateEcheance = 101,

        [BRIDATOAttributSeuil(Production = BRIDATOEnumProduction.GestionInterne, ControleSaisie = BRIDATOEnumSeuilControleSaisie.AvertissementInferieurCritique, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        TempsNonFactures = 102,

        [BRIDATOAttributSeuil(Production = BRIDATOEnumProduction.GestionInterne, ControleSaisie = BRIDATOEnumSeuilControleSaisie.AvertissementInferieurCritique, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        TempsBudget = 103,

        [BRIDATOAttributSeuil(Production = BRIDATOEnumProduction.GestionInterne, ControleSaisie = BRIDATOEnumSeuilControleSaisie.AvertissementInferieurCritique, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        HonorairesHorsTaxeRestantAFacturer = 104,

        [BRIDATOAttributSeuil(Production = BRIDATOEnumProduction.GestionInterne, ControleSaisie = BRIDATOEnumSeuilControleSaisie.AvertissementInferieurCritique, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        TransfertFactureNombreJoursApresEdition = 105,

        [BRIDATOAttributSeuil(Production = BRIDATOEnumProduction.GestionInterne, ControleSaisie = BRIDATOEnumSeuilControleSaisie.AvertissementInferieurCritique, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        TransfertReglementNombreJoursApresReception = 106,

        [BRIDATOAttributSeuil(Production = BRIDATOEnumProduction.GestionInterne, ControleSaisie = BRIDATOEnumSeuilControleSaisie.AvertissementInferieurCritique, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        RelanceClientNombreJoursApresDateEcheance = 107,

        /// <summary>
        /// In the Comptabilite block, 200 and 201 use AvertissementInferieurCritique, while every
        /// DeclarationsFiscales member from 202 to 211 uses CritiqueInferieurAvertissement. Every
        /// member up to 211 uses Entier.
        /// </summary>
        [BRIDATOAttributSeuil(Production = BRIDATOEnumProduction.Comptabilite, ControleSaisie = BRIDATOEnumSeuilControleSaisie.AvertissementInferieurCritique, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        PaniereAchatVenteNombreJoursApresDateDepot = 200,

        [BRIDATOAttributSeuil(Production = BRIDATOEnumProduction.Comptabilite, ControleSaisie = BRIDATOEnumSeuilControleSaisie.AvertissementInferieurCritique, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        ReleveBancaireNombreJoursApresDateDepot = 201,

        [BRIDATOAttributSeuil(Production = BRIDATOEnumProduction.Comptabilite, ControleSaisie = BRIDATOEnumSeuilControleSaisie.CritiqueInferieurAvertissement, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        DeclarationsFiscalesTvaNombreJoursApresDateEcheance = 202,

        [BRIDATOAttributSeuil(Production = BRIDATOEnumProduction.Comptabilite, ControleSaisie = BRIDATOEnumSeuilControleSaisie.CritiqueInferieurAvertissement, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        DeclarationsFiscalesLiasseNombreJoursApresDateEcheance = 203,

        [BRIDATOAttributSeuil(Production = BRIDATOEnumProduction.Comptabilite, ControleSaisie = BRIDATOEnumSeuilControleSaisie.CritiqueInferieurAvertissement, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        DeclarationsFiscalesISNombreJoursApresDateEcheance = 204,

        [BRIDATOAttributSeuil(Production = BRIDATOEnumProduction.Comptabilite, ControleSaisie = BRIDATOEnumSeuilControleSaisie.CritiqueInferieurAvertissement, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        DeclarationsFiscalesCETNombreJoursApresDateEcheance = 205,

        [BRIDATOAttributSeuil(Production = BRIDATOEnumProduction.Comptabilite, ControleSaisie = BRIDATOEnumSeuilControleSaisie.CritiqueInferieurAvertissement, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        DeclarationsFiscalesDAS2NombreJoursApresDateEcheance = 206,

        [BRIDATOAttributSeuil(Production = BRIDATOEnumProduction.Comptabilite, ControleSaisie = BRIDATOEnumSeuilControleSaisie.CritiqueInferieurAvertissement, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        DeclarationsFiscalesDividendesNombreJoursApresDateEcheance = 207,

        [BRIDATOAttributSeuil(Production = BRIDATOEnumProduction.Comptabilite, ControleSaisie = BRIDATOEnumSeuilControleSaisie.CritiqueInferieurAvertissement, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        DeclarationsFiscalesTSNombreJoursApresDateEcheance = 208,

        [BRIDATOAttributSeuil(Production = BRIDATOEnumProduction.Comptabilite, ControleSaisie = BRIDATOEnumSeuilControleSaisie.CritiqueInferieurAvertissement, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        DeclarationsFiscalesTGAPNombreJoursApresDateEcheance = 209,

        [BRIDATOAttributSeuil(Production = BRIDATOEnumProduction.Comptabilite, ControleSaisie = BRIDATOEnumSeuilControleSaisie.CritiqueInferieurAvertissement, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        DeclarationsFiscalesTVVINombreJoursApresDateEcheance = 210,

        [BRIDATOAttributSeuil(Production = BRIDATOEnumProduction.Comptabilite, ControleSaisie = BRIDATOEnumSeuilControleSaisie.CritiqueInferieurAvertissement, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        DeclarationsFiscalesTICNombreJoursApresDateEcheance = 211,

        /// <summary>
        /// SeuilISTauxNormal closes the Comptabilite block and, like EvenementStatut, sets both
        /// ControleSaisie and MasqueSaisie to Aucun.
        /// </summary>
        [BRIDATOAttributSeuil(Production = BRIDATOEnumProduction.Comptabilite, ControleSaisie = BRIDATOEnumSeuilControleSaisie.Aucun, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Aucun)]
        SeuilISTauxNormal = 212,

        /// <summary>
        /// In the Paie block, 300 and 301 use CritiqueInferieurAvertissement, and 302 to 308 use
        /// AvertissementInferieurCritique.
        /// </summary>
        [BRIDATOAttributSeuil(Production = BRIDATOEnumProduction.Paie, ControleSaisie = BRIDATOEnumSeuilControleSaisie.CritiqueInferieurAvertissement, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        EntreesNombreJoursAvantEntree = 300,

        [BRIDATOAttributSeuil(Production = BRIDATOEnumProduction.Paie, ControleSaisie = BRIDATOEnumSeuilControleSaisie.CritiqueInferieurAvertissement, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        PeriodesEssaiNombreJoursAvantFin = 301,

        /// <summary>
        /// SortiesNombreJoursApresSortie is the only member masked as EntierSigne. Every other
        /// member with a mask uses Entier or JourDuMois.
        /// </summary>
        [BRIDATOAttributSeuil(Production = BRIDATOEnumProduction.Paie, ControleSaisie = BRIDATOEnumSeuilControleSaisie.AvertissementInferieurCritique, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.EntierSigne)]
        SortiesNombreJoursApresSortie = 302,

        [BRIDATOAttributSeuil(Production = BRIDATOEnumProduction.Paie, ControleSaisie = BRIDATOEnumSeuilControleSaisie.AvertissementInferieurCritique, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        DSNFinContratNombreJoursApresSortie = 303,

        [BRIDATOAttributSeuil(Production = BRIDATOEnumProduction.Paie, ControleSaisie = BRIDATOEnumSeuilControleSaisie.AvertissementInferieurCritique, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        DSNArretTravailNombreJoursApresDebutArret = 304,

        /// <summary>
        /// Members 305 to 308 are the only ones masked as JourDuMois, and all four use
        /// AvertissementInferieurCritique.
        /// </summary>
        [BRIDATOAttributSeuil(Production = BRIDATOEnumProduction.Paie, ControleSaisie = BRIDATOEnumSeuilControleSaisie.AvertissementInferieurCritique, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.JourDuMois)]
        EvenementsDateMoisEnCours = 305,

        [BRIDATOAttributSeuil(Production = BRIDATOEnumProduction.Paie, ControleSaisie = BRIDATOEnumSeuilControleSaisie.AvertissementInferieurCritique, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.JourDuMois)]
        VariablesDateMoisEnCours = 306,

        [BRIDATOAttributSeuil(Production = BRIDATOEnumProduction.Paie, ControleSaisie = BRIDATOEnumSeuilControleSaisie.AvertissementInferieurCritique, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.JourDuMois)]
        BulletinsValidesDateMoisEnCours = 307,

        [BRIDATOAttributSeuil(Production = BRIDATOEnumProduction.Paie, ControleSaisie = BRIDATOEnumSeuilControleSaisie.AvertissementInferieurCritique, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.JourDuMois)]
        DSNMensuellesDateMoisEnCours = 308
    }

    /// <summary>
    /// Values for the attribute's ControleSaisie. Aucun appears only on the two members whose
    /// MasqueSaisie is also Aucun.
    /// </summary>
    public enum BRIDATOEnumSeuilControleSaisie
    {
        Aucun = 0,
        AvertissementInferieurCritique = 1,
        CritiqueInferieurAvertissement = 2
    }

    /// <summary>
    /// Values for the attribute's MasqueSaisie. The numbers are explicit, so for example JourDuMois
    /// stays 4 whatever order the members are listed in.
    /// </summary>
    public enum BRIDATOEnumSeuilMasqueSaisie
    {
        Aucun = 0,
        Entier = 1,
        Monetaire = 2,
        EntierSigne = 3,
        JourDuMois = 4
    }

    /// <summary>
    /// Its zero value is SaisieNumerique, so default(BRIDATOEnumSeuilType) is SaisieNumerique.
    /// </summary>
    public enum BRIDATOEnumSeuilType
    {
        SaisieNumerique = 0,
        SaisieMonetaire = 1,
        ChoixMultiple = 2
    }
}

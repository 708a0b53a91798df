/*
 * Numbers the production modules, without Description attributes. The values are banded as in the
 * other lists: 1 to 15, 100 to 116 and 200 to 217, with unused values between the bands.
 */
using System;

namespace BRIDATO.DiaClient.Metier.Hyperviseur.Enum
{
    public enum BRIDATOEnumProductionModule
    {
        //PROD_ID                                    Module

        Aucun = 0,

        /// <summary>
        /// Numbering starts at 1 after Aucun, so 0 means no module.
        /// </summary>
        Adresse = 1,
        Corresp = 2,
        MesDocuments = 3,
        Annuaire = 4,
        Relation = 5,
        Paniere = 6,
        MesEvenements = 7,
        MesContacts = 8,
        Email = 9,
        Planning = 10,
        MesAlarmes = 11,
        Evenement = 12,
        Ged = 13,
        Assmultidoss = 14,
        Etat = 15,

        /// <summary>
        /// Opens the 100 band, the range that the functional groups and the thresholds give to
        /// internal management.
        /// </summary>
        Prefacturation = 100,
        MesObligations = 101,
        ChiffresCles = 102,
        MesCharges = 103,
        Ecriture = 104,
        Facture = 105,
        Temps_Adr = 106,
        Jv = 107,
        Temps_Collab = 108,
        Mission = 109,
        Synthese = 110,
        Synthese_Societe = 111,
        Charge = 112,
        Obligation = 113,
        Compta_Aux = 114,
        Honoraire = 115,
        Budget = 116,

        /// <summary>
        /// Opens the 200 band, the range that the functional groups and the thresholds give to
        /// accounting.
        /// </summary>
        Revision = 200,
        Guiderevision = 201,
        ControleTVA = 202,
        CET = 203,
        DAS2 = 204,
        GestionIS = 205,
        AcompteIS = 206,
        TaxeSalaire = 207,
        TGAP = 208,
        TVTS = 209,
        Plaquette = 210,
        Dividende = 211,
        SaisiePaniere = 212,
        EnvoiEDI = 213,
        Declaratif = 214,
        VisualisationEcriture = 215,
        Reglementsfournisseurs = 216,
        PrelevementClients = 217,
    }
}

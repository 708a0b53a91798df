/*
 * Lists module indicators as explicitly numbered values in three groups: 0 to 15, 100 to 116, and
 * 200 to 214. The gaps between the groups leave room to add members to a group without renumbering
 * the next one.
 */
using System;

namespace BRIDATO.DiaClient.Metier.Hyperviseur.Enum
{
    public enum BRIDATOEnumIndicateurModule
    {
        #region Dossier
        /// <summary>
        /// Aucun is 0, which is the value an unassigned field of this enum holds. Because every
        /// member is numbered explicitly, moving or inserting lines never changes an existing
        /// member's value.
        /// </summary>
        Aucun   = 0
        ,Adresse = 1
        ,Corresp = 2
        ,MesDocuments = 3
        ,Annuaire = 4
        ,Relation = 5
        ,Paniere = 6
        ,MesEvenements = 7
        ,MesContacts = 8
        ,Email = 9
        ,Planning = 10
        ,MesAlarmes = 11
        ,Evenement = 12
        ,Ged = 13
        ,Assmultidoss = 14
        ,Etat = 15    
        ,Prefacturation = 100
        ,MesObligations = 101
        ,ChiffresCles = 102
        ,MesCharges = 103
        ,Ecriture = 104
        ,Facture = 105
        ,Temps_Adr = 106
        ,Jv = 107
        ,Temps_Collab = 108
        ,Mission = 109
        ,Synthese = 110
        ,Synthese_Societe = 111
        ,Charge = 112
        ,Obligation = 113
        ,Compta_Aux = 114
        ,Honoraire = 115
        ,Budget = 116


        ,Revision = 200
        ,Guiderevision = 201
        ,ControleTVA = 202
        ,CET = 203
        ,DAS2 = 204
        ,GestionIS = 205
        ,AcompteIS = 206
        ,TaxeSalaire = 207
        ,TGAP = 208
        ,TVTS = 209
        ,Plaquette = 210
        ,Dividende = 211
        ,SaisiePaniere = 212
        ,EnvoiEDI = 213
        ,Declaratif = 214
        #endregion
        


    }
}

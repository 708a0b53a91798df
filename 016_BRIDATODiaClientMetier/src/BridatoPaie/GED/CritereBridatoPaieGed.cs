/*
 * Gathers as string constants the criterion names for BridatoPaie GED documents. For two criteria
 * with a closed set of values, it nests the criterion name together with an enum whose Description
 * on each value holds the code text.
 */
using System;

namespace BRIDATO.DiaClient.Metier.BridatoPaie.GED
{
    public static class CritereBridatoPaieGed
    {
        public const String Caisse = "CAISSE_ID";
        public const String DateDepot = "DATE_DEPOT";
        public const String DatePublication = "DATE_PUBL";
        public const String DateProduction = "DATE_PROD";
        public const String Delegataire = "DELEG";
        public const String DsnId = "DSN_ID";
        public const String IdFlux = "FLUX_ID";
        public const String Id = "ID";
        public const String Importe = "IMPORTE";
        public const String Nature = "NATURE";
        public const String Producteur = "PRODUCTEUR";

        public static class ServiceDepot
        {
            public const String Critere = "SERV_DEPOT";
            /// <summary>
            /// The text for each value lives only in its Description ("NE" or "JDC"); the enum
            /// numbers are 0 and 1.
            /// </summary>
            public enum Valeurs { [System.ComponentModel.Description("NE")] NetEntreprises, [System.ComponentModel.Description("JDC")] JeDeclare }
        }
        public static class Statut
        {
            public const String Critere = "STATUT";
            /// <summary>
            /// Ok, Ano and Ko are 0, 1 and 2, and each carries its code text in its Description.
            /// </summary>
            public enum Valeurs { [System.ComponentModel.Description("OK")] Ok, [System.ComponentModel.Description("ANO")] Ano, [System.ComponentModel.Description("KO")] Ko }
        }
    }
}

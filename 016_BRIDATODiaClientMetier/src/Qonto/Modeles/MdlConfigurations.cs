/*
 * Holds API credentials and scopes for configuration, and the outcome of an invoice import.
 */
using System;
using System.Collections.Generic;

namespace BRIDATO.DiaClient.Metier.Qonto.Modeles
{
    public class ParametreConfigurationAPIs
    {
        public string TokenStaging { get; set; }
        public string BusinessApiSecret { get; set; }
        public string BusinessApiId { get; set; }
        public string OnBoardingApiJeton { get; set; }
        public string OnBoardingApiId { get; set; }
        public List<string> Scopes { get; set; }
        public string Identifiant { get; set; }
    }

    public class ResultatImportFactures
    {
        public Exception ErreurGlobale { get; set; } // null si OK
        /// <summary>
        /// Getter-only and initialized, so it is never null; it holds one exception per failed
        /// client invoice id.
        /// </summary>
        public Dictionary<string, Exception> ErreursParIdFactureClient { get; } = new();

        /// <summary>
        /// True only when there is no global error and no per-invoice entry; a single failed
        /// invoice id makes it false.
        /// </summary>
        public bool Succes => ErreurGlobale == null && ErreursParIdFactureClient.Count == 0;
    }
}

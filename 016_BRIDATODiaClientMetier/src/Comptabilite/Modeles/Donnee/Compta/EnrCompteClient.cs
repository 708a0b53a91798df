/*
 * Builds a customer account record from a BRIDATOEntiteCompteClient. The code is upper-cased, and
 * CPT_CATEG and CPT_ACT are getter-only and fixed at "C" and "N". A linked tiers, when present,
 * receives the same code and becomes a Tiers.
 */
using BRIDATO.DiaClient.Metier.Comptabilite.Entites.API;
using BRIDATO.DiaClient.Metier.Comptabilite.Entites.Compta;
using System;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta
{
    public class EnrCompteClient
    {
        public EnrCompteClient(BRIDATOEntiteCompteClient compte)
        {
            // A null Code throws here, before any property is set.
            CPT_CODE = compte.Code.ToUpper();
            CPT_LIB = compte.Lib;
            // A null or empty Let becomes "N", the same value the property initializer gives.
            CPT_LETTRABLE = string.IsNullOrEmpty(compte.Let) ? "N" : compte.Let;
            CPT_COMPTE_REF = compte.CptHTAssocie;
            CPT_CPT_COL = compte.CptCptCol;
            // Because the constructor body runs after the initializers, a null TypeTVA replaces
            // the "D" default with null.
            CPT_TYPE_TVA = compte.TypeTVA;
            if (compte.TiersAssocie != null)
            {
                // This writes the upper-cased code back onto the caller's tiers object, so that
                // object is changed as well.
                compte.TiersAssocie.CompteCode = CPT_CODE;
                Tiers = new Tiers((BRIDATOEntiteTiers)compte.TiersAssocie);
            }
        }

        public string CPT_CODE { get; set; }
        public string CPT_LIB { get; set; }
        public string CPT_LETTRABLE { get; set; } = "N";
        public string CPT_COMPTE_REF { get; set; }
        public string CPT_CPT_COL { get; set; }
        public string CPT_CATEG { get; } = "C";
        public string CPT_ACT { get; } = "N";
        public string CPT_TYPE_TVA { get; set; } = "D";
        public string CPT_ANA { get; set; }
        public Tiers Tiers { get; set; }
    }
}

/*
 * Defines the JSON-shaped records for an account and the records around it: the account with its
 * VAT, analytic and multi-HT settings, the HT accounts tied to a main account, due dates, journal
 * edition lines and fiscal years. APICompteEntite nests an APIPosteCompte, an
 * APIParametrageMultiHT whose ComptesAssocies list holds APICompteHTAssocie items, an
 * APICleRepartition and an APITiersEntite. Members marked JsonProperty with
 * NullValueHandling.Include are written by Newtonsoft.Json as explicit nulls even when the
 * serializer settings drop nulls, so those keys are always present. Lib carries MaxLength(50),
 * which only a validator checks; assignment does not truncate.
 */
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace BRIDATO.ICompte.Gestion.Entites.API
{
    /// <summary>
    /// Représente un compte
    /// </summary>
    public class APICompteEntite
    {
        #region cste

        /// <summary>
        /// Constructeur
        /// </summary>
        public APICompteEntite()
        {
            // Plain string members start as empty strings, so a new account serializes them as ""
            // rather than null; members not set here, such as MasqueDeSaisie, CompteHorsTaxe or
            // Poste, stay null.
            Code = "";
            Categ = "";
            Lib = "";
            Let = "";
            RegEc = "";
            Qte = "";
            Coll = false;
            CptCptCol = "";
            CodeTVA = "";
            CptInactif = false;
            // TypeTva is nullable so that an unset VAT type is written as null; a plain enum would
            // default to Debit, its zero value, and could not be told apart from a real choice of
            // debit VAT.
            TypeTva = null;
        }
        #endregion

        /// <summary>
        /// Enumeration définisant les types de TVA gérés par la comptabilité
        /// </summary>
        public enum BRIDATOEnumTypeTva
        {
            /// <summary>
            /// TVA débit
            /// </summary>
            Debit = 0,
            /// <summary>
            /// TVA encaissement
            /// </summary>
            Encaissement = 1
        }

        #region Propriétés publiques

        /// <summary>
        /// Code du compte
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Catégorie comptable du compte
        /// </summary>
        public string Categ { get; set; }

        /// <summary>
        /// Libellé du compte
        /// </summary>
        [MaxLength(50)]
        public string Lib { get; set; }


        /// <summary>
        /// Type de lettrage affecté au compte
        /// </summary>
        public string Let { get; set; }

        /// <summary>
        /// Régime d'écriture par défaut
        /// </summary>
        public string RegEc { get; set; }

        /// <summary>
        /// Qte
        /// </summary>
        public string Qte { get; set; }

        /// <summary>
        /// Coll
        /// </summary>
        public bool Coll { get; set; }

        /// <summary>
        /// CptCptCol
        /// </summary>
        public string CptCptCol { get; set; }

        /// <summary>
        /// CodeTVA
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public string CodeTVA { get; set; }

        /// <summary>
        /// TypeTva
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public BRIDATOEnumTypeTva? TypeTva { get; set; }

        /// <summary>
        /// Autoliquidation
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public bool? Autoliquidation { get; set; }

        /// <summary>
        /// MasqueDeSaisie
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public string MasqueDeSaisie { get; set; }

        /// <summary>
        /// CompteHorsTaxe
        /// </summary>
        public string CompteHorsTaxe { get; set; }

        /// <summary>
        /// Poste
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public APIPosteCompte Poste { get; set; }

        /// <summary>
        /// ParametrageMultiHT
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public APIParametrageMultiHT ParametrageMultiHT { get; set; }

        /// <summary>
        /// CptInactif
        /// </summary>
        public bool CptInactif { get; set; }

        /// <summary>
        /// CptInterdit
        /// </summary>
        public bool CptInterdit { get; set; }

        /// <summary>
        /// UniteQte1
        /// </summary>
        public string[] UniteQte1 { get; set; }

        /// <summary>
        /// UniteQte2
        /// </summary>
        public string[] UniteQte2 { get; set; }

        /// <summary>
        /// ActivationAnalytique
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public bool? ActivationAnalytique { get; set; }

        /// <summary>
        /// CleRepartition
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public APICleRepartition CleRepartition { get; set; }

        /// <summary>
        /// Tiers
        /// </summary>
        public APITiersEntite Tiers { get; set; }

        #endregion
    }


    /// <summary>
    /// APICompteHTAssocie
    /// </summary>
    public class APICompteHTAssocie
    {
        public string Code { get; set; }
        public int Frequence { get; set; }
        /// <summary>
        /// Ordre is nullable and always emitted, so an associated account without an order is sent
        /// with a null Ordre instead of 0.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public int? Ordre { get; set; }
    }

    /// <summary>
    /// Due-date record made of public fields rather than properties; Newtonsoft.Json serializes
    /// public fields by default, so Date, Montant and Reglement still appear in the JSON.
    /// </summary>
    public class APIEcheanceEntite
    {
        public DateTime Date;
        public double Montant;
        public string Reglement;

        /// <summary>
        /// Leaves Date at DateTime.MinValue, Montant at 0 and Reglement null.
        /// </summary>
        public APIEcheanceEntite()
        { }

        /// <summary>
        /// Copies the three values from a D_Compta Echeance, mapping its Regl to Reglement; a null
        /// echeance throws NullReferenceException on the first read.
        /// </summary>
        public APIEcheanceEntite(Entites.Dossier.D_Compta.Echeance echeance)
        {
            Date = echeance.Date;
            Montant = echeance.Montant;
            Reglement = echeance.Regl;
        }
    }

    public class APIParametrageMultiHT
    {
        public bool Automatique { get; set; }
        public string ComptePrincipal { get; set; }
        public List<APICompteHTAssocie> ComptesAssocies { get; set; }

        /// <summary>
        /// Automatique stays false, ComptePrincipal starts as "" and ComptesAssocies as an empty
        /// list, so callers can Add associated accounts without a null check.
        /// </summary>
        public APIParametrageMultiHT()
        {
            ComptePrincipal = "";
            ComptesAssocies = new List<APICompteHTAssocie>();
        }
    }

    /// <summary>
    /// Poste comptable
    /// </summary>
    public class APIPosteCompte
    {
        /// <summary>
        /// Libelle and Note are both always emitted, as null when unset.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public string Libelle { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public string Note { get; set; }
    }

    public class APIEditionJournalEntite
    {
        public APIEditionJournalEntite()
        {
            Cpt = "";
            LibCpt = "";
            Jnl = "";
            // DteEcr is today's local date, zero-padded by the "yyyy-MM-dd" format.
            DteEcr = DateTime.Now.ToString("yyyy-MM-dd");
            Piece = "";
            LibEcr = "";
            DebOrg = 0;
            CreOrg = 0;
            // Annee, Mois and Jour use int.ToString, so they carry no padding: month 3, day 5 give
            // "3" and "5" while DteEcr holds "03" and "05"; code comparing the two forms must pad
            // or parse first.
            Annee = DateTime.Now.Year.ToString();
            Mois = DateTime.Now.Month.ToString();
            Jour = DateTime.Now.Day.ToString();
        }
        #region Propriétés publiques

        public string Cpt { get; set; }

        public string LibCpt { get; set; }

        public string Jnl { get; set; }

        public string DteEcr { get; set; }

        public string Piece { get; set; }

        public string LibEcr { get; set; }

        public double DebOrg { get; set; }

        public double CreOrg { get; set; }

        public string Annee { get; set; }

        public string Mois { get; set; }

        public string Jour { get; set; }

        #endregion
    }


    public class APIExercicesEntite
    {
        /// <summary>
        /// The default instance has empty dates and Courant set to 1, not 0.
        /// </summary>
        public APIExercicesEntite()
        {
            DateDebut = "";
            DateFin = "";
            Courant = 1;
        }

        /// <summary>
        /// The parameters share the property names, so this. is required; without it each line
        /// would assign a parameter to itself and the properties would keep their defaults.
        /// </summary>
        public APIExercicesEntite(string DateDebut, string DateFin, byte Courant)
        {
            this.DateDebut = DateDebut;
            this.DateFin = DateFin;
            this.Courant = Courant;
        }

        #region Propriétés publiques

        public string DateDebut { get; set; }

        public string DateFin { get; set; }

        /// <summary>
        /// Courant is a byte, so it only holds 0 to 255.
        /// </summary>
        public byte Courant { get; set; }

        #endregion
    }
}

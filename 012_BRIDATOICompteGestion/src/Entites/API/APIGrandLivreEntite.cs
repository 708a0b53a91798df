using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace BRIDATO.ICompte.Gestion.Entites.API
{
    /// <summary>
    /// Représente un ecriture pour un compte donné de la comptabilite provenant d'une cumul ou du grand livre
    /// 
    /// Cpt, // Compte
    /// LibCpt, // Libelle du compte
    /// Jnl, // journal
    /// DteEcr, // date d'écriture
    /// Piece, // piece
    /// LibEcr, // Libellé de l'écriture
    /// DebOrg, // Débit original
    /// CreOrg, // Crédit original
    /// DebE, // Débit en euro
    /// CreE, // Crédit en euro
    /// LetN, // TRUE si lettrage non-personnalisé
    /// LetNP1, // false par défaut
    /// Rev,
    /// Annee,
    /// Mois,
    /// Jour,
    /// Monnaie "E", // E en euro - D en monnaie de tutelle - O monnaie originale
    /// ISOMonnaie, // ISO de la monnaie originale
    /// TxChge,  // Taux de change
    /// TypeReg, // Coder le lettrage
    /// Qte,  // Quantité
    /// Unite, // Code unité des qtés
    /// ReferenceGed, // 0
    /// Facture, // facture
    /// Note,  // Non commentaire de ligne
    /// DateModificationEcriture
    /// </summary>
    public class APIGrandLivreEntite
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public APIGrandLivreEntite()
        {
            // Defaults describe a plain euro line: Monnaie "E", TypeReg "R", LetN "FAUX" as text,
            // and zero amounts and quantity.
            Cpt = "";
            LibCpt = "";
            Jnl = "";
            // The entry date and Annee, Mois, Jour use local server time. Month and day are not
            // zero-padded, as in the journal entity.
            DteEcr = DateTime.Now.ToString("yyyy-MM-dd");
            Piece = "";
            LibEcr = "";
            DebOrg = 0;
            CreOrg = 0;
            LetN = "FAUX";
            LetNP1 = false;
            Rev = "";
            Annee = DateTime.Now.Year.ToString();
            Mois = DateTime.Now.Month.ToString();
            Jour = DateTime.Now.Day.ToString();
            Monnaie = "E";
            ISOMonnaie = "";
            // TxChge defaults to zero, so any code that converts through this rate must first
            // check Monnaie or handle a zero rate.
            TxChge = 0;
            TypeReg = "R";
            Qte = 0;
            Unite = "";
            ReferenceGed = 0;
            Facture = "";
            Note = "";
            // DateTime.MinValue marks "never modified". It is formatted to the millisecond, which
            // gives the text "0001-01-01 00:00:00.000".
            DateModificationEcriture = DateTime.MinValue.ToString("yyyy-MM-dd HH:mm:ss.fff");
        }

        // Compte
        public string Cpt { get; set; }

        // Libelle du compte
        public string LibCpt { get; set; }

        // journal
        public string Jnl { get; set; }

        // date d'écriture
        public string DteEcr { get; set; }

        // piece
        public string Piece { get; set; }

        // Libellé de l'écriture
        public string LibEcr { get; set; }

        // Débit original
        public double DebOrg { get; set; }

        // Crédit original
        public double CreOrg { get; set; }

        // Débit en euro
        public double DebE { get; set; }

        // Crédit en euro
        public double CreE { get; set; }

        // TRUE si lettrage non-personnalisé
        public string LetN { get; set; }

        // false par défaut
        public bool LetNP1 { get; set; }

        /// <summary>
        /// Rev starts empty and has no comment in this file.
        /// </summary>
        public string Rev { get; set; }

        public string Annee { get; set; }

        public string Mois { get; set; }

        public string Jour { get; set; }

        // E en euro - D en monnaie de tutelle - O monnaie originale
        public string Monnaie { get; set; }

        // ISO de la monnaie originale
        public string ISOMonnaie { get; set; }

        // Taux de change
        public double TxChge { get; set; }

        // Coder le lettrage
        public string TypeReg { get; set; }

        // Quantité
        public double Qte { get; set; }

        // Code unité des qtés
        public string Unite { get; set; }

        // 0
        public int ReferenceGed { get; set; }

        // facture
        public string Facture { get; set; }

        // Non commentaire de ligne
        public string Note { get; set; }

        // Date - Heure de modification
        public string DateModificationEcriture { get; set; }

        /// <summary>
        /// Ids and Analytique are nullable and always serialized, so a line not yet recorded is
        /// sent with explicit nulls and not with the keys left out.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public int? EcritureId { get; set; }

        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public int? LigneEcritureId { get; set; }

        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public APIAnalytiqueEntite Analytique { get; set; }

        /// <summary>
        /// Echeances is not set by the constructor and is sent as null until a caller fills it.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Include)]
        public List<APIEcheanceEntite> Echeances { get; set; }
    }
}

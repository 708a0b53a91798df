using System.Collections.Generic;
using System;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Extension;
namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    /// <summary>
    /// Classe fournissant les méthodes d'accès à la table SQL LOCAUX.
    /// Cette classe ne contient pas directement les informations de la table, pour les obtenir il faut passer par les entités ou enregistrements de cette classe.
    /// </summary>
    public class BRIDATOTableLocaux : BRIDATOTable<BRIDATOEnrLocaux>
    {
        /// <summary>
        /// Constructeur principal.
        /// </summary>
        /// <param name="bddcnx">Connexion à utiliser pour les opérations sur la table.</param>
        public BRIDATOTableLocaux(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        /// <summary>
        /// Constructeur avec choix actif/archive.
        /// </summary>
        /// <param name="bddcnx">Connexion à utiliser pour les opérations sur la table.</param>
        /// <param name="barchive">Choix actif/archive.</param>
        public BRIDATOTableLocaux(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
        /// <summary>
        /// Retourne le type des classe d'enregistrements.
        /// </summary>
        /// <returns></returns>
        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrLocaux); }
        /// <summary>
        /// Entités des enregistrements.
        /// </summary>
        public Locaux[] Entites { get { return EnrsToEntites(enregistrements); } }

        /// <summary>
        /// Convertit une entité explicite en enregistrement.
        /// </summary>
        /// <param name="entite"></param>
        /// <param name="enr"></param>
        private void CopieEntiteToEnr(Locaux entite, ref BRIDATOEnrLocaux enr)
        {
            enr.sId = entite.Id;
            enr.sReference = entite.Reference;
            enr.sOccupation = entite.Occupation;
            enr.bParking = entite.Parking;
            enr.bSoussol = entite.Soussol;
            enr.sAdr1 = entite.Adr1;
            enr.sAdr2 = entite.Adr2;
            enr.sDescrLot = entite.DescrLot;
            enr.sSiren = entite.Siren;
            enr.sNomDenom = entite.NomDenom;
            enr.sPrenomSuite = entite.PrenomSuite;
            enr.sTitreFj = entite.TitreFj;
            enr.bTrfEdi = entite.TrfEdi;
            enr.sModeOccup = entite.ModeOccup;
            enr.rMontantLoyer = entite.MontantLoyer;
            enr.dDateFinOccup = entite.DateFinOccup;
            enr.sOcfiRof = entite.OcfiRof;
            enr.sOcfiActivite = entite.OcfiActivite;
            enr.sOcfiAdrNumvoie = entite.OcfiAdrNumvoie;
            enr.sOcfiAdrCompl = entite.OcfiAdrCompl;
            enr.sOcfiAdrVille = entite.OcfiAdrVille;
            enr.rSurfPrinc = entite.SurfPrinc;
            enr.rSurfSecCouv = entite.SurfSecCouv;
            enr.rSurfSecNonCouv = entite.SurfSecNonCouv;
            enr.rSurfParkCouv = entite.SurfParkCouv;
            enr.rSurfParkNonCouv = entite.SurfParkNonCouv;
            enr.sCategDevise = entite.CategDevise;
            enr.sCadastralDepart = entite.CadastralDepart;
            enr.sCadastralCommune = entite.CadastralCommune;
            enr.sCadastralPrefixeSec = entite.CadastralPrefixeSec;
            enr.sCadastralSec = entite.CadastralSec;
            enr.sCadastralNumPlan = entite.CadastralNumPlan;
        }
        /// <summary>
        /// Converti un enregistrement en entité explicite.
        /// </summary>
        /// <param name="enr"></param>
        /// <param name="entite"></param>
        private static void CopieEnrToEntite(BRIDATOEnrLocaux enr, ref Locaux entite)
        {
            entite.Id = enr.sId;
            entite.Reference = enr.sReference;
            entite.Occupation = enr.sOccupation;
            entite.Parking = enr.bParking;
            entite.Soussol = enr.bSoussol;
            entite.Adr1 = enr.sAdr1;
            entite.Adr2 = enr.sAdr2;
            entite.DescrLot = enr.sDescrLot;
            entite.Siren = enr.sSiren;
            entite.NomDenom = enr.sNomDenom;
            entite.PrenomSuite = enr.sPrenomSuite;
            entite.TitreFj = enr.sTitreFj;
            entite.TrfEdi = enr.bTrfEdi;
            entite.ModeOccup = enr.sModeOccup;
            entite.MontantLoyer = enr.rMontantLoyer;
            entite.DateFinOccup = enr.dDateFinOccup;
            entite.OcfiRof = enr.sOcfiRof;
            entite.OcfiActivite = enr.sOcfiActivite;
            entite.OcfiAdrNumvoie = enr.sOcfiAdrNumvoie;
            entite.OcfiAdrCompl = enr.sOcfiAdrCompl;
            entite.OcfiAdrVille = enr.sOcfiAdrVille;
            entite.SurfPrinc = enr.rSurfPrinc;
            entite.SurfSecCouv = enr.rSurfSecCouv;
            entite.SurfSecNonCouv = enr.rSurfSecNonCouv;
            entite.SurfParkCouv = enr.rSurfParkCouv;
            entite.SurfParkNonCouv = enr.rSurfParkNonCouv;
            entite.CategDevise = enr.sCategDevise;
            entite.CadastralDepart = enr.sCadastralDepart;
            entite.CadastralCommune = enr.sCadastralCommune;
            entite.CadastralPrefixeSec = enr.sCadastralPrefixeSec;
            entite.CadastralSec = enr.sCadastralSec;
            entite.CadastralNumPlan = enr.sCadastralNumPlan;
        }

        /// <summary>
        /// Converti un entité en enregistrement.
        /// </summary>
        /// <param name="entite">Entité fournissant les informations</param>
        /// <returns>Retourne l'enregistrement</returns>
        public BRIDATOEnrLocaux EntiteToEnr(Locaux entite)
        {
            // A null entity gives a null record and no lookup is made.
            if (entite == null) { return null; }
            // The entity is copied onto the record already held for the same Id when there is one,
            // so the change history is recorded against that record and saving updates it rather
            // than inserting a second row. A fresh record is used only when the Id is not found.
            BRIDATOEnrLocaux enr = SelectUnEnregistrement(entite.Id);
            if (enr == null) { enr = new BRIDATOEnrLocaux(); }
            // The record's setters cut each text to its column length and log only the fields
            // whose value differs. Copying an unchanged entity onto an existing record therefore
            // adds no history entries.
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }
        /// <summary>
        /// Converti un liste d'entités en liste d'enregistrements.
        /// </summary>
        /// <param name="entites"></param>
        /// <returns></returns>
        public BRIDATOEnrLocaux[] EntiteToEnr(IEnumerable<Locaux> entites)
        {
            // All records are loaded once before the loop, presumably so that each
            // SelectUnEnregistrement call in the single-entity overload can match against what is
            // already loaded. Moving this call inside the loop would reload the table for every
            // entity.
            recupAll();
            List<BRIDATOEnrLocaux> enrs = new List<BRIDATOEnrLocaux>();
            // Null entries are skipped, so the returned array can be shorter than the input. A
            // null sequence itself throws when it is enumerated.
            foreach (Locaux entite in entites) { if (entite != null) { enrs.Add(EntiteToEnr(entite)); } }
            return enrs.ToArray();
        }

        /// <summary>
        /// Converti un enregistrement en entité.
        /// </summary>
        /// <param name="enr">Enregistrement fournissant les informations</param>
        /// <returns>Retourne l'entité</returns>
        public static Locaux EnrToEntite(BRIDATOEnrLocaux enr)
        {
            // A null record gives a null entity, so EnrsToEntites keeps one output slot for each
            // input slot, nulls included.
            if (enr == null) { return null; }
            // A new entity is always built, so changing the returned entity never changes the
            // record or its history.
            Locaux entite = new Locaux();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }
        /// <summary>
        /// Converti un liste d'enregistrements en liste d'entités.
        /// </summary>
        /// <param name="enrs"></param>
        /// <returns></returns>
        public static Locaux[] EnrsToEntites(IEnumerable<BRIDATOEnrLocaux> enrs)
        {
            List<Locaux> entites = new List<Locaux>();
            // There is no null filter here, unlike EntiteToEnr: a null record produces a null
            // entry in the result.
            foreach (BRIDATOEnrLocaux enr in enrs) { entites.Add(EnrToEntite(enr)); }
            return entites.ToArray();
        }

        /// <summary>
        /// Sauvegarde une entité passée en paramètre. L'entité est créée ou mise à jour dans la table.
        /// </summary>
        /// <param name="entite">Entité à sauvegarder.</param>
        /// <returns>Retourne l'entité créée ou mise à jour.</returns>
        public Locaux SauvegardeEnregistrement(Locaux entite)
        {
            // This is checked before conversion because EntiteToEnr would return null for a null
            // entity, and the base save would then receive null.
            if (entite == null) { throw new Exception("Impossible de sauvegarder une entité nulle."); }
            // The entity is first merged into any record already loaded with the same Id. It is
            // then saved, and the saved record is converted back, so the caller gets values as
            // stored, with texts cut to their column lengths.
            return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        /// <summary>
        /// Sauvegarde un tableau d'entités passées en paramètres. Pour chaque entité, si elle n'éxiste pas alors elle est insérée, si elle existe (même Id) alors elle est mise à jour dans la table. La sauvegarde s'arrête à la première erreur..
        /// </summary>
        /// <param name="entites">Tableau d'entités à sauvegarder</param>
        /// <returns>Retourne le tableau des entités sauvegardées.</returns>
        public Locaux[] SauvegardeEnregistrements(IEnumerable<Locaux> entites)
        {
            // Conversion happens in full before anything is saved. A null entity is dropped here
            // and never reaches the save.
            BRIDATOEnrLocaux[] enrs = EntiteToEnr(entites);
            return EnrsToEntites(base.SauvegardeEnregistrements(enrs));
        }
        /// <summary>
        /// Sélectionne une entité à partir de sa clé primaire.
        /// </summary>
        /// <param name="clePrimaire">Clé primaire</param>
        /// <returns>Retourne une entité correpondante à la clé primaire. Retourne null si l'entité n'est pas trouvée dans la table.</returns>
        public Locaux SelectUneEntite(object clePrimaire) { return EnrToEntite(SelectUnEnregistrement(clePrimaire)); }
        /// <summary>
        /// Supprime un enregistrement de la table.
        /// Pour identifier l'enregistrement à supprimer, la méthode utilise la valeur de la clé primaire stockée dans l'enregistrement passé en paramètre.
        /// </summary>
        /// <param name="enregistrement">Enregistrement à supprimer.</param>
        /// <returns>Retourne vrai si la suppression s'est bien passée</returns>
        public override bool DeleteEnregistrement(BRIDATOEnrLocaux enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }
        /// <summary>
        /// Supprime un enregistrement de la table à partir d'une clé primaire.
        /// </summary>
        /// <param name="clePrimaire">Clé primaire de l'enregistrement à supprimer.</param>
        /// <returns>Retourne vrai si l'enregistrement a été supprimé avec succés.</returns>
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // A string key goes straight to the base delete. Any other key type first has its
            // record looked up through SelectUnEnregistrement, and only then is it deleted.
            if (!(clePrimaire is string))
            {
                SelectUnEnregistrement(clePrimaire);
            }
            return base.DeleteEnregistrement(clePrimaire);
        }
        /// <summary>
        /// Supprime des enregistrements à partir d'une condition SQL.
        /// </summary>
        /// <param name="condition">Condition SQL, clause statement entre le "where" et les "order by";</param>
        /// <returns></returns>
        public override bool DeleteEnregistrements(string condition)
        {
            // The matching records are selected before the base delete runs with the same
            // condition.
            this.SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }
        /// <summary>
        /// Supprime des enregistrements passés en paramètres.
        /// </summary>
        /// <param name="enregistrements">liste des enregistrements à supprimer.</param>
        /// <returns>Retourne vrai si les enregistrements ont bien été supprimés.</returns>
        public override bool DeleteEnregistrements(BRIDATOEnrLocaux[] enregistrements)
        {
            // A null or empty array counts as success, and the base delete is never called.
            if (enregistrements == null || enregistrements.Count() == 0) { return true; }
            return base.DeleteEnregistrements(enregistrements);
        }


        /// <summary>
        /// Supprime un enregistrement de la table à partir d'une clé primaire.
        /// </summary>
        /// <param name="entite"></param>
        /// <returns></returns>
        public bool DeleteEnregistrement(Locaux entite)
        {
            // The Id is passed as a string, so this calls the string overload below, which deletes
            // by an SQL condition on the key column. A null entity throws here.
            return DeleteEnregistrement(entite.Id);
        }

        /// <summary>
        /// Supprime un enregistrement de la table à partir de sa clé primaire.
        /// </summary>
        /// <param name="id">Clé primaire de l'enregistrement à supprimer.</param>
        /// <returns>Retourne vrai si l'effacement s'est bien passé.</returns>
        public bool DeleteEnregistrement(string id)
        {
            // Single quotes in the Id are doubled before it goes into the quoted literal. For
            // example, O'Brien becomes 'O''Brien'. The column name comes from the sId mapping, so
            // renaming the column attribute changes the condition without any change to this line.
            // A null Id produces the condition with an empty literal.
            return DeleteEnregistrements(string.Format("({0}='{1}')", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrLocaux), "sId"), id?.Replace("'", "''")));

        }
 

    }
}

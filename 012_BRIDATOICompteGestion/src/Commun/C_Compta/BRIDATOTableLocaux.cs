using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using System.Collections;
using BRIDATO.ICompte.Gestion.Extension;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    /// <summary>
    /// Table access for LOCAUX: loads, converts, saves and deletes BRIDATOEnrLocaux records and
    /// maps them to Locaux entities.
    /// </summary>
    public class BRIDATOTableLocaux : BRIDATOTable<BRIDATOEnrLocaux>
    {
        /// <summary>
        /// BRIDATOTableLocaux
        /// </summary>
        /// <param name="bddcnx">Classe de connexion a une base de données.</param>
        public BRIDATOTableLocaux(BRIDATOBddCnx bddcnx)
            :
            base(bddcnx, false)
        {
        }

        /// <summary>
        /// Renvoi le type de la classe BRIDATOEnrLocaux
        /// </summary>
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrLocaux);
        }

       
        

        #region Entites

        public Entites.Commun.C_Compta.Locaux[] Entites
        {
            get { return EnrsToEntites(enregistrements); }
        }

        /// <summary>
        /// Copie les valeurs de l'entité dans l'enregistrement.
        /// </summary>
        /// <param name="entite">Entite contentant les données.</param>
        private void CopieEntiteToEnr(Entites.Commun.C_Compta.Locaux entite, ref BRIDATOEnrLocaux enr)
        {
            //champ simple invariant
            enr.sInvariant = entite.Invariant;

            //champ simple reference
            enr.sReference = entite.Reference;

            //champ simple cab
            enr.sCab = entite.Cab;

            //champ simple dos
            enr.sDos = entite.Dos;

            //champ simple occupation
            enr.sOccupation = entite.Occupation;

            //champ simple parking
            enr.bParking = entite.Parking;

            //champ simple soussol
            enr.bSoussol = entite.Soussol;

            //champ simple adr1
            enr.sAdr1 = entite.Adr1;

            //champ simple adr2
            enr.sAdr2 = entite.Adr2;

            //champ simple descrLot
            enr.sDescrLot = entite.DescrLot;

            //champ simple siren
            enr.sSiren = entite.Siren;

            //champ simple nomDenom
            enr.sNomDenom = entite.NomDenom;

            //champ simple prenomSuite
            enr.sPrenomSuite = entite.PrenomSuite;

            //champ simple titreFj
            enr.sTitreFj = entite.TitreFj;

            //champ simple ocfiRof
            enr.sOcfiRof = entite.OcfiRof;

            //champ simple ocfiActivite
            enr.sOcfiActivite = entite.OcfiActivite;

            //champ simple ocfiAdrNumvoie
            enr.sOcfiAdrNumvoie = entite.OcfiAdrNumvoie;

            //champ simple ocfiAdrCompl
            enr.sOcfiAdrCompl = entite.OcfiAdrCompl;

            //champ simple ocfiAdrCp
            enr.sOcfiAdrCp = entite.OcfiAdrCp;

            //champ simple ocfiAdrVille
            enr.sOcfiAdrVille = entite.OcfiAdrVille;

            //champ simple surfPrinc
            enr.rSurfPrinc = entite.SurfPrinc;

            //champ simple surfSecCouv
            enr.rSurfSecCouv = entite.SurfSecCouv;

            //champ simple surfSecNonCouv
            enr.rSurfSecNonCouv = entite.SurfSecNonCouv;

            //champ simple surfParkCouv
            enr.rSurfParkCouv = entite.SurfParkCouv;

            //champ simple surfParkNonCouv
            enr.rSurfParkNonCouv = entite.SurfParkNonCouv;

            //champ simple categRevise
            enr.sCategRevise = entite.CategRevise;

            //champ simple cadastralDepart
            enr.sCadastralDepart = entite.CadastralDepart;

            //champ simple cadastralCommune
            enr.sCadastralCommune = entite.CadastralCommune;

            //champ simple cadastralPrefixeSec
            enr.sCadastralPrefixeSec = entite.CadastralPrefixeSec;

            //champ simple cadastralSec
            enr.sCadastralSec = entite.CadastralSec;

            //champ simple cadastralNumPlan
            enr.sCadastralNumPlan = entite.CadastralNumPlan;

            //champ simple id
            enr.iId = entite.Id;

        }

        /// <summary>
        /// Copie les valeurs de l'enregistrement dans l'entité.
        /// </summary>
        /// <param name="entite">Entite contentant les données.</param>
        private static void CopieEnrToEntite(BRIDATOEnrLocaux enr, ref Entites.Commun.C_Compta.Locaux entite)
        {
            //champ simple invariant
            entite.Invariant = enr.sInvariant;

            //champ simple reference
            entite.Reference = enr.sReference;

            //champ simple cab
            entite.Cab = enr.sCab;

            //champ simple dos
            entite.Dos = enr.sDos;

            //champ simple occupation
            entite.Occupation = enr.sOccupation;

            //champ simple parking
            entite.Parking = enr.bParking;

            //champ simple soussol
            entite.Soussol = enr.bSoussol;

            //champ simple adr1
            entite.Adr1 = enr.sAdr1;

            //champ simple adr2
            entite.Adr2 = enr.sAdr2;

            //champ simple descrLot
            entite.DescrLot = enr.sDescrLot;

            //champ simple siren
            entite.Siren = enr.sSiren;

            //champ simple nomDenom
            entite.NomDenom = enr.sNomDenom;

            //champ simple prenomSuite
            entite.PrenomSuite = enr.sPrenomSuite;

            //champ simple titreFj
            entite.TitreFj = enr.sTitreFj;

            //champ simple ocfiRof
            entite.OcfiRof = enr.sOcfiRof;

            //champ simple ocfiActivite
            entite.OcfiActivite = enr.sOcfiActivite;

            //champ simple ocfiAdrNumvoie
            entite.OcfiAdrNumvoie = enr.sOcfiAdrNumvoie;

            //champ simple ocfiAdrCompl
            entite.OcfiAdrCompl = enr.sOcfiAdrCompl;

            //champ simple ocfiAdrCp
            entite.OcfiAdrCp = enr.sOcfiAdrCp;

            //champ simple ocfiAdrVille
            entite.OcfiAdrVille = enr.sOcfiAdrVille;

            //champ simple surfPrinc
            entite.SurfPrinc = enr.rSurfPrinc;

            //champ simple surfSecCouv
            entite.SurfSecCouv = enr.rSurfSecCouv;

            //champ simple surfSecNonCouv
            entite.SurfSecNonCouv = enr.rSurfSecNonCouv;

            //champ simple surfParkCouv
            entite.SurfParkCouv = enr.rSurfParkCouv;

            //champ simple surfParkNonCouv
            entite.SurfParkNonCouv = enr.rSurfParkNonCouv;

            //champ simple categRevise
            entite.CategRevise = enr.sCategRevise;

            //champ simple cadastralDepart
            entite.CadastralDepart = enr.sCadastralDepart;

            //champ simple cadastralCommune
            entite.CadastralCommune = enr.sCadastralCommune;

            //champ simple cadastralPrefixeSec
            entite.CadastralPrefixeSec = enr.sCadastralPrefixeSec;

            //champ simple cadastralSec
            entite.CadastralSec = enr.sCadastralSec;

            //champ simple cadastralNumPlan
            entite.CadastralNumPlan = enr.sCadastralNumPlan;

            //champ simple id
            entite.Id = enr.iId;

        }

        /// <summary>
        /// EntiteToEnr
        /// </summary>
        public BRIDATOEnrLocaux EntiteToEnr(Entites.Commun.C_Compta.Locaux entite)
        {

            if (entite == null)
                return null;

            // Id 0 marks a new premises entity and gets a fresh record; any other id loads the
            // stored record so only changed fields are tracked.
            BRIDATOEnrLocaux enr = entite.Id == 0 ? new BRIDATOEnrLocaux() : SelectUnEnregistrement(entite.Id);

            // A missing record with a positive id is an error, while a negative id with no match
            // is treated as a new record.
            if (enr == null)
                {

                if (entite.Id > 0)
                    throw new Exception(string.Format("Impossible de trouver de Locaux avec l'id : {0}", entite.Id));

                else
                    enr = new BRIDATOEnrLocaux();

                }

            // Copying through the setters applies the per-field truncation lengths of
            // BRIDATOEnrLocaux, so long text can come back shorter after a save.
            CopieEntiteToEnr(entite, ref enr);           

            return enr;
        }

        /// <summary>
        /// EntiteToEnr
        /// </summary>
        public BRIDATOEnrLocaux[] EntiteToEnr(IEnumerable<Entites.Commun.C_Compta.Locaux> entites)
        { 
            // The whole table is loaded once before the loop so each lookup by id uses the loaded
            // records.
            recupAll();
            List<BRIDATOEnrLocaux> enrs = new List<BRIDATOEnrLocaux>();
            foreach (var entite in entites)
                {
                // Null entities are skipped, so the result can be shorter than the input.
                if (entite != null)
                    enrs.Add(EntiteToEnr(entite));
                }
            return enrs.ToArray(); 
        }

        /// <summary>
        /// EnrToEntite
        /// </summary>
        public static Entites.Commun.C_Compta.Locaux EnrToEntite(BRIDATOEnrLocaux enr)
        {
            // A null record maps to a null entity.
            if (enr == null)
                return null;

            Entites.Commun.C_Compta.Locaux entite = new Entites.Commun.C_Compta.Locaux();

            CopieEnrToEntite(enr, ref entite);

            return entite;
        }

        /// <summary>
        /// EnrsToEntites
        /// </summary>
        public static Entites.Commun.C_Compta.Locaux[] EnrsToEntites(IEnumerable<BRIDATOEnrLocaux> enrs)
        {
            List<Entites.Commun.C_Compta.Locaux> entites = new List<Entites.Commun.C_Compta.Locaux>();
            // Null records stay as null entries, keeping input length and order.
            foreach (var enr in enrs)
                entites.Add(enr == null ? null : EnrToEntite(enr));

            return entites.ToArray();
        }



        /// <summary>
        /// Sauvegarde l'entité en base.
        /// </summary>
        /// <returns>L'entité qui vient d'être créée en base ou null.</returns>
        public Entites.Commun.C_Compta.Locaux SauvegardeEnregistrement(Entites.Commun.C_Compta.Locaux entite)
        {
            if (entite == null)
                throw new Exception("Impossible de sauvegarder une entité nulle.");

            // The returned entity is built from the saved record, including any truncated text.
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        public Entites.Commun.C_Compta.Locaux[] SauvegardeEnregistrements(IEnumerable<Entites.Commun.C_Compta.Locaux> entites)
        {

            // Null entities are dropped here, so results line up only with the non-null inputs.
            BRIDATOEnrLocaux[] BRIDATOEnrs = EntiteToEnr(entites);

            return EnrsToEntites(SauvegardeEnregistrements(BRIDATOEnrs));
        }

        public Entites.Commun.C_Compta.Locaux SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }
        #endregion

        public override Boolean DeleteEnregistrement(BRIDATOEnrLocaux enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        /// <summary>
        /// When the key is not a Double, the record is selected first so a bad key raises its
        /// exception before the delete runs.
        /// </summary>
        public override Boolean DeleteEnregistrement(object clePrimaire)
        {
            //teste si la clé primaire n'est pas du type attendu
            if (!(clePrimaire is Double))
                //pas eu de catch d'exception. si une exception se produit on la remonte.
                SelectUnEnregistrement(clePrimaire);

            return base.DeleteEnregistrement(clePrimaire);
        }

        public override Boolean DeleteEnregistrements(string condition)
        {
            // The condition is run as a select first, so an invalid condition fails before the
            // delete.
            SQLSelectEnregistrements(condition);

            return base.DeleteEnregistrements(condition);
        }

        public override Boolean DeleteEnregistrements(BRIDATOEnrLocaux[] enregistrements)
        {
            // A null or empty array counts as success and deletes nothing.
            if (enregistrements == null || enregistrements.Count() == 0) return true;

            return base.DeleteEnregistrements(enregistrements);
        }

        public Boolean DeleteEnregistrement(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Locaux entite)
        {
            // The int id is widened to double to pick the double overload below; a null entite
            // throws NullReferenceException.
            return DeleteEnregistrement((double)entite.Id);
        }

        public Boolean DeleteEnregistrement(double id)
        {
            // The double is formatted with the current culture, so a fractional value may print
            // with a comma in the condition; whole ids print plainly, e.g. 12 gives
            // "(<column>=12)".
            return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrLocaux).ChampPourRequete("iId"), id));
        }
       
    }
}

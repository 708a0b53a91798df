/*
 * Converts between Edi2561 entities and BRIDATOEnrEdi2561 records and adds entity-level save,
 * select and delete on top of the generic BRIDATOTable base. A save goes from entity to record,
 * then through the base save, then back to a new entity built from the returned record. The record
 * is a fresh one for Id 0; otherwise it is the record fetched by id, overwritten field by field.
 * Deletes by entity or int id become a SQL condition on the id column, sent through the
 * condition-based delete. The record class declares the EDI2561 column mapping, normalizes strings
 * in its setters and logs each real change through AjouteHistoriqueModification.
 */
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.SQL;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    /// <summary>
    /// Table class for EDI2561 rows: maps BRIDATOEnrEdi2561 records to Edi2561 entities and back,
    /// and routes saves and deletes through the base table.
    /// </summary>
    public class BRIDATOTableEdi2561 : BRIDATOTable<BRIDATOEnrEdi2561>
    {
        public BRIDATOTableEdi2561(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {

        }

        /// <summary>
        /// Tells the base table which record type it handles; BRIDATOEnrEdi2561.getTypeBRIDATOTable
        /// points back to this class, so the two are changed together.
        /// </summary>
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrEdi2561);
        }

        /// <summary>
        /// Builds a new array of new entities from the base's enregistrements on every read, so
        /// editing the returned entities leaves the loaded records unchanged until they are passed
        /// to a save method.
        /// </summary>
        public Edi2561 []  Entites
        {
            get
            {
                return EnrsToEntites(enregistrements);
            }
        }

        /// <summary>
        /// Overwrites every mapped field of the record with the entity's values, id included; the
        /// record's setters then trim or normalize strings and log only values that differ. A
        /// column added to the record must be copied here and in CopieEnrToEntite.
        /// </summary>
        private void CopieEntiteToEnr(Edi2561 entite, ref BRIDATOEnrEdi2561 enr)
        {
            enr.iId = entite.Id;
            enr.sDosCode = entite.DosCode;
            enr.sCabCode = entite.CabCode;
            enr.dVal = entite.Val;
            enr.dGen = entite.Gen;
            enr.sMem = entite.Mem;
            enr.sRect = entite.Rect;
            enr.sNomi = entite.Nomi;
            enr.dEdi261Periode = entite.Edi261Periode;
            enr.sQuater = entite.Quater;
        }

        /// <summary>
        /// Mirror of CopieEntiteToEnr with no conversion; strings come from the record's setters,
        /// so a null entity string comes back as an empty string after a round trip.
        /// </summary>
        private static void CopieEnrToEntite(BRIDATOEnrEdi2561 enr, ref Edi2561 entite)
        {
            entite.Id = enr.iId;
            entite.DosCode = enr.sDosCode;
            entite.CabCode = enr.sCabCode;
            entite.Val = enr.dVal;
            entite.Gen = enr.dGen;
            entite.Mem = enr.sMem;
            entite.Rect = enr.sRect;
            entite.Nomi = enr.sNomi;
            entite.Edi261Periode = enr.dEdi261Periode;
            entite.Quater = enr.sQuater;
        }

        public BRIDATOEnrEdi2561 EntiteToEnr (Edi2561 entite)
        {
            if (entite == null)
            {
                return null;
            }

            // Id 0 gives a new record. Id 12 with no match throws below. A negative Id such as -3
            // with no match also ends with a new record, since only ids above zero throw.
            BRIDATOEnrEdi2561 enr = (entite.Id == 0) ? new BRIDATOEnrEdi2561() : SelectUnEnregistrement(entite.Id);
            if (enr == null)
            {
                if (entite.Id > 0)
                {
                    //Impossible de trouver l'enregistrement associé, on lève une exception sauf pour les ajouts
                    throw new Exception(string.Format("Impossible de trouver de Edi2561 avec l'id : {0}", entite.Id));
                }
                else
                {
                    enr = new BRIDATOEnrEdi2561();
                }
            }
            // Copying onto the loaded record rather than a new one lets its setters compare
            // against the stored values, so only fields that really change are logged.
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }

        /// <summary>
        /// Null entities are skipped, so the returned array can be shorter than the input: three
        /// entities with one null give two records. recupAll runs once, before any of the
        /// per-entity lookups.
        /// </summary>
        public BRIDATOEnrEdi2561[] EntiteToEnr(IEnumerable<Edi2561> entites)
        {
            //On récupère toutes la table avant pour faire le trie
            recupAll();

            List<BRIDATOEnrEdi2561> enrs = new List<BRIDATOEnrEdi2561>();
            foreach (Edi2561 edi2561 in entites)
            {
                if (edi2561 != null)
                    enrs.Add(EntiteToEnr(edi2561));
            }
            return enrs.ToArray();
        }

        /// <summary>
        /// Returns null for a null record; otherwise a new entity, so later changes to it do not
        /// touch the record.
        /// </summary>
        public static Edi2561 EnrToEntite(BRIDATOEnrEdi2561 enr)
        {
            if (enr == null)
            {
                return null;
            }
            Edi2561 entite = new Edi2561();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        /// <summary>
        /// Unlike EntiteToEnr, null records are kept as null entries so positions line up: [r1,
        /// null, r2] gives [e1, null, e2].
        /// </summary>
        public static Edi2561[] EnrsToEntites(IEnumerable<BRIDATOEnrEdi2561> enrs)
        {
            List<Edi2561> entites = new List<Edi2561>();
            foreach (BRIDATOEnrEdi2561 enr in enrs)
            {
                Edi2561 entite = (enr == null) ? null : new Edi2561();
                if (entite != null)
                    CopieEnrToEntite(enr, ref entite);
                entites.Add(entite);
            }
            return entites.ToArray();
        }

        /// <summary>
        /// A null entity throws instead of returning null. A positive id with no stored row also
        /// throws inside EntiteToEnr, before anything is saved; the result is built from the record
        /// the base save returns and is null if that record is null.
        /// </summary>
        public Edi2561 SauvegardeEnregistrement(Edi2561 entite)
        {
            if (entite == null)
            {
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            }
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        /// <summary>
        /// Null entities are dropped by EntiteToEnr before the base save, so the input count and
        /// the result count can differ.
        /// </summary>
        public Edi2561[] SauvegardeEnregistrements (IEnumerable<Edi2561> entites)
        {
            BRIDATOEnrEdi2561[] enrs = EntiteToEnr(entites);
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }

        /// <summary>
        /// Yields null when SelectUnEnregistrement finds nothing, through EnrToEntite.
        /// </summary>
        public Edi2561 SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        public override bool DeleteEnregistrement(BRIDATOEnrEdi2561 enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        /// <summary>
        /// Reached only with an object-typed key: a call such as DeleteEnregistrement(5) binds to
        /// the int overload below under C# overload resolution. For a key that is not an int a
        /// select runs first and its result is not used here; int keys go straight to the base.
        /// </summary>
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            if (!(clePrimaire is int))
            {
                SelectUnEnregistrement(clePrimaire);
            }
            return base.DeleteEnregistrement(clePrimaire);
        }

        public override bool DeleteEnregistrements(string condition)
        {
            // The same raw SQL condition is used for the select and for the base delete, as built
            // by DeleteEnregistrement(int).
            SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrEdi2561[] enregistrements)
        {
            // A null or empty array returns true without reaching the base, so deleting nothing
            // counts as success.
            if ((enregistrements == null) || (enregistrements.Count() == 0))
            {
                return true;
            }
            return base.DeleteEnregistrements(enregistrements);
        }


        /// <summary>
        /// Only the entity's Id is used, and the call binds to the int overload, so the delete goes
        /// through a SQL condition rather than through the record.
        /// </summary>
        public bool DeleteEnregistrement(Edi2561 entite)
        {
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(int id)
        {
            // Id 7 gives the condition "(<column>=7)", where the column is what ChampPourRequete
            // returns for iId; the delete then runs through this class's
            // DeleteEnregistrements(string).
            return this.DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrEdi2561).ChampPourRequete("iId"), id));
        }
    }
    /// <summary>
    /// Each private field below is bound to a column by its attribute, and the table class writes
    /// them only through the public properties, so every write passes the setters' normalization
    /// and history logging.
    /// </summary>
    [BRIDATOAttributTableBdd("EDI2561", false, false)]
    public class BRIDATOEnrEdi2561 : BRIDATOEnr
    {
        /// <summary>
        /// Holds the id that EntiteToEnr uses to look up existing rows and that ToString returns.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("EDI2561_CODE", true, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        private int private_iId;

        [BRIDATOAttributRubriqueBdd("EDI2561_VAL", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        private System.DateTime private_dVal;

        [BRIDATOAttributRubriqueBdd("EDI2561_GEN", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        private System.DateTime private_dGen;

        [BRIDATOAttributRubriqueBdd("EDI261_PERIODE", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        private System.DateTime private_dEdi261Periode;

        /// <summary>
        /// String fields start as empty strings rather than null, matching what their setters store
        /// for null input.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DOS_CODE", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        private string private_sDosCode = "";

        [BRIDATOAttributRubriqueBdd("CAB_CODE", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        private string private_sCabCode = "";

        [BRIDATOAttributRubriqueBdd("EDI2561_MEMO", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        private string private_sMem = "";

        [BRIDATOAttributRubriqueBdd("EDI2561_RECT", false, " ", true, false, 1, 0)]
        private string private_sRect = "";

        [BRIDATOAttributRubriqueBdd("EDI2561_NOMI", false, " ", true, false, 1, 0)]
        private string private_sNomi = "";

        [BRIDATOAttributRubriqueBdd("EDI2561_MEMO_QUATER", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        private string private_sQuater = "";

        public BRIDATOEnrEdi2561()
        {

        }

        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableEdi2561);
        }


        /// <summary>
        /// Returns the id as text: 42 gives "42".
        /// </summary>
        public override string ToString()
        {
            return this.private_iId.ToString();
        }


        public int iId
        {
            get
            {
                return this.private_iId;
            }
            // Logs the private field name, not the property name, and only when the value differs,
            // so setting the same id again adds no history entry.
            set
            {
                //Vérification si la valeur change avant d'ajouter à l'historique
                if(value != this.private_iId)
                {
                	this.private_iId = value;
                	this.AjouteHistoriqueModification("private_iId");
                }
            }
        }


        public string sDosCode
        {
            get
            {
                return this.private_sDosCode;
            }
            set
            {
                // Null and empty both become an empty string, so the field never holds null once
                // set, and setting null on an empty field logs nothing.
                if ((value == null) || (value == string.Empty))
                {
                    value = string.Empty + "";
                }
                //Vérification si la valeur change avant d'ajouter à l'historique
                if(value != this.private_sDosCode)
                {
					if (!string.IsNullOrEmpty(value))
                    {
						// Values longer than 10 characters keep their first 10. The change test
						// above used the untruncated value, so with "ABCDEFGHIJ" stored, setting
						// "ABCDEFGHIJKL" stores the same text yet still logs a modification.
						if (value.Length > 10)
						{
							value = value.Substring(0, 10);
						}
					}
                	this.private_sDosCode = value;
                	this.AjouteHistoriqueModification("private_sDosCode");
                }
            }
        }


        public string sCabCode
        {
            get
            {
                return this.private_sCabCode;
            }
            set
            {
                if ((value == null) || (value == string.Empty))
                {
                    value = string.Empty + "";
                }
                //Vérification si la valeur change avant d'ajouter à l'historique
                if(value != this.private_sCabCode)
                {
					if (!string.IsNullOrEmpty(value))
                    {
						// Same 10-character cap and pre-truncation change test as sDosCode.
						if (value.Length > 10)
						{
							value = value.Substring(0, 10);
						}
					}
                	this.private_sCabCode = value;
                	this.AjouteHistoriqueModification("private_sCabCode");
                }
            }
        }


        public System.DateTime dVal
        {
            get
            {
                return this.private_dVal;
            }
            set
            {
                //Vérification si la valeur change avant d'ajouter à l'historique
                if(value != this.private_dVal)
                {
                	this.private_dVal = value;
                	this.AjouteHistoriqueModification("private_dVal");
                }
            }
        }


        public System.DateTime dGen
        {
            get
            {
                return this.private_dGen;
            }
            set
            {
                //Vérification si la valeur change avant d'ajouter à l'historique
                if(value != this.private_dGen)
                {
                	this.private_dGen = value;
                	this.AjouteHistoriqueModification("private_dGen");
                }
            }
        }


        public string sMem
        {
            get
            {
                return this.private_sMem;
            }
            set
            {
                if ((value == null) || (value == string.Empty))
                {
                    value = string.Empty + "";
                }
                //Vérification si la valeur change avant d'ajouter à l'historique
                if(value != this.private_sMem)
                {
                	this.private_sMem = value;
                	this.AjouteHistoriqueModification("private_sMem");
                }
            }
        }


        public string sRect
        {
            get
            {
                return this.private_sRect;
            }
            set
            {
                if ((value == null) || (value == string.Empty))
                {
                    value = string.Empty + "";
                }
                //Vérification si la valeur change avant d'ajouter à l'historique
                if(value != this.private_sRect)
                {
					if (!string.IsNullOrEmpty(value))
                    {
						// Only the first character is kept: "AB" becomes "A". As for sDosCode, the
						// change test above used the longer value.
						if (value.Length > 1)
						{
							value = value.Substring(0, 1);
						}
					}
                	this.private_sRect = value;
                	this.AjouteHistoriqueModification("private_sRect");
                }
            }
        }


        public string sNomi
        {
            get
            {
                return this.private_sNomi;
            }
            set
            {
                if ((value == null) || (value == string.Empty))
                {
                    value = string.Empty + "";
                }
                //Vérification si la valeur change avant d'ajouter à l'historique
                if(value != this.private_sNomi)
                {
					if (!string.IsNullOrEmpty(value))
                    {
						// Same one-character cap as sRect.
						if (value.Length > 1)
						{
							value = value.Substring(0, 1);
						}
					}
                	this.private_sNomi = value;
                	this.AjouteHistoriqueModification("private_sNomi");
                }
            }
        }


        public System.DateTime dEdi261Periode
        {
            get
            {
                return this.private_dEdi261Periode;
            }
            set
            {
                //Vérification si la valeur change avant d'ajouter à l'historique
                if(value != this.private_dEdi261Periode)
                {
                	this.private_dEdi261Periode = value;
                	this.AjouteHistoriqueModification("private_dEdi261Periode");
                }
            }
        }


        public string sQuater
        {
            get
            {
                return this.private_sQuater;
            }
            set
            {
                if ((value == null) || (value == string.Empty))
                {
                    value = string.Empty + "";
                }
                //Vérification si la valeur change avant d'ajouter à l'historique
                if(value != this.private_sQuater)
                {
                	this.private_sQuater = value;
                	this.AjouteHistoriqueModification("private_sQuater");
                }
            }
        }
    }
}

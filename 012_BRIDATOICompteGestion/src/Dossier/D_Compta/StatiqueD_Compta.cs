/*
 * Maps two database tables, DUS_TVA and ECHEANCE, to row records and to the DusTva and Echeance
 * entities, and runs selects, saves and deletes on them. Each table class derives from
 * BRIDATOTable and converts between its entity and its record class by copying every field one to
 * one. Saving goes from entity to record, through the base save, and back to a new entity. Select
 * helpers build a SQL condition string, run SQLSelectEnregistrements, and return the inherited
 * enregistrements field, so each result is whatever that call left there. Each record's property
 * setters add a history entry only when a value changes, and cut some strings to a fixed length.
 */
using System;
using System.Collections.Generic;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Extension;
using System.Linq;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{

    /// <summary>
    /// Table access for DUS_TVA rows; it is paired with BRIDATOEnrDus_tva through
    /// getTypeEnregistrement here and getTypeBRIDATOTable on the record.
    /// </summary>
    public class BRIDATOTableDus_tva : BRIDATOTable<BRIDATOEnrDus_tva>
    {
        /// <summary>
        /// A call with only a connection binds to this constructor, because C# prefers the overload
        /// that needs no default argument; the second constructor is chosen only when barchive is
        /// passed.
        /// </summary>
        public  BRIDATOTableDus_tva (BRIDATOBddCnx bddcnx) : base(bddcnx) { }
        public  BRIDATOTableDus_tva (BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        /// <summary>
        /// Tells the base table which record type it loads and saves; it must agree with the
        /// record's getTypeBRIDATOTable.
        /// </summary>
        protected override Type getTypeEnregistrement ()
        {
            return typeof (BRIDATOEnrDus_tva);
        }

        /// <summary>
        /// Builds new DusTva objects from the records currently held in enregistrements on each
        /// read, so changing a returned entity does not change the held records.
        /// </summary>
        public DusTva[] Entites
        {
            get { return EnrsToEntites(enregistrements); }
        }



        /// <summary>
        /// Copies every entity field onto the record, the id included; each assignment goes through
        /// a record setter, so only fields that really change are logged.
        /// </summary>
        private  void CopieEntiteToEnr(DusTva entite, ref BRIDATOEnrDus_tva enr)
        {
            enr.iId = entite.Id;
            enr.sOperation = entite.Operation;
            enr.rCreance = entite.Creance;
            enr.rCreanceDout = entite.CreanceDout;
            enr.rEffetARec = entite.EffetARec;
            enr.rEscNonEch = entite.EscNonEch;
            enr.rAvanceClt = entite.AvanceClt;
            enr.rAutres = entite.Autres;
            enr.bReportEx = entite.ReportEx;
            enr.iCtCode = entite.CtCode;
            enr.sTvaCode = entite.TvaCode;
            enr.dDateTaux = entite.DateTaux;

        }



        /// <summary>
        /// Reverse of CopieEntiteToEnr, reading the record's public properties; it is static
        /// because it needs no table state.
        /// </summary>
        private static void CopieEnrToEntite(BRIDATOEnrDus_tva enr, ref DusTva entite)
        {
            entite.Id = enr.iId;
            entite.Operation = enr.sOperation;
            entite.Creance = enr.rCreance;
            entite.CreanceDout = enr.rCreanceDout;
            entite.EffetARec = enr.rEffetARec;
            entite.EscNonEch = enr.rEscNonEch;
            entite.AvanceClt = enr.rAvanceClt;
            entite.Autres = enr.rAutres;
            entite.ReportEx = enr.bReportEx;
            entite.CtCode = enr.iCtCode;
            entite.TvaCode = enr.sTvaCode;
            entite.DateTaux = enr.dDateTaux;

        }


        /// <summary>
        /// Id 0 gives a new blank record, and any other id loads the stored row so that the copy
        /// below runs over it and the setters log only the changed columns.
        /// </summary>
        public  BRIDATOEnrDus_tva EntiteToEnr (DusTva entite)
        {
            if (entite == null) return null;

            BRIDATOEnrDus_tva enr = (entite.Id == 0) ?  new BRIDATOEnrDus_tva() : SelectUnEnregistrement(entite.Id); 
            // A positive id that matches no row throws; a negative id that matches none falls
            // through to a new record, which then takes that negative id in the copy.
            if (enr == null)
            {
                if (entite.Id > 0) throw new Exception(String.Format("Impossible de trouver de DusTva avec l'id : {0}", entite.Id));
                enr = new BRIDATOEnrDus_tva();
            }

            // The copy runs on both new and loaded records, so a loaded record ends up holding the
            // entity's values in every column.
            CopieEntiteToEnr(entite, ref enr);

            return enr; 
        }



        /// <summary>
        /// Null entities are skipped, so the array can be shorter than the input and positions may
        /// not line up; a null sequence throws in the foreach.
        /// </summary>
        public  BRIDATOEnrDus_tva[] EntiteToEnr (IEnumerable<DusTva> entites)
        {
            // Runs before the per-entity conversions below, each of which looks up its row by id
            // through EntiteToEnr.
            recupAll();

            List<BRIDATOEnrDus_tva> enrs = new List<BRIDATOEnrDus_tva>();

            foreach (DusTva entite in entites)
            {
                if (entite == null) continue;
                enrs.Add(EntiteToEnr(entite));
            }

            return enrs.ToArray();
        }



        /// <summary>
        /// Null in gives null out; otherwise a new DusTva is filled from the record.
        /// </summary>
        public  static DusTva EnrToEntite(BRIDATOEnrDus_tva enr)
        {
            if (enr == null) return null;

            DusTva entite = new DusTva();

            CopieEnrToEntite(enr, ref entite );

            return entite;
        }

        /// <summary>
        /// Unlike EntiteToEnr, null records are kept as null entries, so output positions match
        /// input positions; a null sequence throws in the foreach.
        /// </summary>
        public  static DusTva[] EnrsToEntites(IEnumerable<BRIDATOEnrDus_tva> enrs)
        {
            List<DusTva> entites = new List<DusTva>();

            foreach (BRIDATOEnrDus_tva enr in enrs)
            {
                entites.Add((enr == null) ? null : EnrToEntite(enr));
            }

            return entites.ToArray();
        }




        /// <summary>
        /// Converts to a record, saves it through the base, and converts the base's returned record
        /// into a new DusTva, so callers should use the returned object rather than the one they
        /// passed in.
        /// </summary>
        public  DusTva SauvegardeEnregistrement (DusTva entite)
        {
            if (entite == null)
            {
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            }

            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        /// <summary>
        /// Same round trip for many entities; null entries are dropped by EntiteToEnr before
        /// saving.
        /// </summary>
        public  DusTva[] SauvegardeEnregistrements (IEnumerable<DusTva> entites)
        {
            BRIDATOEnrDus_tva[] enrs = EntiteToEnr(entites);
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }


        /// <summary>
        /// Returns null when the base finds no row for the key, because EnrToEntite maps null to
        /// null.
        /// </summary>
        public  DusTva SelectUneEntite (object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }
        /// <summary>
        /// Builds a condition such as (column=5), with the column text taken from ChampPourRequete
        /// for the iCtCode property.
        /// </summary>
        public BRIDATOEnrDus_tva[] SelectEnrsParCtCode(int idLie)
        {
            SQLSelectEnregistrements(string.Format("({0}={1})",BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDus_tva), "iCtCode"), idLie));


            // The result is the inherited field filled by the select above, so the select has to
            // run first; a later query on this table fills the same field again.
            return enregistrements;
        }




        /// <summary>
        /// A null or empty sequence returns an empty array and runs no query, because the IN list
        /// below would otherwise be empty.
        /// </summary>
        public BRIDATOEnrDus_tva[] SelectEnrsParCtCode(IEnumerable<int> idsLies)
        {
            if (idsLies == null || idsLies.Count() == 0)  return new BRIDATOEnrDus_tva[0];

            // Each id is added with a leading comma; ids 4 and 7 give ",4,7", and Substring(1)
            // below removes the first comma to give "(column IN (4,7))".
            string listeIds = "";
            foreach (int id in idsLies)
            {
                listeIds += "," + id.ToString();
            }


            SQLSelectEnregistrements(string.Format("({0} IN ({1}))", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDus_tva), "iCtCode"), listeIds.Substring(startIndex: 1)));
            return enregistrements;
        }



        /// <summary>
        /// Entity form of the list select; the sequence is enumerated once by Count() and again by
        /// the loop.
        /// </summary>
        public DusTva[] SelectEntitesParCtCode(IEnumerable<int> idLies)
        {
            return EnrsToEntites(SelectEnrsParCtCode(idLies));
        }
        public DusTva[] SelectEntitesParCtCode(int idLie)
        {
            return EnrsToEntites(SelectEnrsParCtCode(idLie));
        }
        /// <summary>
        /// The value is quoted and each single quote is doubled, so O'B becomes 'O''B'. A null code
        /// makes idLie?.Replace null, which String.Format writes as empty, giving (column='').
        /// </summary>
        public BRIDATOEnrDus_tva[] SelectEnrsParTvaCode(string idLie)
        {
            SQLSelectEnregistrements(string.Format("({0}='{1}')",BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDus_tva), "sTvaCode"), idLie?.Replace("'", "''")));


            return enregistrements;
        }




        /// <summary>
        /// Same empty rule as the integer list; a null element throws on ToString.
        /// </summary>
        public BRIDATOEnrDus_tva[] SelectEnrsParTvaCode(IEnumerable<string> idsLies)
        {
            if (idsLies == null || idsLies.Count() == 0)  return new BRIDATOEnrDus_tva[0];

            string listeIds = "";
            foreach (string id in idsLies)
            {
                // Each code is added as ", 'X'", so codes A and B give ", 'A', 'B'"; Substring(1)
                // drops only the comma, and the condition reads (column IN ( 'A', 'B')).
                listeIds += ", '" + id.ToString().Replace("'", "''") + "'";
            }


            SQLSelectEnregistrements(string.Format("({0} IN ({1}))", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDus_tva), "sTvaCode"), listeIds.Substring(startIndex: 1)));
            return enregistrements;
        }



        public DusTva[] SelectEntitesParTvaCode(IEnumerable<string> idLies)
        {
            return EnrsToEntites(SelectEnrsParTvaCode(idLies));
        }
        public DusTva[] SelectEntitesParTvaCode(string idLie)
        {
            return EnrsToEntites(SelectEnrsParTvaCode(idLie));
        }
        #region Delete save from SQL

        /// <summary>
        /// Passes straight to the base delete with no added step.
        /// </summary>
        public override bool DeleteEnregistrement (BRIDATOEnrDus_tva enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        /// <summary>
        /// A key that is not an int is first looked up with SelectUnEnregistrement, and its result
        /// is not used; the delete then goes to the base with the same key.
        /// </summary>
        public override bool DeleteEnregistrement (object clePrimaire)
        {
            if (!(clePrimaire is int)) SelectUnEnregistrement (clePrimaire);
            return base.DeleteEnregistrement(clePrimaire);
        }

        /// <summary>
        /// The condition is first run as a select, which refills enregistrements with the matching
        /// rows, and only then handed to the base delete.
        /// </summary>
        public override bool DeleteEnregistrements (string condition)
        {
            SQLSelectEnregistrements (condition);

            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements (BRIDATOEnrDus_tva[] enregistrements)
        {
            // A null or empty array counts as success and the base is never called.
            if (enregistrements == null || enregistrements.Count() == 0) return true;
            return base.DeleteEnregistrements(enregistrements);
        }
        /// <summary>
        /// entite.Id is an int, so this binds to the int overload below and deletes by condition,
        /// not through the object overload; a null entity throws on reading Id.
        /// </summary>
        public  bool DeleteEnregistrement (DusTva entite)
        {
            return DeleteEnregistrement(entite.Id);
        }
        /// <summary>
        /// Deletes by an (iId column=id) condition through DeleteEnregistrements(string), so the
        /// matching rows are selected first as above.
        /// </summary>
        public  bool DeleteEnregistrement (int id)
        {
            return DeleteEnregistrements(String.Format("({0}={1})",BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDus_tva), "iId"), id));
        }
        /// <summary>
        /// Removes every DUS_TVA row whose iCtCode equals idLie, through the select-then-delete
        /// path of DeleteEnregistrements(string).
        /// </summary>
        public bool DeleteParCtCode(int idLie)
        {
            return DeleteEnregistrements(String.Format("({0}={1})",BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDus_tva), "iCtCode"), idLie));
        }




        /// <summary>
        /// A null or empty sequence returns true without any query; otherwise the IN list is built
        /// as in SelectEnrsParCtCode, with ids 4 and 7 giving (column IN (4,7)).
        /// </summary>
        public bool DeleteParCtCode(IEnumerable<int> idsLies)
        {
            if (idsLies == null || idsLies.Count() == 0)  return true;

            string listeIds = "";
            foreach (int id in idsLies)
            {
                listeIds += "," + id.ToString();
            }


            return DeleteEnregistrements(String.Format("({0} IN ({1}))", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDus_tva), "iCtCode"), listeIds.Substring((1))));
        }
        /// <summary>
        /// Quotes are doubled as in SelectEnrsParTvaCode, and a null code becomes (column='').
        /// </summary>
        public bool DeleteParTvaCode(string idLie)
        {
            return DeleteEnregistrements(String.Format("({0}='{1}')",BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDus_tva), "sTvaCode"), idLie?.Replace("'", "''")));
        }




        /// <summary>
        /// Same list building as SelectEnrsParTvaCode, including the leading space after IN (; an
        /// empty or null sequence returns true without a query.
        /// </summary>
        public bool DeleteParTvaCode(IEnumerable<string> idsLies)
        {
            if (idsLies == null || idsLies.Count() == 0)  return true;

            string listeIds = "";
            foreach (string id in idsLies)
            {
                listeIds += ", '" + id.ToString().Replace("'", "''") + "'";
            }


            return DeleteEnregistrements(String.Format("({0} IN ({1}))", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDus_tva), "sTvaCode"), listeIds.Substring((1))));
        }

        #endregion
    }
    /// <summary>
    /// Record class mapped to DUS_TVA by the attribute; each private field carries its column
    /// attribute, and DUT_CODE is the only one whose second argument is true.
    /// </summary>
    [BRIDATOAttributTableBdd("DUS_TVA", false, false)]
    public class BRIDATOEnrDus_tva : BRIDATOEnr
    {

        /// <summary>
        ///  iId
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DUT_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQL_VIDE, true, false, 1, 0)]
        private int private_iId = default; //  0


        /// <summary>
        ///  sOperation
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DUT_OPERATION", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQL_VIDE, true, false, 1, 2)]
        private string private_sOperation = ""; //  2


        /// <summary>
        ///  rCreance
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DUT_CREANCE", false, "0", true, false, 1, 0)]
        private double private_rCreance = default; //  0


        /// <summary>
        ///  rCreanceDout
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DUT_CREANCE_DOUT", false, "0", true, false, 1, 0)]
        private double private_rCreanceDout = default; //  0


        /// <summary>
        ///  rEffetARec
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DUT_EFFET_A_REC", false, "0", true, false, 1, 0)]
        private double private_rEffetARec = default; //  0


        /// <summary>
        ///  rEscNonEch
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DUT_ESC_NON_ECH", false, "0", true, false, 1, 0)]
        private double private_rEscNonEch = default; //  0


        /// <summary>
        ///  rAvanceClt
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DUT_AVANCE_CLT", false, "0", true, false, 1, 0)]
        private double private_rAvanceClt = default; //  0


        /// <summary>
        ///  rAutres
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DUT_AUTRES", false, "0", true, false, 1, 0)]
        private double private_rAutres = default; //  0


        /// <summary>
        ///  bReportEx
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DUT_REPORT_EX", false, "false", true, false, 1, 0)]
        private bool private_bReportEx = default; //  0


        /// <summary>
        ///  iCtCode
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CT_CODE", false, "0", true, false, 1, 0)]
        private int private_iCtCode = default; //  0


        /// <summary>
        ///  sTvaCode
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TVA_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQL_VIDE, true, false, 1, 16)]
        private string private_sTvaCode = ""; //  16


        /// <summary>
        ///  dDateTaux
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DUT_DATE_TAUX", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQL_VIDE, true, false, 1, 8)]
        private DateTime private_dDateTaux = default; //  8
        /// <summary>
        /// Every field starts from its initializer: 0, false, an empty string, or DateTime's
        /// default.
        /// </summary>
        public BRIDATOEnrDus_tva() : base() { }
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableDus_tva);
        }
        /// <summary>
        /// Shows the record by its id only, so two records with the same id look the same.
        /// </summary>
        public override string ToString()
        {
            return private_iId.ToString();
        }

        /// <summary>
        ///  ID AUTO INCREMENT
        /// </summary>
        public int iId
        {
            get { return private_iId; }
            set
            {
                // An equal value leaves the field and the history as they are; only a real change
                // is stored and logged.
                if (value != private_iId)
                {
                    // la valeur est différente, elle change 

                    private_iId = value;
                    // The history entry is keyed by the private field name, not by the property
                    // name.
                    AjouteHistoriqueModification("private_iId");
                }
            }
        }

        /// <summary>
        ///  2 LETTRES D'OPERATION
        /// </summary>
        public string sOperation
        {
            get { return private_sOperation; }
            set
            {
                // Null and empty both become "", so reading sOperation never returns null.
                if (String.IsNullOrEmpty(value)) value = "";

                // The length check comes after this comparison: assigning "ABX" while "AB" is
                // stored passes it, is cut back to "AB", and is still logged.
                if (value != private_sOperation)
                {
                    // la valeur est différente, elle change 

                    if (!String.IsNullOrEmpty(value) && value.Length > 2) value = value.Substring(0, 2);

                    private_sOperation = value;
                    AjouteHistoriqueModification("private_sOperation");
                }
            }
        }

        /// <summary>
        ///  Comme il se présenterait sur la T.V.A.
        /// </summary>
        public double rCreance
        {
            get { return private_rCreance; }
            set
            {
                // For doubles, != treats NaN as unequal to itself, so assigning NaN logs a change
                // each time, even over a stored NaN.
                if (value != private_rCreance)
                {
                    // la valeur est différente, elle change 

                    private_rCreance = value;
                    AjouteHistoriqueModification("private_rCreance");
                }
            }
        }

        /// <summary>
        ///  Contre valeur en Euros
        /// </summary>
        public double rCreanceDout
        {
            get { return private_rCreanceDout; }
            set
            {
                if (value != private_rCreanceDout)
                {
                    // la valeur est différente, elle change 

                    private_rCreanceDout = value;
                    AjouteHistoriqueModification("private_rCreanceDout");
                }
            }
        }

        /// <summary>
        ///  Effet à recevoir en Euros
        /// </summary>
        public double rEffetARec
        {
            get { return private_rEffetARec; }
            set
            {
                if (value != private_rEffetARec)
                {
                    // la valeur est différente, elle change 

                    private_rEffetARec = value;
                    AjouteHistoriqueModification("private_rEffetARec");
                }
            }
        }

        /// <summary>
        ///  Echéance non échue en Euros
        /// </summary>
        public double rEscNonEch
        {
            get { return private_rEscNonEch; }
            set
            {
                if (value != private_rEscNonEch)
                {
                    // la valeur est différente, elle change 

                    private_rEscNonEch = value;
                    AjouteHistoriqueModification("private_rEscNonEch");
                }
            }
        }

        /// <summary>
        ///  Avance client en Euros
        /// </summary>
        public double rAvanceClt
        {
            get { return private_rAvanceClt; }
            set
            {
                if (value != private_rAvanceClt)
                {
                    // la valeur est différente, elle change 

                    private_rAvanceClt = value;
                    AjouteHistoriqueModification("private_rAvanceClt");
                }
            }
        }

        /// <summary>
        ///  Autres en Euros
        /// </summary>
        public double rAutres
        {
            get { return private_rAutres; }
            set
            {
                if (value != private_rAutres)
                {
                    // la valeur est différente, elle change 

                    private_rAutres = value;
                    AjouteHistoriqueModification("private_rAutres");
                }
            }
        }

        /// <summary>
        ///  Report des exigibilités sur encaissement
        /// </summary>
        public bool bReportEx
        {
            get { return private_bReportEx; }
            set
            {
                if (value != private_bReportEx)
                {
                    // la valeur est différente, elle change 

                    private_bReportEx = value;
                    AjouteHistoriqueModification("private_bReportEx");
                }
            }
        }

        /// <summary>
        ///  Code compte TVA intracom
        /// </summary>
        public int iCtCode
        {
            get { return private_iCtCode; }
            set
            {
                if (value != private_iCtCode)
                {
                    // la valeur est différente, elle change 

                    private_iCtCode = value;
                    AjouteHistoriqueModification("private_iCtCode");
                }
            }
        }

        /// <summary>
        ///  Code tva utilisé
        /// </summary>
        public string sTvaCode
        {
            get { return private_sTvaCode; }
            set
            {
                // Same handling as sOperation, with a 16-character limit; a 20-character code
                // keeps its first 16 characters.
                if (String.IsNullOrEmpty(value)) value = "";

                if (value != private_sTvaCode)
                {
                    // la valeur est différente, elle change 

                    if (!String.IsNullOrEmpty(value) && value.Length > 16) value = value.Substring(0, 16);

                    private_sTvaCode = value;
                    AjouteHistoriqueModification("private_sTvaCode");
                }
            }
        }

        /// <summary>
        ///  Date du taux utilisé
        /// </summary>
        public DateTime dDateTaux
        {
            get { return private_dDateTaux; }
            set
            {
                // DateTime != compares the values only, so changing only the date's Kind does not
                // count as a change.
                if (value != private_dDateTaux)
                {
                    // la valeur est différente, elle change 

                    private_dDateTaux = value;
                    AjouteHistoriqueModification("private_dDateTaux");
                }
            }
        }
    }

    /// <summary>
    /// Table access for ECHEANCE rows, built the same way as the DUS_TVA table, with lookups keyed
    /// on iLeCode in place of the two DUS_TVA codes.
    /// </summary>
    public class BRIDATOTableEcheance : BRIDATOTable<BRIDATOEnrEcheance>
    {
        /// <summary>
        /// As in the DUS_TVA table, a call with only a connection binds here; barchive is used only
        /// when passed.
        /// </summary>
        public  BRIDATOTableEcheance (BRIDATOBddCnx bddcnx) : base(bddcnx) { }
        public  BRIDATOTableEcheance (BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement ()
        {
            return typeof (BRIDATOEnrEcheance);
        }

        /// <summary>
        /// Builds new Echeance objects from the records currently held in enregistrements on each
        /// read.
        /// </summary>
        public Echeance[] Entites
        {
            get { return EnrsToEntites(enregistrements); }
        }



        /// <summary>
        /// Copies all ten entity fields onto the record, the id included; only values that really
        /// change are logged by the setters.
        /// </summary>
        private  void CopieEntiteToEnr(Echeance entite, ref BRIDATOEnrEcheance enr)
        {
            enr.iId = entite.Id;
            enr.dDate = entite.Date;
            enr.rMontant = entite.Montant;
            enr.bVal = entite.Val;
            enr.iBqeDossier = entite.BqeDossier;
            enr.iBqeTiers = entite.BqeTiers;
            enr.sRegl = entite.Regl;
            enr.iLeCode = entite.LeCode;
            enr.iCodeMdb = entite.CodeMdb;
            enr.iValEcr = entite.ValEcr;

        }



        private static void CopieEnrToEntite(BRIDATOEnrEcheance enr, ref Echeance entite)
        {
            entite.Id = enr.iId;
            entite.Date = enr.dDate;
            entite.Montant = enr.rMontant;
            entite.Val = enr.bVal;
            entite.BqeDossier = enr.iBqeDossier;
            entite.BqeTiers = enr.iBqeTiers;
            entite.Regl = enr.sRegl;
            entite.LeCode = enr.iLeCode;
            entite.CodeMdb = enr.iCodeMdb;
            entite.ValEcr = enr.iValEcr;

        }


        /// <summary>
        /// Id 0 starts a new record, a positive id must match a stored row or this throws, and a
        /// negative id with no row becomes a new record holding that id.
        /// </summary>
        public  BRIDATOEnrEcheance EntiteToEnr (Echeance entite)
        {
            if (entite == null) return null;

            BRIDATOEnrEcheance enr = (entite.Id == 0) ?  new BRIDATOEnrEcheance() : SelectUnEnregistrement(entite.Id); 
            if (enr == null)
            {
                if (entite.Id > 0) throw new Exception(String.Format("Impossible de trouver de Echeance avec l'id : {0}", entite.Id));
                enr = new BRIDATOEnrEcheance();
            }

            CopieEntiteToEnr(entite, ref enr);

            return enr; 
        }



        /// <summary>
        /// Null entities are dropped after the call to recupAll, so the returned array can be
        /// shorter than the input.
        /// </summary>
        public  BRIDATOEnrEcheance[] EntiteToEnr (IEnumerable<Echeance> entites)
        {
            recupAll();

            List<BRIDATOEnrEcheance> enrs = new List<BRIDATOEnrEcheance>();

            foreach (Echeance entite in entites)
            {
                if (entite == null) continue;
                enrs.Add(EntiteToEnr(entite));
            }

            return enrs.ToArray();
        }



        public  static Echeance EnrToEntite(BRIDATOEnrEcheance enr)
        {
            if (enr == null) return null;

            Echeance entite = new Echeance();

            CopieEnrToEntite(enr, ref entite );

            return entite;
        }

        /// <summary>
        /// Null records stay as null entries, keeping positions aligned with the input.
        /// </summary>
        public  static Echeance[] EnrsToEntites(IEnumerable<BRIDATOEnrEcheance> enrs)
        {
            List<Echeance> entites = new List<Echeance>();

            foreach (BRIDATOEnrEcheance enr in enrs)
            {
                entites.Add((enr == null) ? null : EnrToEntite(enr));
            }

            return entites.ToArray();
        }




        /// <summary>
        /// Returns a new Echeance built from the record the base save returns; a null entity throws
        /// before any conversion.
        /// </summary>
        public  Echeance SauvegardeEnregistrement (Echeance entite)
        {
            if (entite == null)
            {
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            }

            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        public  Echeance[] SauvegardeEnregistrements (IEnumerable<Echeance> entites)
        {
            BRIDATOEnrEcheance[] enrs = EntiteToEnr(entites);
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }


        public  Echeance SelectUneEntite (object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }
        /// <summary>
        /// Builds (column=id) on the iLeCode column and returns enregistrements as refilled by the
        /// select.
        /// </summary>
        public BRIDATOEnrEcheance[] SelectEnrsParLeCode(int idLie)
        {
            SQLSelectEnregistrements(string.Format("({0}={1})",BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrEcheance), "iLeCode"), idLie));


            return enregistrements;
        }




        /// <summary>
        /// Ids 3 and 9 give ",3,9", cut by Substring(1) to (column IN (3,9)); null or empty returns
        /// an empty array without a query.
        /// </summary>
        public BRIDATOEnrEcheance[] SelectEnrsParLeCode(IEnumerable<int> idsLies)
        {
            if (idsLies == null || idsLies.Count() == 0)  return new BRIDATOEnrEcheance[0];

            string listeIds = "";
            foreach (int id in idsLies)
            {
                listeIds += "," + id.ToString();
            }


            SQLSelectEnregistrements(string.Format("({0} IN ({1}))", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrEcheance), "iLeCode"), listeIds.Substring(startIndex: 1)));
            return enregistrements;
        }



        public Echeance[] SelectEntitesParLeCode(IEnumerable<int> idLies)
        {
            return EnrsToEntites(SelectEnrsParLeCode(idLies));
        }
        public Echeance[] SelectEntitesParLeCode(int idLie)
        {
            return EnrsToEntites(SelectEnrsParLeCode(idLie));
        }
        #region Delete save from SQL

        public override bool DeleteEnregistrement (BRIDATOEnrEcheance enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        /// <summary>
        /// Non-int keys get an extra SelectUnEnregistrement, whose result is not used, before the
        /// base delete.
        /// </summary>
        public override bool DeleteEnregistrement (object clePrimaire)
        {
            if (!(clePrimaire is int)) SelectUnEnregistrement (clePrimaire);
            return base.DeleteEnregistrement(clePrimaire);
        }

        /// <summary>
        /// The select refills enregistrements with the rows that match the condition before the
        /// base delete runs.
        /// </summary>
        public override bool DeleteEnregistrements (string condition)
        {
            SQLSelectEnregistrements (condition);

            return base.DeleteEnregistrements(condition);
        }

        /// <summary>
        /// A null or empty array returns true without calling the base.
        /// </summary>
        public override bool DeleteEnregistrements (BRIDATOEnrEcheance[] enregistrements)
        {
            if (enregistrements == null || enregistrements.Count() == 0) return true;
            return base.DeleteEnregistrements(enregistrements);
        }
        /// <summary>
        /// Binds to the int overload and deletes by an iId condition; a null entity throws on
        /// reading Id.
        /// </summary>
        public  bool DeleteEnregistrement (Echeance entite)
        {
            return DeleteEnregistrement(entite.Id);
        }
        public  bool DeleteEnregistrement (int id)
        {
            return DeleteEnregistrements(String.Format("({0}={1})",BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrEcheance), "iId"), id));
        }
        public bool DeleteParLeCode(int idLie)
        {
            return DeleteEnregistrements(String.Format("({0}={1})",BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrEcheance), "iLeCode"), idLie));
        }




        /// <summary>
        /// Deletes every ECHEANCE row whose iLeCode is in the list; a null or empty sequence
        /// returns true without a query.
        /// </summary>
        public bool DeleteParLeCode(IEnumerable<int> idsLies)
        {
            if (idsLies == null || idsLies.Count() == 0)  return true;

            string listeIds = "";
            foreach (int id in idsLies)
            {
                listeIds += "," + id.ToString();
            }


            return DeleteEnregistrements(String.Format("({0} IN ({1}))", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrEcheance), "iLeCode"), listeIds.Substring((1))));
        }

        #endregion
    }
    /// <summary>
    /// Record class mapped to ECHEANCE; ECH_CODE is the only column whose attribute has true as its
    /// second argument.
    /// </summary>
    [BRIDATOAttributTableBdd("ECHEANCE", false, false)]
    public class BRIDATOEnrEcheance : BRIDATOEnr
    {

        /// <summary>
        ///  iId
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ECH_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQL_VIDE, true, false, 1, 0)]
        private int private_iId = default; //  0


        /// <summary>
        ///  dDate
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ECH_DATE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQL_VIDE, true, false, 1, 8)]
        private DateTime private_dDate = default; //  8


        /// <summary>
        ///  rMontant
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ECH_MONTANT", false, "0", true, false, 1, 0)]
        private double private_rMontant = default; //  0


        /// <summary>
        ///  bVal
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ECH_VAL", false, "false", true, false, 1, 0)]
        private bool private_bVal = default; //  0


        /// <summary>
        ///  iBqeDossier
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ECH_BQE_DOSSIER", false, "0", true, false, 1, 0)]
        private int private_iBqeDossier = default; //  0


        /// <summary>
        ///  iBqeTiers
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ECH_BQE_TIERS", false, "0", true, false, 1, 0)]
        private int private_iBqeTiers = default; //  0


        /// <summary>
        ///  sRegl
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ECH_REGL", false, "R", true, false, 1, 1)]
        private string private_sRegl = ""; //  1


        /// <summary>
        ///  iLeCode
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LE_CODE", false, "0", true, false, 1, 0)]
        private int private_iLeCode = default; //  0


        /// <summary>
        ///  iCodeMdb
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ECH_CODE_MDB", false, "0", true, false, 1, 0)]
        private int private_iCodeMdb = default; //  0


        /// <summary>
        ///  iValEcr
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ECH_VAL_ECR", false, "0", true, false, 1, 0)]
        private int private_iValEcr = default; //  0
        /// <summary>
        /// Fields start at 0, false, "" or DateTime's default; sRegl starts as "" in the object
        /// even though its column attribute carries "R".
        /// </summary>
        public BRIDATOEnrEcheance() : base() { }
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableEcheance);
        }
        public override string ToString()
        {
            return private_iId.ToString();
        }

        /// <summary>
        ///  ID AUTO INCREMENT
        /// </summary>
        public int iId
        {
            get { return private_iId; }
            set
            {
                if (value != private_iId)
                {
                    // la valeur est différente, elle change 

                    private_iId = value;
                    AjouteHistoriqueModification("private_iId");
                }
            }
        }

        /// <summary>
        ///  date de l'échéance
        /// </summary>
        public DateTime dDate
        {
            get { return private_dDate; }
            set
            {
                // Only a different date is stored and logged; assigning the same DateTime again
                // leaves the history as it is.
                if (value != private_dDate)
                {
                    // la valeur est différente, elle change 

                    private_dDate = value;
                    AjouteHistoriqueModification("private_dDate");
                }
            }
        }

        /// <summary>
        ///  montant de l'échéance
        /// </summary>
        public double rMontant
        {
            get { return private_rMontant; }
            set
            {
                if (value != private_rMontant)
                {
                    // la valeur est différente, elle change 

                    private_rMontant = value;
                    AjouteHistoriqueModification("private_rMontant");
                }
            }
        }

        /// <summary>
        ///  validé pour lettrage
        /// </summary>
        public bool bVal
        {
            get { return private_bVal; }
            set
            {
                if (value != private_bVal)
                {
                    // la valeur est différente, elle change 

                    private_bVal = value;
                    AjouteHistoriqueModification("private_bVal");
                }
            }
        }

        /// <summary>
        ///  banque du client
        /// </summary>
        public int iBqeDossier
        {
            get { return private_iBqeDossier; }
            set
            {
                if (value != private_iBqeDossier)
                {
                    // la valeur est différente, elle change 

                    private_iBqeDossier = value;
                    AjouteHistoriqueModification("private_iBqeDossier");
                }
            }
        }

        /// <summary>
        ///  banque du tiers
        /// </summary>
        public int iBqeTiers
        {
            get { return private_iBqeTiers; }
            set
            {
                if (value != private_iBqeTiers)
                {
                    // la valeur est différente, elle change 

                    private_iBqeTiers = value;
                    AjouteHistoriqueModification("private_iBqeTiers");
                }
            }
        }

        /// <summary>
        ///  code règlement
        /// </summary>
        public string sRegl
        {
            get { return private_sRegl; }
            set
            {
                // Null becomes "", and anything longer than one character is later cut to its
                // first character, so "RX" is stored as "R".
                if (String.IsNullOrEmpty(value)) value = "";

                // The comparison uses the uncut value, so assigning "RX" while "R" is stored still
                // goes through the cut and adds a history entry.
                if (value != private_sRegl)
                {
                    // la valeur est différente, elle change 

                    if (!String.IsNullOrEmpty(value) && value.Length > 1) value = value.Substring(0, 1);

                    private_sRegl = value;
                    AjouteHistoriqueModification("private_sRegl");
                }
            }
        }

        /// <summary>
        ///  lié à la table ligne_ecriture
        /// </summary>
        public int iLeCode
        {
            get { return private_iLeCode; }
            set
            {
                // Only a change of the iLeCode value is stored and logged; this is the column that
                // SelectEnrsParLeCode and DeleteParLeCode filter on.
                if (value != private_iLeCode)
                {
                    // la valeur est différente, elle change 

                    private_iLeCode = value;
                    AjouteHistoriqueModification("private_iLeCode");
                }
            }
        }

        /// <summary>
        ///  code pour ID SAUVE
        /// </summary>
        public int iCodeMdb
        {
            get { return private_iCodeMdb; }
            set
            {
                if (value != private_iCodeMdb)
                {
                    // la valeur est différente, elle change 

                    private_iCodeMdb = value;
                    AjouteHistoriqueModification("private_iCodeMdb");
                }
            }
        }

        /// <summary>
        ///  code pour ID validation écriture
        /// </summary>
        public int iValEcr
        {
            get { return private_iValEcr; }
            set
            {
                if (value != private_iValEcr)
                {
                    // la valeur est différente, elle change 

                    private_iValEcr = value;
                    AjouteHistoriqueModification("private_iValEcr");
                }
            }
        }
    }
}

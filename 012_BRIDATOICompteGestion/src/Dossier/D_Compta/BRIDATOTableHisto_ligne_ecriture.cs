  /*
   * Maps rows of one ledger-line history table to and from HistoLigneEcriture entities, and builds
   * the filtered selects and deletes used on it. Each select or delete builds a parenthesised
   * WHERE fragment from ChampPourRequete column text and a value, then hands it to the inherited
   * SQLSelectEnregistrements or DeleteEnregistrements. After a select, results are read from the
   * inherited enregistrements array, so each new query replaces what an earlier one left there.
   * Every delete path first removes the rows of the linked BRIDATOTableHisto_analytique whose
   * HleCode equals the deleted row's iId, then removes this table's rows. Saves go entity to
   * record, through the base save, then back to entity.
   */
  using BRIDATO.ICompte.Gestion.Extension;
  using BRIDATO.SQL;
  using System;
  using System.Linq;
  using System.Collections.Generic;
  using System.Data;

  namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
  {
    /// <summary>
    /// Typed table over BRIDATOEnrHisto_ligne_ecriture records; the entity conversions and
    /// cascading deletes below are layered on the generic base.
    /// </summary>
    public class BRIDATOTableHisto_ligne_ecriture : BRIDATOTable<BRIDATOEnrHisto_ligne_ecriture>
    {
      /// <summary>
      /// Cached linked table, only reached through TableHisto_analytiqueLiee so it is rebuilt when
      /// the connection changes.
      /// </summary>
      private BRIDATOTableHisto_analytique tableHisto_analytiqueLiee;

      /// <summary>
      /// A call with only a connection binds to this overload rather than the optional-parameter
      /// one, so it always opens the non-archive form.
      /// </summary>
      public BRIDATOTableHisto_ligne_ecriture(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
      public BRIDATOTableHisto_ligne_ecriture(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }


      /// <summary>
      /// Gives the base class the record type it materialises rows into.
      /// </summary>
      protected override Type getTypeEnregistrement()
      {
        return typeof(BRIDATOEnrHisto_ligne_ecriture);
      }

      /// <summary>
      /// Doubles single quotes so a value stays inside its SQL string literal, e.g. l'an becomes
      /// l''an. A null turns into an empty string, so a null code filters on '' rather than IS
      /// NULL.
      /// </summary>
      private static string EchapperSql(string valeur)
      {
        return valeur == null ? "" : valeur.Replace("'", "''");
      }

      /// <summary>
      /// Thin pass-through returning the int from SQLSelectEnregistrements; all three fragments are
      /// passed as given.
      /// </summary>
      public int SelectEnrsParCondition(string psCondition = "", string psOrderBy = "", string psLimit = "")
      {
        return SQLSelectEnregistrements(psCondition, psOrderBy, psLimit);
      }

      /// <summary>
      /// Creates the linked table on first use and again whenever its connection differs from this
      /// table's cnx, so cascading deletes run on the current connection.
      /// </summary>
      private BRIDATOTableHisto_analytique TableHisto_analytiqueLiee
      {
        get
        {
          if (tableHisto_analytiqueLiee == null || tableHisto_analytiqueLiee.getCnx() != cnx) tableHisto_analytiqueLiee = new BRIDATOTableHisto_analytique(cnx);
          return tableHisto_analytiqueLiee;
        }
      }

      /// <summary>
      /// Converts whatever the last select left in enregistrements; nothing is queried here.
      /// </summary>
      public Entites.Dossier.D_Compta.HistoLigneEcriture[] Entites
      {
        get
        {
          return EnrsToEntites(enregistrements);
        }
      }


      /// <summary>
      /// Copies every mapped field, iId included, so a record loaded by id is fully overwritten by
      /// the entity's values.
      /// </summary>
      private void CopieEntiteToEnr(Entites.Dossier.D_Compta.HistoLigneEcriture entite, ref BRIDATOEnrHisto_ligne_ecriture enr)
      {
        enr.iId = entite.Id;
        enr.iJour = entite.Jour;
        enr.iOrdre = entite.Ordre;
        enr.sPiece = entite.Piece;
        enr.sLib = entite.Lib;
        enr.rDebOrg = entite.DebOrg;
        enr.rCreOrg = entite.CreOrg;
        enr.rDebPiv = entite.DebPiv;
        enr.rCrePiv = entite.CrePiv;
        enr.bConv = entite.Conv;
        enr.sLet = entite.Let;
        enr.bLetp1 = entite.Letp1;
        enr.dRapp = entite.Rapp;
        enr.iHeCode = entite.HeCode;
        enr.rQte = entite.Qte;
        enr.sUnite = entite.Unite;
        enr.sCptCode = entite.CptCode;
        enr.sTvaCode = entite.TvaCode;
        enr.sGed = entite.Ged;
        enr.iRbqCode = entite.RbqCode;
        enr.sUnCode = entite.UnCode;
        enr.rTaux = entite.Taux;
        enr.sUrl = entite.Url;
        enr.sNote = entite.Note;
        enr.sRegl = entite.Regl;
        enr.dDateTva = entite.DateTva;
        enr.bLetPartiel = entite.LetPartiel;
        enr.sFacture = entite.Facture;
        enr.rQte2 = entite.Qte2;
        enr.sUnCode2 = entite.UnCode2;
      }

      /// <summary>
      /// Exact reverse of CopieEntiteToEnr; a field added to the record needs a line in both
      /// methods.
      /// </summary>
      private static void CopieEnrToEntite(BRIDATOEnrHisto_ligne_ecriture enr, ref Entites.Dossier.D_Compta.HistoLigneEcriture entite)
      {
        entite.Id = enr.iId;
        entite.Jour = enr.iJour;
        entite.Ordre = enr.iOrdre;
        entite.Piece = enr.sPiece;
        entite.Lib = enr.sLib;
        entite.DebOrg = enr.rDebOrg;
        entite.CreOrg = enr.rCreOrg;
        entite.DebPiv = enr.rDebPiv;
        entite.CrePiv = enr.rCrePiv;
        entite.Conv = enr.bConv;
        entite.Let = enr.sLet;
        entite.Letp1 = enr.bLetp1;
        entite.Rapp = enr.dRapp;
        entite.HeCode = enr.iHeCode;
        entite.Qte = enr.rQte;
        entite.Unite = enr.sUnite;
        entite.CptCode = enr.sCptCode;
        entite.TvaCode = enr.sTvaCode;
        entite.Ged = enr.sGed;
        entite.RbqCode = enr.iRbqCode;
        entite.UnCode = enr.sUnCode;
        entite.Taux = enr.rTaux;
        entite.Url = enr.sUrl;
        entite.Note = enr.sNote;
        entite.Regl = enr.sRegl;
        entite.DateTva = enr.dDateTva;
        entite.LetPartiel = enr.bLetPartiel;
        entite.Facture = enr.sFacture;
        entite.Qte2 = enr.rQte2;
        entite.UnCode2 = enr.sUnCode2;
      }


      /// <summary>
      /// Id 0 yields a fresh record; any other Id is looked up first so the save updates that row.
      /// A null entity gives null.
      /// </summary>
      public BRIDATOEnrHisto_ligne_ecriture EntiteToEnr(Entites.Dossier.D_Compta.HistoLigneEcriture entite)
      {
        if (entite == null) return null;

        BRIDATOEnrHisto_ligne_ecriture enr = entite.Id == 0 ? new BRIDATOEnrHisto_ligne_ecriture() : SelectUnEnregistrement(entite.Id);
        if (enr == null)
        {
          // A positive Id that no longer exists is an error; a negative Id that is not found falls
          // through to a fresh record, which still gets that negative iId from the copy.
          if (entite.Id > 0) throw (new Exception(String.Format("Impossible de trouver de HistoLigneEcriture avec l'id : {0}", entite.Id)));
          enr = new BRIDATOEnrHisto_ligne_ecriture();
        }

        CopieEntiteToEnr(entite, ref enr);

        return enr;
      }

      /// <summary>
      /// recupAll runs once before the loop that does a lookup per non-zero Id.
      /// </summary>
      public BRIDATOEnrHisto_ligne_ecriture[] EntiteToEnr(IEnumerable<Entites.Dossier.D_Compta.HistoLigneEcriture> entites)
      {
        recupAll();
        List<BRIDATOEnrHisto_ligne_ecriture> enrs = new List<BRIDATOEnrHisto_ligne_ecriture>();
        foreach (Entites.Dossier.D_Compta.HistoLigneEcriture entite in entites)
        {
          // Null entities are dropped, so the result can be shorter than the input and positions
          // need not line up.
          if (entite != null)
            enrs.Add(EntiteToEnr(entite));
        }
        return enrs.ToArray();
      }

      /// <summary>
      /// Static so callers can convert without a table instance; null in gives null out.
      /// </summary>
      public static Entites.Dossier.D_Compta.HistoLigneEcriture EnrToEntite(BRIDATOEnrHisto_ligne_ecriture enr)
      {
        if ((enr == null)) return null;

        Entites.Dossier.D_Compta.HistoLigneEcriture entite = new Entites.Dossier.D_Compta.HistoLigneEcriture();
        CopieEnrToEntite(enr, ref entite);

        return entite;
      }

      /// <summary>
      /// Unlike the entity-to-record list, nulls are kept as null entries, so output length and
      /// order match the input.
      /// </summary>
      public static Entites.Dossier.D_Compta.HistoLigneEcriture[] EnrsToEntites(IEnumerable<BRIDATOEnrHisto_ligne_ecriture> enrs)
      {
        List<Entites.Dossier.D_Compta.HistoLigneEcriture> entites = new List<Entites.Dossier.D_Compta.HistoLigneEcriture>();
        foreach (BRIDATOEnrHisto_ligne_ecriture enr in enrs)
        {
          Entites.Dossier.D_Compta.HistoLigneEcriture entite = enr == null ? null : new Entites.Dossier.D_Compta.HistoLigneEcriture();
          if (entite != null) CopieEnrToEntite(enr, ref entite);
          entites.Add(entite);
        }
        return entites.ToArray();
      }

      /// <summary>
      /// Null is rejected up front; otherwise EntiteToEnr could also throw for a positive Id with
      /// no row. The returned entity comes from the record the base save hands back.
      /// </summary>
      public Entites.Dossier.D_Compta.HistoLigneEcriture SauvegardeEnregistrement(Entites.Dossier.D_Compta.HistoLigneEcriture entite)
      {
        if (entite == null) throw (new Exception("Impossible de sauvegarder une entité nulle.".ToString()));
        BRIDATOEnrHisto_ligne_ecriture enr = EntiteToEnr(entite);

        BRIDATOEnrHisto_ligne_ecriture enrSauvegarde = SauvegardeEnregistrement(enr);

        return EnrToEntite(enrSauvegarde);
      }

      /// <summary>
      /// Any null entity is skipped before saving, so the returned array may be shorter than the
      /// input.
      /// </summary>
      public Entites.Dossier.D_Compta.HistoLigneEcriture[] SauvegardeEnregistrements(IEnumerable<Entites.Dossier.D_Compta.HistoLigneEcriture> entites)
      {
        BRIDATOEnrHisto_ligne_ecriture[] enrs = EntiteToEnr(entites);
        return EnrsToEntites(SauvegardeEnregistrements(enrs));
      }

      /// <summary>
      /// Returns null when no row matches, since EnrToEntite passes null through.
      /// </summary>
      public Entites.Dossier.D_Compta.HistoLigneEcriture SelectUneEntite(object clePrimaire)
      {
        return EnrToEntite(SelectUnEnregistrement((object)clePrimaire));
      }

      /// <summary>
      /// Returns the inherited enregistrements field directly after the query, so a later select on
      /// this table changes what the caller is looking at.
      /// </summary>
      public BRIDATOEnrHisto_ligne_ecriture[] SelectEnrsParHeCode(int idLie)
      {
        SQLSelectEnregistrements($"({typeof(BRIDATOEnrHisto_ligne_ecriture).ChampPourRequete("iHeCode")}={idLie})");
        return enregistrements;
      }

      /// <summary>
      /// A null or empty list returns a new empty array without querying, leaving enregistrements
      /// untouched.
      /// </summary>
      public BRIDATOEnrHisto_ligne_ecriture[] SelectEnrsParHeCode(IEnumerable<int> idsLies)
      {
        if (idsLies == null || idsLies.Count() == 0) return new BRIDATOEnrHisto_ligne_ecriture[0];
        String ids = "";
        // Ids 3 and 7 build ",3,7"; Substring(1) drops the first comma, giving (column IN (3,7)).
        foreach (int id in idsLies) ids += "," + id.ToString();
        SQLSelectEnregistrements($"({typeof(BRIDATOEnrHisto_ligne_ecriture).ChampPourRequete("iHeCode")} IN ({ids.Substring(1)}))");
        return enregistrements;
      }

      public Entites.Dossier.D_Compta.HistoLigneEcriture[] SelectEntitesParHeCode(IEnumerable<int> idLies)
      {
        return EnrsToEntites(SelectEnrsParHeCode(idLies));
      }

      public Entites.Dossier.D_Compta.HistoLigneEcriture[] SelectEntitesParHeCode(int idLie)
      {
        return EnrsToEntites(SelectEnrsParHeCode(idLie));
      }

      /// <summary>
      /// The code is quoted and escaped, so an account code with an apostrophe still forms one
      /// literal.
      /// </summary>
      public BRIDATOEnrHisto_ligne_ecriture[] SelectEnrsParCptCode(string idLie)
      {
        SQLSelectEnregistrements($"({typeof(BRIDATOEnrHisto_ligne_ecriture).ChampPourRequete("sCptCode")}='{EchapperSql(idLie)}')");
        return enregistrements;
      }

      /// <summary>
      /// Empty or null input returns an empty array and runs no query.
      /// </summary>
      public BRIDATOEnrHisto_ligne_ecriture[] SelectEnrsParCptCode(IEnumerable<string> idsLies)
      {
        if (idsLies == null || idsLies.Count() == 0) return new BRIDATOEnrHisto_ligne_ecriture[0];
        String ids = "";
        // Codes A and B build ", 'A', 'B'"; Substring(1) removes only the comma, so the list
        // starts with a space, which SQL ignores.
        foreach (string id in idsLies) ids += ", '" + EchapperSql(id) + "'";
        SQLSelectEnregistrements($"({typeof(BRIDATOEnrHisto_ligne_ecriture).ChampPourRequete("sCptCode")} IN ({ids.Substring(1)}))");
        return enregistrements;
      }

      public Entites.Dossier.D_Compta.HistoLigneEcriture[] SelectEntitesParCptCode(IEnumerable<string> idLies)
      {
        return EnrsToEntites(SelectEnrsParCptCode(idLies));
      }

      public Entites.Dossier.D_Compta.HistoLigneEcriture[] SelectEntitesParCptCode(string idLie)
      {
        return EnrsToEntites(SelectEnrsParCptCode(idLie));
      }

      /// <summary>
      /// Same quoted, escaped equality filter as the account-code select, on the TVA code column.
      /// </summary>
      public BRIDATOEnrHisto_ligne_ecriture[] SelectEnrsParTvaCode(string idLie)
      {
        SQLSelectEnregistrements($"({typeof(BRIDATOEnrHisto_ligne_ecriture).ChampPourRequete("sTvaCode")}='{EchapperSql(idLie)}')");
        return enregistrements;
      }

      /// <summary>
      /// Same IN-list build as the account-code list select, with the same empty-input shortcut.
      /// </summary>
      public BRIDATOEnrHisto_ligne_ecriture[] SelectEnrsParTvaCode(IEnumerable<string> idsLies)
      {
        if (idsLies == null || idsLies.Count() == 0) return new BRIDATOEnrHisto_ligne_ecriture[0];
        String ids = "";
        foreach (string id in idsLies) ids += ", '" + EchapperSql(id) + "'";
        SQLSelectEnregistrements($"({typeof(BRIDATOEnrHisto_ligne_ecriture).ChampPourRequete("sTvaCode")} IN ({ids.Substring(1)}))");
        return enregistrements;
      }

      public Entites.Dossier.D_Compta.HistoLigneEcriture[] SelectEntitesParTvaCode(IEnumerable<string> idLies)
      {
        return EnrsToEntites(SelectEnrsParTvaCode(idLies));
      }

      public Entites.Dossier.D_Compta.HistoLigneEcriture[] SelectEntitesParTvaCode(string idLie)
      {
        return EnrsToEntites(SelectEnrsParTvaCode(idLie));
      }

      /// <summary>
      /// Integer key, so the value is written into the SQL without quotes or escaping.
      /// </summary>
      public BRIDATOEnrHisto_ligne_ecriture[] SelectEnrsParRbqCode(int idLie)
      {
        SQLSelectEnregistrements($"({typeof(BRIDATOEnrHisto_ligne_ecriture).ChampPourRequete("iRbqCode")}={idLie})");
        return enregistrements;
      }

      /// <summary>
      /// Same comma-join and Substring(1) as the HeCode list select.
      /// </summary>
      public BRIDATOEnrHisto_ligne_ecriture[] SelectEnrsParRbqCode(IEnumerable<int> idsLies)
      {
        if (idsLies == null || idsLies.Count() == 0) return new BRIDATOEnrHisto_ligne_ecriture[0];
        String ids = "";
        foreach (int id in idsLies) ids += "," + id.ToString();
        SQLSelectEnregistrements($"({typeof(BRIDATOEnrHisto_ligne_ecriture).ChampPourRequete("iRbqCode")} IN ({ids.Substring(1)}))");
        return enregistrements;
      }

      public Entites.Dossier.D_Compta.HistoLigneEcriture[] SelectEntitesParRbqCode(IEnumerable<int> idLies)
      {
        return EnrsToEntites(SelectEnrsParRbqCode(idLies));
      }

      public Entites.Dossier.D_Compta.HistoLigneEcriture[] SelectEntitesParRbqCode(int idLie)
      {
        return EnrsToEntites(SelectEnrsParRbqCode(idLie));
      }

      /// <summary>
      /// Quoted, escaped filter on the UnCode column; UnCode2 is not searched.
      /// </summary>
      public BRIDATOEnrHisto_ligne_ecriture[] SelectEnrsParUnCode(string idLie)
      {
        SQLSelectEnregistrements($"({typeof(BRIDATOEnrHisto_ligne_ecriture).ChampPourRequete("sUnCode")}='{EchapperSql(idLie)}')");
        return enregistrements;
      }

      /// <summary>
      /// Empty or null input skips the query and returns an empty array.
      /// </summary>
      public BRIDATOEnrHisto_ligne_ecriture[] SelectEnrsParUnCode(IEnumerable<string> idsLies)
      {
        if (idsLies == null || idsLies.Count() == 0) return new BRIDATOEnrHisto_ligne_ecriture[0];
        String ids = "";
        foreach (string id in idsLies) ids += ", '" + EchapperSql(id) + "'";
        SQLSelectEnregistrements($"({typeof(BRIDATOEnrHisto_ligne_ecriture).ChampPourRequete("sUnCode")} IN ({ids.Substring(1)}))");
        return enregistrements;
      }

      public Entites.Dossier.D_Compta.HistoLigneEcriture[] SelectEntitesParUnCode(IEnumerable<string> idLies)
      {
        return EnrsToEntites(SelectEnrsParUnCode(idLies));
      }

      public Entites.Dossier.D_Compta.HistoLigneEcriture[] SelectEntitesParUnCode(string idLie)
      {
        return EnrsToEntites(SelectEnrsParUnCode(idLie));
      }


      /// <summary>
      /// Removes analytic rows whose HleCode is this line's iId; called before the base delete in
      /// every override.
      /// </summary>
      private void SupprimerEnregistrementsLies(int id)
      {
        TableHisto_analytiqueLiee.DeleteParHleCode(id);
      }

      private void SupprimerEnregistrementsLies(IEnumerable<int> ids)
      {
        TableHisto_analytiqueLiee.DeleteParHleCode(ids);
      }

      /// <summary>
      /// Linked rows go first, by the record's iId, then the base delete runs.
      /// </summary>
      public override bool DeleteEnregistrement(BRIDATOEnrHisto_ligne_ecriture enregistrement)
      {
        SupprimerEnregistrementsLies(enregistrement.iId);
        return base.DeleteEnregistrement(enregistrement);
      }

      public override bool DeleteEnregistrement(object clePrimaire)
      {
        // A boxed int is taken as the iId as is; any other key type is resolved through a select,
        // and if no row is found no linked rows are removed.
        if (clePrimaire is int) SupprimerEnregistrementsLies((int)clePrimaire);
        else
        {
          BRIDATOEnrHisto_ligne_ecriture enr = SelectUnEnregistrement(clePrimaire);
          if (enr != null) SupprimerEnregistrementsLies(enr.iId);
        }

        return base.DeleteEnregistrement(clePrimaire);
      }

      public override bool DeleteEnregistrements(string condition)
      {
        // The condition is run as a select first to collect the iIds to cascade; with zero matches
        // nothing linked is touched. This select replaces enregistrements with the rows about to
        // be deleted.
        if (SQLSelectEnregistrements(condition) > 0) SupprimerEnregistrementsLies(enregistrements.Select(e => e.iId));
        return base.DeleteEnregistrements(condition);
      }

      public override bool DeleteEnregistrements(BRIDATOEnrHisto_ligne_ecriture[] enregistrements)
      {
        // Null or empty input counts as success and skips both deletes.
        if (enregistrements == null || enregistrements.Count() == 0) return true;
        SupprimerEnregistrementsLies(enregistrements.Select(e => e.iId));
        return base.DeleteEnregistrements(enregistrements);
      }

      /// <summary>
      /// Passes the int Id, so overload resolution picks DeleteEnregistrement(int); a null entity
      /// throws on entite.Id.
      /// </summary>
      public bool DeleteEnregistrement(Entites.Dossier.D_Compta.HistoLigneEcriture entite)
      {
        return DeleteEnregistrement(entite.Id);
      }

      /// <summary>
      /// Goes through the condition-based delete, so linked analytic rows are found by the select
      /// inside it.
      /// </summary>
      public bool DeleteEnregistrement(int id)
      {
        return DeleteEnregistrements($"({typeof(BRIDATOEnrHisto_ligne_ecriture).ChampPourRequete("iId")}={id})");
      }

      /// <summary>
      /// Deletes every line carrying this HeCode, with their analytic rows, through the condition
      /// path.
      /// </summary>
      public bool DeleteParHeCode(int idLie)
      {
        return DeleteEnregistrements($"({typeof(BRIDATOEnrHisto_ligne_ecriture).ChampPourRequete("iHeCode")}={idLie})");
      }

      /// <summary>
      /// Empty or null list returns true without running any delete.
      /// </summary>
      public bool DeleteParHeCode(IEnumerable<int> idsLies)
      {
        if (idsLies == null || idsLies.Count() == 0) return true;
        String ids = "";
        foreach (int id in idsLies) ids += "," + id.ToString();
        return DeleteEnregistrements($"({typeof(BRIDATOEnrHisto_ligne_ecriture).ChampPourRequete("iHeCode")} IN ({ids.Substring(1)}))");
      }

      /// <summary>
      /// Escaped quoted equality on the account code, then the cascading condition delete.
      /// </summary>
      public bool DeleteParCptCode(string idLie)
      {
        return DeleteEnregistrements($"({typeof(BRIDATOEnrHisto_ligne_ecriture).ChampPourRequete("sCptCode")}='{EchapperSql(idLie)}')");
      }

      /// <summary>
      /// Same list build as the account-code list select; empty input returns true.
      /// </summary>
      public bool DeleteParCptCode(IEnumerable<string> idsLies)
      {
        if (idsLies == null || idsLies.Count() == 0) return true;
        String ids = "";
        foreach (string id in idsLies) ids += ", '" + EchapperSql(id) + "'";
        return DeleteEnregistrements($"({typeof(BRIDATOEnrHisto_ligne_ecriture).ChampPourRequete("sCptCode")} IN ({ids.Substring(1)}))");
      }

      /// <summary>
      /// Escaped TVA code filter passed to the cascading condition delete.
      /// </summary>
      public bool DeleteParTvaCode(string idLie)
      {
        return DeleteEnregistrements($"({typeof(BRIDATOEnrHisto_ligne_ecriture).ChampPourRequete("sTvaCode")}='{EchapperSql(idLie)}')");
      }

      /// <summary>
      /// Same quoted IN list as the TVA list select; empty input returns true.
      /// </summary>
      public bool DeleteParTvaCode(IEnumerable<string> idsLies)
      {
        if (idsLies == null || idsLies.Count() == 0) return true;
        String ids = "";
        foreach (string id in idsLies) ids += ", '" + EchapperSql(id) + "'";
        return DeleteEnregistrements($"({typeof(BRIDATOEnrHisto_ligne_ecriture).ChampPourRequete("sTvaCode")} IN ({ids.Substring(1)}))");
      }

      /// <summary>
      /// Unquoted integer filter on iRbqCode through the cascading condition delete.
      /// </summary>
      public bool DeleteParRbqCode(int idLie)
      {
        return DeleteEnregistrements($"({typeof(BRIDATOEnrHisto_ligne_ecriture).ChampPourRequete("iRbqCode")}={idLie})");
      }

      /// <summary>
      /// Comma-joined integer IN list; empty or null input returns true with no query.
      /// </summary>
      public bool DeleteParRbqCode(IEnumerable<int> idsLies)
      {
        if (idsLies == null || idsLies.Count() == 0) return true;
        String ids = "";
        foreach (int id in idsLies) ids += "," + id.ToString();
        return DeleteEnregistrements($"({typeof(BRIDATOEnrHisto_ligne_ecriture).ChampPourRequete("iRbqCode")} IN ({ids.Substring(1)}))");
      }

      /// <summary>
      /// Escaped UnCode filter passed to the condition delete, which cascades to analytic rows.
      /// </summary>
      public bool DeleteParUnCode(string idLie)
      {
        return DeleteEnregistrements($"({typeof(BRIDATOEnrHisto_ligne_ecriture).ChampPourRequete("sUnCode")}='{EchapperSql(idLie)}')");
      }

      /// <summary>
      /// Quoted IN list on UnCode; an empty list returns true and runs nothing.
      /// </summary>
      public bool DeleteParUnCode(IEnumerable<string> idsLies)
      {
        if (idsLies == null || idsLies.Count() == 0) return true;
        String ids = "";
        foreach (string id in idsLies) ids += ", '" + EchapperSql(id) + "'";
        return DeleteEnregistrements($"({typeof(BRIDATOEnrHisto_ligne_ecriture).ChampPourRequete("sUnCode")} IN ({ids.Substring(1)}))");
      }

    }
  }

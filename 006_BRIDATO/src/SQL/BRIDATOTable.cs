/*
 * Maps a record type T onto a database table and runs every read, write, aggregate and blob query
 * for it through the connection cnx. The table layout comes from attributes on the record class,
 * which getShemaClass reads into a tree of schema nodes: one node per linked table, each with a
 * single-letter alias and its own dictionary of cached records keyed by primary-key text. Selects
 * fill those dictionaries and private_enregistrements. The write methods read the same
 * dictionaries to fill foreign-key values, reuse linked records and refresh records already
 * loaded. Writes take one of two paths chosen by bLogRequete: when it is true, records are written
 * one at a time and each query is handed to the connection's synchronisation object; otherwise
 * batched statements are sent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BRIDATO.Util;
using MySqlConnector;
using BRIDATO.Log;

namespace BRIDATO.SQL
{
    /// <summary>
    /// The connection, the schema cache and the linked-table flag are not serialized, so a
    /// deserialized instance has no connection, while bLogRequete, shema and every query method
    /// dereference cnx. Derived classes supply the record type through getTypeEnregistrement. They
    /// may also declare security attributes, which the secured selects and the condition-based
    /// writes pick up by reflection.
    /// </summary>
    [Serializable]
    public abstract class BRIDATOTable<T> where T : BRIDATOEnr
    {
        /// <summary>
        /// Archive mode flag. When it is true, getShemaClass calls setModeArchive on the root and
        /// on every linked node, and remplieInstanceDepuisRequete copies the node's mode onto each
        /// record it fills.
        /// </summary>
        internal bool barchive;
        /// <summary>
        /// Builds quoted values and condition fragments (IN lists, OR-joined filters) for the
        /// queries assembled in this class; the constructor binds it to the same connection.
        /// </summary>
        public BRIDATOChaineSQL outilSQL;
        /// <summary>
        /// Taken from the connection in the constructor; every query object created here reports
        /// its send and its completion to it through the four handlers in the events region.
        /// </summary>
        public BRIDATOLogRequete evenementsSQL;
        [NonSerialized]
        protected BRIDATOBddCnx cnx;

        /// <summary>
        /// Built lazily by the shema property and dropped whenever
        /// bRecuperesLesValeursDesTablesLies changes, because the shape of the schema tree depends
        /// on that flag.
        /// </summary>
        [NonSerialized]
        private BRIDATOAttributTableBdd _shema;

        /// <summary>
        /// When true, recupAll and recupAllavecSecurité follow the main select with a full read of
        /// every directly linked table, filling each node's cache; init sets it to false.
        /// </summary>
        [NonSerialized]
        public bool bRecuperesTousLesEnregistrementsDesTablesLies;

        /// <summary>
        /// Written only through the protected property, so that a change also invalidates the
        /// schema and the linked caches.
        /// </summary>
        private bool _bRecuperesLesValeursDesTablesLies;

        /// <summary>
        /// Instance half of the bLogRequete condition. desactiveLogRequete and activeLogRequete
        /// toggle it, so a single table can opt out of logged, synchronised writes while the
        /// connection stays in logging mode.
        /// </summary>
        protected bool _bLogRequeteSiNomade = true;



        /// <summary>
        /// Result of the latest select on this instance; null means nothing has been read yet and
        /// makes the enregistrements property load the whole table. Every select overload that
        /// fills the root replaces it, so it holds only the rows of the last condition, not
        /// necessarily the whole table.
        /// </summary>
        internal T[] private_enregistrements = null;

        /// <summary>
        /// The returned type is used to build the schema and is instantiated with
        /// Activator.CreateInstance, so it needs a public parameterless constructor. It is called
        /// from the base constructor, before the body of a derived constructor has run, so the
        /// override must not depend on fields set there.
        /// </summary>
        protected abstract Type getTypeEnregistrement();

        /// <summary>
        /// clcnx must not be null: its evenementsSQL is read before anything else, and init builds
        /// the schema from it straight away.
        /// </summary>
        public BRIDATOTable(BRIDATOBddCnx clcnx, bool archive = false)
        {
            this.barchive = archive;
            this.evenementsSQL = clcnx.evenementsSQL;

            this.cnx = clcnx;
            this.outilSQL = new BRIDATOChaineSQL(this.cnx);
            // The backing field of bRecuperesLesValeursDesTablesLies starts false, so setting the
            // property to true in init runs the setter. The setter's razArrayTableLie reads shema,
            // so the schema is built, and the connection is asked for the database version, during
            // construction.
            this.init();
        }

        private void init()
        {
            bRecuperesTousLesEnregistrementsDesTablesLies = false;
            this.bRecuperesLesValeursDesTablesLies = true;
        }

        /// <summary>
        /// Chooses the write path. It is true only when this instance allows logging and the
        /// connection reports that requests are logged. In that case writes go row by row with one
        /// Sync each, and the batched methods SQLInsertEnregistrements and
        /// SQLDeleteEnregistrements(condition) refuse to run.
        /// </summary>
        public bool bLogRequete
        {
            get { return this._bLogRequeteSiNomade && this.cnx.logRequetes(); }
        }


        #region events

        /// <summary>
        /// Attached by getObjetSQLPourLectures to the send event of read query objects; writes the
        /// query to the SQL log as a read, then forwards it to evenementsSQL.
        /// </summary>
        private void requeteLectureEnvoi(string psRequete)
        {
            BRIDATOLog.Log(BRIDATOEnumLogMetier.SQL, BRIDATOEnumLogClasse.RequeteLecture, psRequete);
            this.evenementsSQL.requeteLectureEnvoi(psRequete);
        }

        /// <summary>
        /// Completion handler for reads; it only forwards and writes no log line.
        /// </summary>
        private void requeteLectureEnvoye(string psRequete)
        {
            this.evenementsSQL.requeteLectureEnvoye(psRequete);
        }

        /// <summary>
        /// Attached by getObjetSQLPourEcritures; logs the query as a write before forwarding it to
        /// evenementsSQL.
        /// </summary>
        private void requeteEcritureEnvoi(string psRequete)
        {
            BRIDATOLog.Log(BRIDATOEnumLogMetier.SQL, BRIDATOEnumLogClasse.RequeteEcriture, psRequete);
            this.evenementsSQL.requeteEcritureEnvoi(psRequete);
        }

        /// <summary>
        /// Completion handler for writes; it only forwards.
        /// </summary>
        private void requeteEcritureEnvoye(string psRequete)
        {
            this.evenementsSQL.requeteEcritureEnvoye(psRequete);
        }

        #endregion

        public BRIDATOBddCnx getCnx()
        {
            return cnx;
        }

        /// <summary>
        /// Lazily built schema tree used by every query. Rebuilding it discards the record caches
        /// held by its nodes.
        /// </summary>
        protected BRIDATOAttributTableBdd shema
        {
            get
            {
                // Built on first access with a local alias counter starting at 'A', so the root
                // table is always aliased A and its linked tables get B, C and so on. The database
                // version is stamped on the node once, at build time.
                if (this._shema == null)
                {
                    char sAlias = 'A';
                    this._shema = BRIDATOTable<T>.getShemaClass(this.getTypeEnregistrement(), ref sAlias, this.bRecuperesLesValeursDesTablesLies, false, barchive);
                    this._shema.iVersionBase = this.cnx.getVersionBase(false);
                }
                return this._shema;
            }
        }
        protected bool bRecuperesLesValeursDesTablesLies
        {
            get
            {
                return this._bRecuperesLesValeursDesTablesLies;
            }
            set
            {
                // Setting the same value does nothing. A new value drops the schema and calls
                // razArrayTableLie, which reads shema again and so rebuilds the tree at once with
                // the new setting, with its linked caches empty.
                if (this._bRecuperesLesValeursDesTablesLies != value)
                {
                    this._bRecuperesLesValeursDesTablesLies = value;
                    this._shema = null;
                    this.razArrayTableLie();
                }
            }
        }

        public T[] enregistrements
        {
            get
            {
                // Lazy load. The first read fetches the whole table, applying the derived class's
                // security attributes when it has any. An empty result is cached as an empty
                // array, so a table with no rows is not read again until another select replaces
                // it.
                if (this.private_enregistrements == null)
                {
                    this.recupAllavecSecurité();
                }
                return this.private_enregistrements;
            }
        }
        /// <summary>
        /// fonction non sécurisé par l'alerte _enregistrements peut avoir une valeur null
        /// </summary>
        public bool premierEnregistrementExist(out T enr)
        {
            // enr stays null when no row is cached. On a table not loaded yet, the call triggers
            // the full read done by the enregistrements property. The return value is based on enr
            // itself, so a null first element also gives false.
            enr = null;
            if (premierEnregistrementExist())
            {
                enr = enregistrements[0];
            }
            return enr != null;
        }
        public bool premierEnregistrementExist()
        {
            // Reads enregistrements, so it triggers the lazy full load when nothing has been
            // selected. Afterwards it reflects only the last select: after SelectUnEnregistrement
            // on an absent key it returns false even if the table has other rows.
            return (enregistrements.Count() > 0);
        }
        /// <summary>
        /// Recupere tous les enregistrements pour la table principale.
        /// </summary>
        public virtual void recupAll()
        {
            // Empty condition, order and limit select every row of the main table and replace both
            // private_enregistrements and the root cache.
            SQLSelectEnregistrements("","","");
            if (bRecuperesTousLesEnregistrementsDesTablesLies)
            {
                this.completeArrayTablesLie();
            }
        }
        /// <summary>
        /// Appele la fonction recupAll si la table ne possède pas d'attribue de sécurité.
        /// </summary>
        public virtual void recupAllavecSecurité()
        {
            // possedeSecurite(false) only reports and never throws. Without security attributes,
            // the unsecured recupAll is used, including its own optional linked-table read.
            if (!this.possedeSecurite(false))
            {
                this.recupAll();
                return;
            }
            // The attributes are passed to the select builder, which restricts the rows. The call
            // itself throws if no attributes exist, which the check above rules out.
            SQLSelectEnregistrementsAvecSecurite("","","");
            if (bRecuperesTousLesEnregistrementsDesTablesLies)
            {
                this.completeArrayTablesLie();
            }
        }
        /// <summary>
        /// Looks up a direct linked table by the array name declared on its join attribute and
        /// returns a snapshot of its cached records. It returns null when no direct child uses that
        /// name; nested linked tables are not searched.
        /// </summary>
        protected BRIDATOEnr[] getArrayTableLie(string psNomArrayLie)
        {
            foreach (var table in this.shema.tabTables)
            {
                if (table.conditionJointure.sNomArrayAUtiliser == psNomArrayLie)
                {
                    return table.enregistrements.Values.Cast<BRIDATOEnr>().ToArray();
                }
            }
            return null;
        }
        /// <summary>
        /// Collecte une classe patiente dans une classe mère lors de l'utilisation de classes de travail.
        /// </summary>
        /// <param name="psNomArrayLie">Nom de la liste de classe lié (non le nom de la table)</param>
        /// <returns>Nombre d'enregistrements ajoutés</returns>
        public int completeArrayTableLie(string psNomArrayLie)
        {
            // Uses the current schema tree, so the records land in the caches that the selects and
            // writes of this instance read.
            return completeArrayTableLie(psNomArrayLie, shema);
        }
        /// <summary>
        /// Collecte une classe patiente dans une classe mère lors de l'utilisation de classes de travail.
        /// </summary>
        /// <param name="psNomArrayLie">Nom de la liste de classe lié (non le nom de la table)</param>
        /// <returns>Nombre d'enregistrements ajoutés</returns>
        public int completeArrayTableLie(string psNomArrayLie, BRIDATOAttributTableBdd shemaAUtiliser)
        {
            // Only direct children of the given node are matched, and they are matched by the
            // join's array name, not by table name.
            foreach (var table in shemaAUtiliser.tabTables)
            {
                if (table.conditionJointure.sNomArrayAUtiliser == psNomArrayLie)
                {
                    return this.recupAllTableLie(table);
                }
            }
            // An unknown array name is an error here, whereas getArrayTableLie returns null for
            // it.
            throw new BRIDATOException("La collection de clés étrangère " + psNomArrayLie + " n'a pas était trouvé.");
        }
        /// <summary>
        /// Collecte une classe patiente dans une classe mère lors de l'utilisation de classes de travail.
        /// </summary>
        /// <returns>Nombre d'enregistrements ajoutés</returns>
        public int completeArrayTablesLie()
        {
            // Reads every row of each direct linked table in turn and sums the per-table counts
            // returned by recupAllTableLie.
            var i = 0;
            foreach (var table in this.shema.tabTables)
            {
                i += this.recupAllTableLie(table);
            }
            return i;
        }
        /// <summary>
        /// Reads the whole linked table with its own schema node, including that node's joins, and
        /// counts fetched rows whose key is not in the dictionary captured at the start. The select
        /// itself replaces the node's dictionary with a new one holding every fetched row, so after
        /// the call the node's cache is the fresh full result.
        /// </summary>
        private int recupAllTableLie(BRIDATOAttributTableBdd shemaAUtiliser)
        {
            var enregistrements = shemaAUtiliser.enregistrements;
            var listeEnr = this.SQLSelectEnregistrements(shemaAUtiliser, this.cnx);
            var i = 0;
            foreach (var enr in listeEnr)
            {
                // The primary key is read from the field recorded in the schema and turned into
                // text, the same key form used by every cache in this class. A null key would fail
                // on ToString.
                object clePrimaire = shemaAUtiliser.rubriqueClePrimaire.property.GetValue(enr);
                if (!enregistrements.ContainsKey(clePrimaire.ToString()))
                {
                    enregistrements.Add(clePrimaire.ToString(), enr);
                    i++;
                }
            }
            return i;
        }
        /// <summary>
        /// Clears the caches of the direct linked tables only. It runs before each root select, so
        /// linked records are rebuilt from the new rows instead of being reused from an earlier
        /// read.
        /// </summary>
        private void razArrayTableLie()
        {
            foreach (var table in this.shema.tabTables)
            {
                table.enregistrements.Clear();
            }
        }
        public string getNomTable() 
        {
            // Reading shema builds the tree if needed. prepareblob can change the name this
            // returns.
            return shema.sNomTable;
        }
        public virtual bool isRubriqueExiste(string nomrubrique)
        {
            // A throwaway record of the schema's type answers the question, so the check follows
            // the record class rather than the database.
            return ((BRIDATOEnr)Activator.CreateInstance(this.shema.typeEnr)).isRubriqueExiste(nomrubrique);
        }
        public virtual T SauvegardeEnregistrement(T enregistrement)
        {
            // A one-element array always takes the row-by-row path of
            // SQLSauvegardeEnregistrements, whatever bLogRequete is. The same instance is
            // returned, with its generated key filled in after an insert.
            return SQLSauvegardeEnregistrements(new T[] { enregistrement })[0];
        }
        public virtual T[] SauvegardeEnregistrements(T[] enregistrements)
        {
            // Returns the array that was passed in; its records are changed in place (generated
            // keys and state flags).
            return SQLSauvegardeEnregistrements(enregistrements);
        }
        public virtual bool DeleteEnregistrement(T enregistrement)
        {
            // Always returns true; a missing key or a failing query surfaces as an exception
            // instead.
            SQLSupprimeEnregistrements(new T[] { enregistrement });
            return true;
        }
        public virtual bool DeleteEnregistrement(object clePrimaire)
        {
            // A blank record of the table's type carries only the primary key, which is all the
            // delete query needs. The key object must match the field type: FieldInfo.SetValue
            // rejects, for example, a long for an int field.
            var enregistrement = (T)Activator.CreateInstance(this.getTypeEnregistrement());
            shema.rubriqueClePrimaire.property.SetValue(enregistrement, clePrimaire);
            SQLSupprimeEnregistrements(new T[] { enregistrement });
            return true;
        }
        public virtual bool DeleteEnregistrements(string condition)
        {
            // condition is raw SQL text inserted into the query. In logging mode the matching rows
            // are read first and deleted one by one.
            SQLSupprimeEnregistrements(condition);
            return true;
        }
        public virtual bool DeleteEnregistrements(T[] enregistrements)
        {
            SQLSupprimeEnregistrements(enregistrements);
            return true;
        }
        public virtual bool UpdateEnregistrements(string champs, string valeur, string condition)
        {
            // Sets one field to one value on every row matching the condition, then refreshes the
            // records already cached for the root table. It always returns true; failures throw.
            SQLUpdateEnregistrement(champs, valeur, condition, shema, cnx);
            return true;
        }

        /// <summary>
        /// Builds one lock list and locks it in a single call. The list holds the root table with
        /// its alias, every linked table of the schema tree depth-first with its alias, then every
        /// table named by the security attributes with its own name as alias, all in the same read
        /// or write mode.
        /// </summary>
        private void Lock(bool write=true)
        {
            var tablesALock = new List<BRIDATOBddCnx.TableLock>();
            var tableLock = new BRIDATOBddCnx.TableLock();
            tableLock.snomTable = shema.sNomTable;
            tableLock.snomAlias = shema.sNomAlias;
            tableLock.write = write;
            tablesALock.Add(tableLock);
            tablesALock.AddRange(Lockshema(shema,write));
            var securites = (IACDAttributSecurite[])this.GetType().GetCustomAttributes(typeof(IACDAttributSecurite), true);
            var tablesecu = new List<string>();
            // Select is used only for its side effect: ToArray forces the lazy sequence to run, so
            // each attribute is asked for its tables. The resulting array is discarded.
            securites.Select(a => { var tables = a.getTablesJointureSecurite(cnx);
                if (tables != null)
                {
                    tablesecu.AddRange(tables);
                }
                return a; }).ToArray();
            if (tablesecu.Count > 0)
            {
                foreach (var tablesecurite in tablesecu)
                {
                    tableLock = new BRIDATOBddCnx.TableLock();
                    tableLock.snomTable = tablesecurite;
                    tableLock.snomAlias = tablesecurite;
                    tableLock.write = write;
                    tablesALock.Add(tableLock);
                }
            }
            cnx.locktable(tablesALock.ToArray());
        }
        /// <summary>
        /// Rebuilds the same list as Lock (same names and aliases, without the mode), so that every
        /// table locked there is released.
        /// </summary>
        private void UnLock()
        {
            var tablesALock = new List<BRIDATOBddCnx.TableLock>();
            var tableLock = new BRIDATOBddCnx.TableLock();
            tableLock.snomTable = shema.sNomTable;
            tableLock.snomAlias = shema.sNomAlias;
            tablesALock.Add(tableLock);
            tablesALock.AddRange(UnLockshema(shema));
            var securites = (IACDAttributSecurite[])this.GetType().GetCustomAttributes(typeof(IACDAttributSecurite), true);
            var tablesecu = new List<string>();
            securites.Select(a => {
                var tables = a.getTablesJointureSecurite(cnx);
                if (tables != null)
                {
                    tablesecu.AddRange(tables);
                }
                return a; }).ToArray();
            if (tablesecu.Count > 0)
            {
                foreach (var tablesecurite in tablesecu)
                {
                    tableLock = new BRIDATOBddCnx.TableLock();
                    tableLock.snomTable = tablesecurite;
                    tableLock.snomAlias = tablesecurite;
                    tablesALock.Add(tableLock);
                }
            }
            cnx.unlocktable(tablesALock.ToArray());
        }
        /// <summary>
        /// Depth-first: each linked table is followed by its own linked tables. A node whose
        /// tabTables is null contributes nothing.
        /// </summary>
        private BRIDATOBddCnx.TableLock[] Lockshema(BRIDATOAttributTableBdd shemaAUtiliser,bool write = true)
        {
            var tablesALock = new List<BRIDATOBddCnx.TableLock>();
            if (shemaAUtiliser.tabTables != null)
                foreach (var table in shemaAUtiliser.tabTables)
                {
                    var tableLock = new BRIDATOBddCnx.TableLock();
                    tableLock.snomTable = table.sNomTable;
                    tableLock.snomAlias = table.sNomAlias;
                    tableLock.write = write;
                    tablesALock.Add(tableLock);
                    tablesALock.AddRange(Lockshema(table, write));
                }
            return tablesALock.ToArray();
        }
        /// <summary>
        /// Same traversal as Lockshema, used to build the release list.
        /// </summary>
        private BRIDATOBddCnx.TableLock[] UnLockshema(BRIDATOAttributTableBdd shemaAUtiliser)
        {
            var tablesALock = new List<BRIDATOBddCnx.TableLock>();
            if (shemaAUtiliser.tabTables != null)
                foreach (var table in shemaAUtiliser.tabTables)
                {
                    var tableLock = new BRIDATOBddCnx.TableLock();
                    tableLock.snomTable = table.sNomTable;
                    tableLock.snomAlias = table.sNomAlias;
                    tablesALock.Add(tableLock);
                    tablesALock.AddRange(UnLockshema(table));
                }
            return tablesALock.ToArray();
        }

        /// <summary>
        /// Met à jour une rubrique pour chaque enr qui correspond à la condition.
        /// Fonctionnement pour cnx nomade:
        /// - Met a jour les enregistrements passé en paramétre puis les enregistrements
        ///   trouvés à partir de la condition.
        /// Fonctionnement pour cnx classique:
        /// - Met à jour les enregistrements txouvés à partir de la condition.
        ///   Si des enregistrements ont directement été modifiés ils sont rechargés à
        ///   partir de la nouvelle condition.
        /// Dans tous les cas :
        /// - La classe force le BDD en BDD.
        /// </summary>
        private void SQLUpdateEnregistrement(string champs, string valeur, string condition,BRIDATOAttributTableBdd schemaAUtiliser,BRIDATOBddCnx cnxAUtiliser)
        {
            // The field name is checked against a throwaway record of the table's type before any
            // SQL runs. Only the single field named by champs is updated.
            var enrtest = (BRIDATOEnr)Activator.CreateInstance(getTypeEnregistrement());
            if (!enrtest.isRubriqueExiste(champs))
            {
                throw new BRIDATOException("La rubrique " + champs + "n'existe pas dans la table " + shema.sNomTable);
            }
            // The security attributes are passed to the update builder, so the update is limited
            // the same way as secured selects.
            var securites = (IACDAttributSecurite[])this.GetType().GetCustomAttributes(typeof(IACDAttributSecurite), true);
            // Keeps the dictionary object cached for the node before the call. The selects below
            // replace the node's dictionary with new ones, and this reference is used at the end
            // to refresh the records callers already hold.
            var enrDejaCharges = schemaAUtiliser.enregistrements;
            if (bLogRequete)
            {
                // The locks cover the read before the update, the update itself and the read after
                // it. finally releases them even if one of these queries throws.
                Lock();
                IDictionary<string, BRIDATOEnr> enrprecharge;
                try
                {
                    // The only caller passes shema as the schema, so this select fills that node's
                    // dictionary with the rows matching the condition as they are before the
                    // update. That dictionary is kept as enrprecharge.
                    SQLSelectEnregistrements(condition);
                    enrprecharge = schemaAUtiliser.enregistrements;
                    using (BRINOREL clsql = getObjetSQLPourEcritures(cnxAUtiliser))
                    {
                        string request = cnx.construitRequeteUpdate(champs, valeur, condition, schemaAUtiliser, securites);
                        clsql.ExecClose(request);
                    }
                    // A second select replaces the node's dictionary with the same rows after the
                    // update.
                    SQLSelectEnregistrements(condition);
                }
                finally
                {
                    UnLock();
                }
                // Each updated row whose ToString text is a key of the pre-update dictionary has
                // its values copied onto that earlier instance, so those objects now carry the new
                // values.
                foreach (var entite in schemaAUtiliser.enregistrements.Values)
                {
                    BRIDATOEnr enr;
                    if (enrprecharge.TryGetValue(entite.ToString(), out enr))
                        copieEnrToEnr(enr, shema, entite, shema, cnx);
                }
                // Pre-update records flagged for update after that copy get their own update
                // query. It is handed to the synchronisation object only and is not executed here.
                foreach (var entite in enrprecharge.Values.Where(a => a.gestionEnr.bSQLUpdate).ToArray())
                {
                    string request = cnx.construitRequeteUpdate(entite, shema);
                    cnx.getObjectSynchro().Sync(request, BRIDATOSync.BRIDATOSyncTypeRq.REQ_UPDATE, entite);
                }
            }
            else
            {
                // Without logging, the update is one statement on the condition, with no reads and
                // no locks.
                using (BRINOREL clsql = getObjetSQLPourEcritures(cnxAUtiliser))
                {
                    string request = cnx.construitRequeteUpdate(champs, valeur, condition, schemaAUtiliser, securites);
                    clsql.ExecClose(request);
                }
            }
            // When records were cached before the call, they are reloaded by primary key and
            // refreshed in place. For example, cached long keys 5 and 9 build an IN condition on
            // the key column with 5 and 9; string keys are passed as strings, and any other key
            // type is converted to Int64.
            if (enrDejaCharges != null && enrDejaCharges.Count() > 0)
            {
                var clePrimaires = enrDejaCharges.Values.Select(a => shema.rubriqueClePrimaire.property.GetValue(a)).ToArray();
                if (shema.rubriqueClePrimaire.property.FieldType == typeof(string))
                {
                    SQLSelectEnregistrements(outilSQL.construitConditionIn(clePrimaires.Select(a => (string)a).ToArray(), shema.rubriqueClePrimaire.sNomRubrique));
                }
                else
                {
                    SQLSelectEnregistrements(outilSQL.construitConditionIn(clePrimaires.Select(a => Convert.ToInt64(a)).ToArray(), shema.rubriqueClePrimaire.sNomRubrique));
                }
                // enregistrements now holds the rows of that reload. Each one whose ToString text
                // matches an earlier cached entry is copied onto that entry.
                foreach (T enr in enregistrements)
                {
                    BRIDATOEnr ebase;
                    if (enrDejaCharges.TryGetValue(enr.ToString(), out ebase))
                    {
                        this.copieEnrToEnr(ebase, shema, enr, shema, cnx);
                        // The refreshed record is reset to a clean, loaded state so it is not
                        // written again as a change.
                        ebase.gestionEnr.razModifications();
                        ebase.gestionEnr.bFromBDD = true;
                        ebase.gestionEnr.bAnalyseSynchroBddEffectue = false;
                    }
                }
            }
        }

        /// <summary>
        /// In logging mode each record is deleted on its own and synchronised. Otherwise all keys
        /// go into one delete statement, with no Sync.
        /// </summary>
        private void SQLSupprimeEnregistrements(T[] enregistrementsASupprimer)
        {
            if (bLogRequete)
            {
                foreach (T enregistrement in enregistrementsASupprimer)
                {
                    SQLDeleteEnregistrement(enregistrement, shema,cnx,true);
                }
            }
            else
                SQLDeleteEnregistrements(enregistrementsASupprimer, shema, cnx);
        }

        private void SQLSupprimeEnregistrements(string condition)
        {
            if (bLogRequete)
            {
                // A second instance of the same derived table class does the read, so this
                // instance's private_enregistrements and cache are left as they were. The derived
                // class needs a public constructor taking only the connection, since Activator is
                // given just that argument.
                Type t = GetType();
                var tableCl = (BRIDATOTable<T>)Activator.CreateInstance(t, new object[] { cnx });
                var securites = (IACDAttributSecurite[])t.GetCustomAttributes(typeof(IACDAttributSecurite), true);
                // The read follows the security attributes, so only rows visible through them are
                // deleted.
                if (securites.Length == 0)
                {
                    tableCl.SQLSelectEnregistrements(condition);
                }
                else
                {
                    tableCl.SQLSelectEnregistrementsAvecSecurite(condition);
                }
                foreach (T enregistrement in tableCl.enregistrements)
                {
                    // Each row is deleted by key with Sync, as in SQLSupprimeEnregistrements(T[]).
                    SQLDeleteEnregistrement(enregistrement, shema, cnx,true);

                }

            }
            else
                SQLDeleteEnregistrements(condition, shema, cnx);
        }
        /// <summary>
        /// Sauvegarde un enregistrement pour la table sans prendre en compte les liens
        /// sur les tables filles de la table principale.
        /// Fonctionnement pour cnx nomade:
        /// - Met en param&eacute;tre de l'enregistrement gestion_enr DeleteInsert ou Update
        /// - Met &agrave; jour les tables li&eacute;es (contenu dans l'enregistrement (intersection possible))
        ///   en fonction du sch&eacute;ma & des donn&eacute;es
        /// - Sync
        /// Fonctionnement pour cnx classique:
        /// - Met en param&eacute;tre de l'enregistrement gestion_enr DeleteInsert ou Update
        /// - On supprime tous les enregistrements &eacute;tant li&eacute;s &agrave; la table principale et &agrave; une table fille (en cascade)
        /// - Parall&egrave;lement, Insert ou Update les donn&eacute;es des tables li&eacute;es
        ///   contenues dans l'enregistrement (intersection possible) en fonction du sch&eacute;ma et des donn&eacute;es
        /// - Insert ou Update les donn&eacute;es de la table principale en fonction du sch&eacute;ma et des donn&eacute;es
        /// </summary>
        private T[] SQLSauvegardeEnregistrements(T[] enregistrementsASauvegarder)
        {
            // Row-by-row path, used in logging mode or for a single record. A record not marked as
            // loaded from the database is inserted; a loaded record is updated only if it is
            // marked modified; a loaded, unmodified record is skipped.
            if (bLogRequete || enregistrementsASauvegarder.Length == 1)
            {
                foreach (T enregistrement in enregistrementsASauvegarder)
                {
                    if (!enregistrement.gestionEnr.bFromBDD)
                    {
                        // A string key must be set before an insert, since nothing generates it;
                        // null and empty text both throw.
                        if (shema.rubriqueClePrimaire.property.FieldType == typeof(string))
                        {
                            if (((string)shema.rubriqueClePrimaire.property.GetValue(enregistrement)) == "" || shema.rubriqueClePrimaire.property.GetValue(enregistrement) == null)
                            {
                                throw new BRIDATOException("Une clé primaire de type chaine ne peut pas être vide.");
                            }
                        }
                        // Sync is requested only when logging, so a single-record save without
                        // logging writes no synchronisation entry.
                        SQLInsertEnregistrement(enregistrement, shema, cnx, bLogRequete);
                    }
                    else if (enregistrement.gestionEnr.bModifie)
                    {
                        SQLUpdateEnregistrement(enregistrement, shema, cnx,bLogRequete);
                    }

                }
            }
            else
            {
                enregistrementsASauvegarder.Where(a => a.gestionEnr.bSQLInsert || a.gestionEnr.bSQLUpdate || !a.gestionEnr.bFromBDD).ToArray();
                // Batched path: records flagged for insert or not yet loaded are inserted
                // together, while records flagged for update are updated one by one.
                var bddInsert = enregistrementsASauvegarder.Where(a => a.gestionEnr.bSQLInsert || !a.gestionEnr.bFromBDD).ToArray();
                var bddUpdate = enregistrementsASauvegarder.Where(a => a.gestionEnr.bSQLUpdate).ToArray();
                // Every record of the array is checked and receives its foreign-key values before
                // any SQL runs. The first blank string key or invalid record therefore aborts the
                // save with nothing written.
                foreach (var enregistrement in enregistrementsASauvegarder)
                {
                    if (shema.rubriqueClePrimaire.property.FieldType == typeof(string))
                    {
                        if (((string)shema.rubriqueClePrimaire.property.GetValue(enregistrement)) == "" || shema.rubriqueClePrimaire.property.GetValue(enregistrement) == null)
                        {
                            throw new BRIDATOException("Une clé primaire de type chaine ne peut pas être vide.");
                        }
                    }
                    if (!enregistrement.isValide())
                    {
                        enregistrement.gestionEnr.delencheBRIDATOException();
                    }
                    remplieValeursCleEtrangereEntite(enregistrement, shema, cnx);
                }
                using (BRINOREL clsql = getObjetSQLPourEcritures(cnx))
                {
                    if (bddUpdate.Count() > 0)
                    {
                        foreach (T enregistrement in bddUpdate)
                        {
                            // Updates run one at a time and without Sync, since this branch runs
                            // only when bLogRequete is false.
                            SQLUpdateEnregistrement(enregistrement, shema, cnx, false);
                        }
                    }
                    if (bddInsert.Count() > 0)
                    {
                        // The batched insert assigns generated keys and marks the records as
                        // loaded.
                        SQLInsertEnregistrements(bddInsert, shema, cnx);

                    }
                }
            }
            // The same array comes back, with its records updated in place.
            return enregistrementsASauvegarder;
        }

        private void SQLInsertEnregistrement(
            T enregistrement,
            BRIDATOAttributTableBdd schemaAUtiliser,
            BRIDATOBddCnx cnxAUtiliser,
            bool blognomade = false)
        {
            // Foreign-key values are filled from the linked records first, so the insert query
            // carries them. A linked record not yet in the database throws here.
            remplieValeursCleEtrangereEntite(enregistrement, schemaAUtiliser, cnx);
            if (!enregistrement.isValide())
            {
                enregistrement.gestionEnr.delencheBRIDATOException();
            }
            using (BRINOREL clsql = getObjetSQLPourEcritures(cnxAUtiliser))
            {
                string request = cnx.construitRequeteInsert(enregistrement, schemaAUtiliser);
                clsql.ExecClose(request);
                // Boxed zeros of both widths are needed because Equals on a boxed int is false for
                // a boxed long. For example, a long key field holding 0L fails zeroInt.Equals but
                // matches zeroLong.Equals, so it receives the generated id; a key of 17 is kept.
                object zeroInt = 0;
                object zeroLong = 0L;
                if (schemaAUtiliser.rubriqueClePrimaire.property.FieldType == typeof(int) ||
                    schemaAUtiliser.rubriqueClePrimaire.property.FieldType == typeof(long))
                {
                    if (zeroInt.Equals(schemaAUtiliser.rubriqueClePrimaire.property.GetValue(enregistrement))
                        || zeroLong.Equals(schemaAUtiliser.rubriqueClePrimaire.property.GetValue(enregistrement)))
                    {
                        // The generated id is read on the same query object right after the insert
                        // and converted to the key field's type.
                        object cle = Convert.ChangeType(clsql.bdd.getLastInsertId(), shema.rubriqueClePrimaire.property.FieldType);
                        schemaAUtiliser.rubriqueClePrimaire.property.SetValue(enregistrement, cle);
                    }
                }
                // The record now counts as loaded and unmodified, so a later save updates it
                // instead of inserting it again.
                enregistrement.gestionEnr.razModifications();
                enregistrement.gestionEnr.bFromBDD = true;
                enregistrement.gestionEnr.bAnalyseSynchroBddEffectue = false;
                if (blognomade)
                {
                    // Sync receives the query text, built before the key was known, together with
                    // the record, which by now carries its key.
                    cnx.getObjectSynchro().Sync(request, BRIDATOSync.BRIDATOSyncTypeRq.REQ_INSERT, enregistrement);
                }
                if (schemaAUtiliser.enregistrements == null)
                {
                    schemaAUtiliser.enregistrements = new Dictionary<string, BRIDATOEnr>();
                }
                // Dictionary.Add throws when an entry with the same ToString text is already
                // cached.
                schemaAUtiliser.enregistrements.Add(enregistrement.ToString(), enregistrement);
            }
        }
        private void SQLInsertEnregistrements(
            T[] enregistrements,
            BRIDATOAttributTableBdd schemaAUtiliser,
            BRIDATOBddCnx cnxAUtiliser)
        {
            // Logging mode needs one Sync per row, which this batch statement cannot provide, so
            // it is refused.
            if (bLogRequete)
            {
                throw new BRIDATOException("Impossible d'utiliser cette methode avec des nomades. Utiliser la methode SauvegardeEnregistrements()");
            }

            // All records get their foreign keys and are validated before anything is sent, so one
            // invalid record stops the whole batch.
            foreach (T enregistrement in enregistrements)
            {
                remplieValeursCleEtrangereEntite(enregistrement, schemaAUtiliser, cnx);
                if (!enregistrement.isValide())
                {
                    enregistrement.gestionEnr.delencheBRIDATOException();
                }
            }

            using (BRINOREL clsql = getObjetSQLPourEcritures(cnx))
            {
                // Without multi-row insert support, each record goes through
                // SQLInsertEnregistrement with true as the last argument, so each insert is also
                // handed to the synchronisation object.
                if (!cnx.isMultiInsert())
                {
                    foreach (T enr in enregistrements)
                    {
                        SQLInsertEnregistrement(enr, shema, cnx, true);
                    }
                }
                else
                {
                    // A single statement inserts all rows; the keys are then derived from the last
                    // insert id.
                    string request = cnx.construitRequeteInsert(enregistrements, shema);
                    clsql.ExecClose(request);
                    // Only the first record's key is checked against the connection's UUID scheme.
                    // When it is a UUID key, no ids are assigned and the records are not added to
                    // the cache.
                    object cle = shema.rubriqueClePrimaire.property.GetValue(enregistrements[0]);
                    if (!cnx.isAzUUID(shema, cle))
                    {
                        if (schemaAUtiliser.rubriqueClePrimaire.property.FieldType == typeof(int) || schemaAUtiliser.rubriqueClePrimaire.property.FieldType == typeof(long))
                        {
                            // Keys are assigned in array order from a running counter that starts
                            // at the last insert id. For example, id 100 with keys [0, 0, 250, 0]
                            // gives 100, 101, 250, 251: an explicit key resets the counter to its
                            // own value, and the counter steps by one after each record.
                            long id = clsql.bdd.getLastInsertId();
                            if (schemaAUtiliser.enregistrements == null)
                            {
                                schemaAUtiliser.enregistrements = new Dictionary<string, BRIDATOEnr>();
                            }
                            foreach (T enregistrement in enregistrements)
                            {
                                cle = schemaAUtiliser.rubriqueClePrimaire.property.GetValue(enregistrement);
                                if (cle.ToString() == "0")
                                {
                                    object clenum = Convert.ChangeType(id, shema.rubriqueClePrimaire.property.FieldType);
                                    schemaAUtiliser.rubriqueClePrimaire.property.SetValue(enregistrement, clenum);
                                }
                                else
                                {
                                    id = Convert.ToInt64(cle);
                                }
                                id++;
                                // Only this numeric-key branch adds the records to the node's
                                // cache; Add throws if an entry with the same text is already
                                // cached.
                                schemaAUtiliser.enregistrements.Add(enregistrement.ToString(), enregistrement);
                            }
                        }
                    }
                }
            }
            // Every record of the batch is marked loaded and clean, whichever branch ran.
            foreach (T enregistrement in enregistrements)
            {
                enregistrement.gestionEnr.razModifications();
                enregistrement.gestionEnr.bFromBDD = true;
                enregistrement.gestionEnr.bAnalyseSynchroBddEffectue = false;
            }
        }

        private void SQLUpdateEnregistrement(
            T enregistrement,
            BRIDATOAttributTableBdd schemaAUtiliser,
            BRIDATOBddCnx cnxAUtiliser,
            bool blognomade = false)
        {
            // Foreign-key values and validation come first, as for an insert, so an invalid record
            // throws before any SQL runs.
            remplieValeursCleEtrangereEntite(enregistrement, schemaAUtiliser, cnx);
            if (!enregistrement.isValide())
            {
                enregistrement.gestionEnr.delencheBRIDATOException();
            }
            using (BRINOREL clsql = getObjetSQLPourEcritures(cnxAUtiliser))
            {
                // The update query is built from the record and the schema; the record's flags are
                // reset right after it runs.
                string request = cnx.construitRequeteUpdate(enregistrement, schemaAUtiliser);
                clsql.ExecClose(request);
                enregistrement.gestionEnr.razModifications();
                enregistrement.gestionEnr.bFromBDD = true;
                enregistrement.gestionEnr.bAnalyseSynchroBddEffectue = false;
                if (blognomade)
                {
                    cnx.getObjectSynchro().Sync(request, BRIDATOSync.BRIDATOSyncTypeRq.REQ_UPDATE, enregistrement);
                }
                if (schemaAUtiliser.enregistrements == null)
                {
                    schemaAUtiliser.enregistrements = new Dictionary<string, BRIDATOEnr>();
                }
                // Removing then adding replaces any cached instance under the same text with this
                // one, so later lookups return the object just written.
                if (schemaAUtiliser.enregistrements.ContainsKey(enregistrement.ToString()))
                {
                    schemaAUtiliser.enregistrements.Remove(enregistrement.ToString());
                }
                schemaAUtiliser.enregistrements.Add(enregistrement.ToString(), enregistrement);
            }
        }

        private void SQLDeleteEnregistrement(
            T enregistrement,
            BRIDATOAttributTableBdd schemaAUtiliser,
            BRIDATOBddCnx cnxAUtiliser,
            bool blognomade = false)
        {
            // The key must be set: null, empty text and "0" all throw, so an int key left at 0
            // cannot delete a row.
            object val = schemaAUtiliser.rubriqueClePrimaire.property.GetValue(enregistrement);
            if (val == null)
            {
                throw new BRIDATOException("La clé primaire n'est pas renseignée.");
            }
            if (val.ToString() == "")
            {
                throw new BRIDATOException("La clé primaire n'est pas renseignée.");
            }
            if (val.ToString() == "0")
            {
                throw new BRIDATOException("La clé primaire n'est pas renseignée.");
            }
            using (BRINOREL clsql = getObjetSQLPourEcritures(cnxAUtiliser))
            {
                // The query is built from the record and the schema; the record is then dropped
                // from the node's cache.
                string request = cnx.construitRequeteDelete(enregistrement, schemaAUtiliser);
                clsql.ExecClose(request);
                if (blognomade)
                {
                    cnx.getObjectSynchro().Sync(request, BRIDATOSync.BRIDATOSyncTypeRq.REQ_DELETE, enregistrement);
                }
                if (schemaAUtiliser.enregistrements == null)
                {
                    schemaAUtiliser.enregistrements = new Dictionary<string, BRIDATOEnr>();
                }
                if (schemaAUtiliser.enregistrements.ContainsKey(enregistrement.ToString()))
                {
                    schemaAUtiliser.enregistrements.Remove(enregistrement.ToString());
                }
                enregistrement = null;
            }
        }

        private void SQLDeleteEnregistrements(
            T[] enregistrements,
            BRIDATOAttributTableBdd schemaAUtiliser,
            BRIDATOBddCnx cnxAUtiliser,
            bool blognomade = false)
        {
            // All keys are checked first, so one missing key aborts the whole delete before any
            // SQL runs.
            foreach (T enregistrement in enregistrements)
            {
                object val = schemaAUtiliser.rubriqueClePrimaire.property.GetValue(enregistrement);
                if (val == null)
                {
                    throw new BRIDATOException("La clé primaire n'est pas renseignée.");
                }
                if (val.ToString() == "")
                {
                    throw new BRIDATOException("La clé primaire n'est pas renseignée.");
                }
                if (val.ToString() == "0")
                {
                    throw new BRIDATOException("La clé primaire n'est pas renseignée.");
                }
            }
            using (BRINOREL clsql = getObjetSQLPourEcritures(cnxAUtiliser))
            {
                // One statement deletes every record; no Sync is done here.
                string request = cnx.construitRequeteDelete(enregistrements, schemaAUtiliser);
                clsql.ExecClose(request);
                if (schemaAUtiliser.enregistrements == null)
                {
                    schemaAUtiliser.enregistrements = new Dictionary<string, BRIDATOEnr>();
                }
                for (int i = 0; i < enregistrements.Length; i++)
                {
                    var enregistrement = enregistrements[i];
                    if (schemaAUtiliser.enregistrements.ContainsKey(enregistrement.ToString()))
                    {
                        schemaAUtiliser.enregistrements.Remove(enregistrement.ToString());
                    }
                    enregistrement = null;
                }
            }
        }

        private void SQLDeleteEnregistrements(string condition, BRIDATOAttributTableBdd schemaAUtiliser, BRIDATOBddCnx cnxAUtiliser)
        {
            // In logging mode the rows must be read and deleted one by one, which
            // SQLSupprimeEnregistrements(string) does instead.
            if (bLogRequete)
            {
                throw new BRIDATOException("Impossible d'utiliser cette methode avec des nomades. Utiliser la methode DeleteEnregistrement()");
            }
            using (BRINOREL clsql = getObjetSQLPourEcritures(cnxAUtiliser))
            {
                string request;
                var securites = (IACDAttributSecurite[])GetType().GetCustomAttributes(typeof(IACDAttributSecurite), true);
                // The security attributes limit the rows the condition can delete.
                request = cnx.construitRequeteDelete(condition, schemaAUtiliser, securites);
                clsql.ExecClose(request);
                // Which rows were removed is unknown, so the node's whole cache is replaced by an
                // empty dictionary.
                schemaAUtiliser.enregistrements = new Dictionary<string, BRIDATOEnr>();
            }
        }
        /// <summary>
        /// Marks every given record, and recursively every record cached in the linked nodes below,
        /// as loaded and clean. Each linked node's dictionary must exist.
        /// </summary>
        private void considereEnregistrementsOk(
            BRIDATOEnr[] enregistrements, BRIDATOAttributTableBdd shemaAUtiliser)
        {
            foreach (BRIDATOEnr enr in enregistrements)
            {
                considereEnregistrementOk(enr);
            }
            foreach (BRIDATOAttributTableBdd attrBdd in shemaAUtiliser.tabTables)
            {
                var enrTable = attrBdd.enregistrements.Values.Cast<BRIDATOEnr>().ToArray();
                considereEnregistrementsOk(enrTable, attrBdd);
            }
        }


        /// <summary>
        /// The three state changes that every writer applies after a successful query.
        /// </summary>
        private void considereEnregistrementOk(BRIDATOEnr enregistrement)
        {
            enregistrement.gestionEnr.razModifications();
            enregistrement.gestionEnr.bFromBDD = true;
            enregistrement.gestionEnr.bAnalyseSynchroBddEffectue = false;
        }

        protected T SQLSelectUnEnregistrement(object clePrimaire, bool? bavecsecurite=null)
        {
            // With no explicit choice, security is applied exactly when the derived class declares
            // security attributes.
            if (!bavecsecurite.HasValue)
            {
                bavecsecurite = possedeSecurite();
            }
            // An empty string key returns null without running a query.
            if (shema.rubriqueClePrimaire.property.FieldType == typeof(string) && clePrimaire.ToString() == "")
            {
                return null;
            }
            // The column is prefixed by the alias, or by the table name when there is none,
            // because the select builder aliases the tables. For example, alias A, key column ID
            // and key 42 give A.ID=42; a string key is quoted by outilSQL.
            string condition = (String.IsNullOrEmpty(shema.sNomAlias) ? shema.sNomTable : shema.sNomAlias)
                + "." + shema.rubriqueClePrimaire.sNomRubrique + "=";
            if (shema.rubriqueClePrimaire.property.FieldType == typeof(string))
            {
                condition += outilSQL.Quote(clePrimaire.ToString());
            }
            else
            {
                condition += clePrimaire.ToString();
            }
            // Either select replaces private_enregistrements and the root cache with at most the
            // matching rows.
            if (bavecsecurite.Value)
            {
                SQLSelectEnregistrementsAvecSecurite(condition);
            }
            else
            {
                SQLSelectEnregistrements(condition);
            }
            // premierEnregistrementExist reads the result just stored, so no extra query runs
            // here.
            if (premierEnregistrementExist())
            {
                return enregistrements[0];
            }
            return null;
        }
        /// <summary>
        /// Public entry point; derived classes can override it to change how a single record is
        /// found.
        /// </summary>
        public virtual T SelectUnEnregistrement(object clePrimaire, bool? bavecsecurite = null)
        {
            return SQLSelectUnEnregistrement(clePrimaire, bavecsecurite);
        }
        protected int SQLSelectEnregistrements(string psCondition = "", string psOrderBy = "", string psLimit = "")
        {
            // Linked caches are emptied first, so the rows read now rebuild their linked records.
            razArrayTableLie();
            // The cast holds because the private overload builds its array with the schema's
            // record type as the element type.
            T[] enregistrements = (T[])SQLSelectEnregistrements(shema, cnx, psCondition, psOrderBy, null, psLimit);
            private_enregistrements = enregistrements;
            // Returns the number of records built, which can be lower than the number of rows when
            // several rows share a primary key.
            return enregistrements.Count();
        }
        /// <summary>
        /// Security is declared by attributes implementing IACDAttributSecurite on the derived
        /// table class or its bases. The exception is raised only when requested and no such
        /// attribute is found.
        /// </summary>
        protected bool possedeSecurite(bool bThrowException = false)
        {
            Type t = GetType();
            var bridatoAttributSecurs = (IACDAttributSecurite[])t.GetCustomAttributes(typeof(IACDAttributSecurite), true);
            var bSecurise = bridatoAttributSecurs.Count() > 0;
            if (bThrowException && (!bSecurise))
            {
                throw new BRIDATOException("Erreur description type " + t + " aucun attribut BRIDATOAttributSecurite trouvé.");
            }
            return bSecurise;
        }
        protected int SQLSelectEnregistrementsAvecSecurite(string psCondition = "", string psOrderBy = "", string psLimit = "")
        {
            // Throws when the class declares no security attribute, so this method can never run
            // as an unsecured select.
            possedeSecurite(true);
            var securities = (IACDAttributSecurite[])GetType().GetCustomAttributes(typeof(IACDAttributSecurite), true);
            razArrayTableLie();
            // Same path as the unsecured select, with the attributes passed to the query builder.
            T[] enregistrements = (T[])SQLSelectEnregistrements(shema, cnx, psCondition, psOrderBy, securities, psLimit);
            private_enregistrements = enregistrements;
            return enregistrements.Count();
        }
        /// <summary>
        /// Returns one array per distinct row, with one value per requested field in the order of
        /// listeRubriques. A failed query gives an empty result, not an exception.
        /// </summary>
        protected Object[][] SQLDistinct(string[] listeRubriques, string psCondition = "",
            string psOrderBy = "",
            bool pbAvecJointures = false)
        {
            var liste = new List<Object[]>();
            var request = cnx.construitRequeteDistinct(shema, listeRubriques, psCondition, psOrderBy, pbAvecJointures);
            using (BRINOREL clsql = getObjetSQLPourLectures(cnx))
            {
                if (clsql.Exec(request))
                {
                    while (clsql.Suivant())
                    {
                        liste.Add(clsql.Colonnes(listeRubriques.Count(), 0));
                    }
                }
            }
            return liste.ToArray();
        }
        protected int SQLCompte(string psCondition = "")
        {
            // Returns zero when the query fails, returns no row, or gives text that Decimal.Parse
            // rejects. decimal.ToInt32 throws OverflowException above the int range.
            return decimal.ToInt32(SQLExecOperationSimple(
                cnx.ConstruitRequeteOperation(shema, "*", psCondition, "count")));
        }
        /// <summary>
        /// Grouped results use arrays of group values as keys. Arrays compare by reference, so the
        /// dictionary must be enumerated rather than queried with a newly built array.
        /// </summary>
        protected Dictionary<string[], decimal> SQLCompte(string[] rubriquesRegroupement, string psCondition = "", string rubriquedansCount = "*")
        {
            return SQLExecOperation(rubriquesRegroupement, cnx.ConstruitRequeteOperation(shema, rubriquedansCount, rubriquesRegroupement, psCondition, "count"));
        }
        /// <summary>
        /// MAX, MIN, SUM and AVG follow the same pattern. The aggregate name is passed as text to
        /// the query builder, and the single value is read by SQLExecOperationSimple, or the
        /// grouped values by SQLExecOperation.
        /// </summary>
        protected decimal SQLMaximum(string psRubrique, string psCondition = "")
        {
            return SQLExecOperationSimple(cnx.ConstruitRequeteOperation(shema, psRubrique, psCondition, "max"));
        }
        protected Dictionary<string[], decimal> SQLMaximum(string psRubrique, string[] rubriquesRegroupement, string psCondition = "")
        {
            return SQLExecOperation(rubriquesRegroupement, cnx.ConstruitRequeteOperation(shema, psRubrique, rubriquesRegroupement, psCondition, "max"));
        }
        protected decimal SQLMinimum(string psRubrique, string psCondition = "")
        {
            return SQLExecOperationSimple(cnx.ConstruitRequeteOperation(shema, psRubrique, psCondition, "min"));
        }
        protected Dictionary<string[], decimal> SQLMinimum(string psRubrique, string[] rubriquesRegroupement, string psCondition = "")
        {
            return SQLExecOperation(rubriquesRegroupement, cnx.ConstruitRequeteOperation(shema, psRubrique, rubriquesRegroupement, psCondition, "min"));
        }
        protected decimal SQLSomme(string psRubrique, string psCondition = "")
        {
            return SQLExecOperationSimple(cnx.ConstruitRequeteOperation(shema, psRubrique, psCondition, "sum"));
        }
        protected Dictionary<string[], decimal> SQLSomme(string psRubrique, string[] rubriquesRegroupement, string psCondition = "")
        {
            return SQLExecOperation(rubriquesRegroupement, cnx.ConstruitRequeteOperation(shema, psRubrique, rubriquesRegroupement, psCondition, "sum"));
        }
        protected decimal SQLMoyenne(string psRubrique, string psCondition = "")
        {
            return SQLExecOperationSimple(cnx.ConstruitRequeteOperation(shema, psRubrique, psCondition, "avg"));
        }
        protected Dictionary<string[], decimal> SQLMoyenne(string psRubrique, string[] rubriquesRegroupement, string psCondition = "")
        {
            return SQLExecOperation(rubriquesRegroupement, cnx.ConstruitRequeteOperation(shema, psRubrique, rubriquesRegroupement, psCondition, "avg"));
        }
        /// <summary>
        /// Synchronise une liste d'enregistrements passés en paramétre.
        /// Fonctionnement pour cnx nomade :
        /// - Met à jour les tables liées (contenus dans enregistrements)
        ///   en fonction du schéma, de GestionEnr des enregistrements
        /// - Sync
        /// pour cnx classique :
        /// - On supprime les clés primaires des tables liés (contenues dans enregistrements)
        ///   puis Insert / Update les données (utilise la GestionEnr de chaque Enregistrements)
        /// - Si aucune condition n'est passé Delete tous les clés primaires sélectionnées
        ///   Sinon tous les enregistrements répondant à la condition Passé
        /// </summary>
        /// <param name="enregistrements"></param>
        protected bool SQLSynchroGestionEnregistrements(T[] enregistrements)
        {
            // An empty array returns false without any SQL. A record is put in each list whose
            // flag it carries.
            if (enregistrements.Count() == 0)
            {
                return false;
            }
            var gestionEnrs = enregistrements.Where(e => e.gestionEnr.bSQLDelete || e.gestionEnr.bSQLInsert || e.gestionEnr.bSQLUpdate).ToArray();
            var bddDelete = enregistrements.Where(a => a.gestionEnr.bSQLDelete).ToArray();
            var bddInsert = enregistrements.Where(a => a.gestionEnr.bSQLInsert).ToArray();
            var bddUpdate = enregistrements.Where(a => a.gestionEnr.bSQLUpdate).ToArray();
            // Only flagged records get foreign-key values and checks, and records to delete skip
            // isValide.
            foreach (var enregistrement in gestionEnrs)
            {
                remplieValeursCleEtrangereEntite(enregistrement, shema, cnx);
                if (shema.rubriqueClePrimaire.property.FieldType == typeof(string))
                {
                    if (((string)shema.rubriqueClePrimaire.property.GetValue(enregistrement)) == "" || shema.rubriqueClePrimaire.property.GetValue(enregistrement) == null)
                    {
                        throw new BRIDATOException("Une clé primaire de type chaine ne peut pas être vide.");
                    }
                }
                if (!enregistrement.gestionEnr.bSQLDelete && !enregistrement.isValide())
                {
                    enregistrement.gestionEnr.delencheBRIDATOException();
                }
            }
            // Deletes run first, then updates one by one, then inserts. All of them use the same
            // query object, so the last insert id belongs to the inserts.
            using (BRINOREL clsql = getObjetSQLPourEcritures(cnx))
            {
                string request;
                if (bddDelete.Count() > 0)
                {
                    request = cnx.construitRequeteDelete(bddDelete, shema);
                    clsql.ExecClose(request);
                }
                if (bddUpdate.Count() > 0)
                {
                    foreach (var enregistrement in bddUpdate)
                    {
                        request = cnx.construitRequeteUpdate(enregistrement, shema);
                        clsql.ExecClose(request);
                    }
                }
                if (bddInsert.Count() > 0)
                {
                    request = cnx.construitRequeteInsert(bddInsert, shema);
                    // The multi-row insert text is split on ";\r\n" and each part runs on its own
                    // with its semicolon restored. For example, "A;\r\nB;\r\n" runs "A;" then
                    // "B;".
                    string[] requetes = request.Split(new string[] { ";\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string reqsplit in requetes)
                    {
                        clsql.ExecClose(reqsplit + ";");
                    }
                    object cle = shema.rubriqueClePrimaire.property.GetValue(bddInsert[0]);
                    // Generated keys are derived only when the first record's key is numeric and
                    // outside the UUID scheme. The same running counter as in
                    // SQLInsertEnregistrements is used: an explicit key resets it, a zero key
                    // takes its value, and it steps by one per record.
                    if (!cnx.isAzUUID(shema, cle) && (cle is long || cle is int))
                    {
                        long id = clsql.bdd.getLastInsertId();
                        foreach (var enr in bddInsert)
                        {
                            long val = Convert.ToInt64(shema.rubriqueClePrimaire.property.GetValue(enr));
                            if (val == 0)
                            {
                                object cleSQl = Convert.ChangeType(id, shema.rubriqueClePrimaire.property.FieldType);
                                shema.rubriqueClePrimaire.property.SetValue(enr, cleSQl);
                            }
                            else
                            {
                                id = val;
                            }
                            id++;
                        }
                    }

                }
                // Flagged records are marked loaded and clean. This method neither synchronises
                // nor updates the caches, and it returns true once every query has run.
                foreach (var enregistrement in gestionEnrs)
                {
                    enregistrement.gestionEnr.razModifications();
                    enregistrement.gestionEnr.bFromBDD = true;
                    enregistrement.gestionEnr.bAnalyseSynchroBddEffectue = false;
                }
                return true;
            }
        }
        /// <summary>
        /// Encapsule la méthode SQLSynchroGestionEnregistrement
        /// </summary>
        protected string SQLSynchroGestionEnregistrement(T enregistrement)
        {
            // Writes the record and its linked records against the root schema and the connection
            // of this instance.
            return SQLSynchroGestionEnregistrement(enregistrement, shema, cnx);
        }
        /// <summary>
        /// Enregistre le contenu d'un enregistrement pour la table principale
        /// de l'enregistrement et ses tables liées.
        /// Fonctionnement pour cnx nomade :
        /// - Synchronise et Insert, Update ou Delete
        /// - Insert si l'enregistrement gestion_enr a été notifié Insert.
        /// - Update si l'enregistrement gestion_enr a été notifié Update.
        /// - Delete si l'enregistrement gestion_enr a été notifié Delete.
        /// Fonctionnement pour cnx classique :
        /// - Synchronise et on supprime les clés primaires des tables liées (contenues dans enregistrement)
        ///   puis Insert ou Update la donnée
        /// - Si l'enregistrement gestion_enr a été notifié delete la donnée de
        ///   la table est supprimé.
        /// </summary>
        protected string SQLSynchroGestionEnregistrement(BRIDATOEnr enregistrement, BRIDATOAttributTableBdd shemaAUtiliser, BRIDATOBddCnx cnxAUtiliser)
        {
            // A null record is a no-op that returns empty text, which also ends the recursion on
            // empty links.
            if (enregistrement == null)
            {
                return "";
            }
            if (enregistrement.gestionEnr == null)
            {
                throw new BRIDATOException("La clé de gestion doit être renseigné pour que DumpEnrToTable fonctionne.");
            }
            // The node's cache is created if needed, because each write below updates it.
            if (shemaAUtiliser.enregistrements == null)
            {
                shemaAUtiliser.enregistrements = new Dictionary<string, BRIDATOEnr>();
            }
            var bddInsert = enregistrement.gestionEnr.bSQLInsert;
            var bddUpdate = enregistrement.gestionEnr.bSQLUpdate;
            var bddDelete = enregistrement.gestionEnr.bSQLDelete;
            // Records without any write flag are not written, but their linked records are still
            // visited below.
            if (bddDelete || bddInsert || bddUpdate)
            {
                // Foreign-key values come from the linked records first; a linked record not yet
                // loaded from the database throws here.
                remplieValeursCleEtrangereEntite(enregistrement, shemaAUtiliser, cnxAUtiliser);
                if (shemaAUtiliser.rubriqueClePrimaire.property.FieldType == typeof(string))
                {
                    if (((string)shemaAUtiliser.rubriqueClePrimaire.property.GetValue(enregistrement)) == "" || shemaAUtiliser.rubriqueClePrimaire.property.GetValue(enregistrement) == null)
                    {
                        throw new BRIDATOException("Une clé primaire de type chaine ne peut pas être vide.");
                    }
                }
                using (BRINOREL clsql = getObjetSQLPourEcritures(cnxAUtiliser))
                {
                    string request;
                    // Delete takes priority over the other flags. The row is deleted, synchronised
                    // in logging mode and dropped from the cache, and the method returns at once
                    // without visiting linked records or returning the key.
                    if (bddDelete)
                    {
                        request = cnx.construitRequeteDelete(enregistrement, shemaAUtiliser);
                        clsql.ExecClose(request);
                        if (bLogRequete)
                        {
                            cnx.getObjectSynchro().Sync(request, BRIDATOSync.BRIDATOSyncTypeRq.REQ_DELETE, enregistrement);
                        }
                        if (shemaAUtiliser.enregistrements.ContainsKey(enregistrement.ToString()))
                        {
                            shemaAUtiliser.enregistrements.Remove(enregistrement.ToString());
                        }
                        enregistrement = null;
                        return "";
                    }
                    if (!enregistrement.isValide())
                    {
                        enregistrement.gestionEnr.delencheBRIDATOException();
                    }
                    // Update and insert are independent tests, so a record carrying both flags
                    // runs both, update first.
                    if (bddUpdate)
                    {
                        request = cnx.construitRequeteUpdate(enregistrement, shemaAUtiliser);
                        clsql.ExecClose(request);
                        if (bLogRequete)
                        {
                            cnx.getObjectSynchro().Sync(request, BRIDATOSync.BRIDATOSyncTypeRq.REQ_UPDATE, enregistrement);
                        }
                    }
                    if (bddInsert)
                    {
                        request = cnx.construitRequeteInsert(enregistrement, shemaAUtiliser);
                        clsql.ExecClose(request);
                        // A numeric key still at zero takes the generated id, converted to the
                        // field type; a key set by the caller is kept.
                        if ((shemaAUtiliser.rubriqueClePrimaire.property.FieldType == typeof(long) || shemaAUtiliser.rubriqueClePrimaire.property.FieldType == typeof(int))
                            && Convert.ToInt64(shemaAUtiliser.rubriqueClePrimaire.property.GetValue(enregistrement)) == 0)
                        {
                            object cle = Convert.ChangeType(clsql.bdd.getLastInsertId(), shemaAUtiliser.rubriqueClePrimaire.property.FieldType);
                            shemaAUtiliser.rubriqueClePrimaire.property.SetValue(enregistrement, cle);
                        }
                        if (bLogRequete)
                        {
                            cnx.getObjectSynchro().Sync(request, BRIDATOSync.BRIDATOSyncTypeRq.REQ_INSERT, enregistrement);
                        }
                    }
                }
                // After a write, the record is clean and loaded, and it replaces any cached entry
                // under its text.
                enregistrement.gestionEnr.razModifications();
                enregistrement.gestionEnr.bFromBDD = true;
                enregistrement.gestionEnr.bAnalyseSynchroBddEffectue = false;
                if (shemaAUtiliser.enregistrements.ContainsKey(enregistrement.ToString()))
                    shemaAUtiliser.enregistrements.Remove(enregistrement.ToString());
                shemaAUtiliser.enregistrements.Add(enregistrement.ToString(), enregistrement);
            }

            // Linked records are written after their parent, depth-first, using the child node of
            // the schema and the same connection.
            foreach (BRIDATOAttributTableBdd clAttribut in shemaAUtiliser.tabTables)
            {
                //parcourt les tables liés.
                BRIDATOEnr enregEnJointure = (BRIDATOEnr)clAttribut.conditionJointure.property.GetValue(enregistrement);

                if (enregEnJointure != null)
                {
                    SQLSynchroGestionEnregistrement(enregEnJointure, clAttribut, cnxAUtiliser);
                }
            }
            // Returns the key as text, or empty text for a null key, so callers can use the result
            // as a join value.
            object clePrimaire = shemaAUtiliser.rubriqueClePrimaire.property.GetValue(enregistrement);
            if (clePrimaire == null)
            {
                return "";
            }
            return clePrimaire.ToString();
        }
        /// <summary>
        /// Retourne le shéma de la classe T.
        /// </summary>
        /// <param name="typeT"></param>
        /// <param name="sAlias"></param>
        /// <param name="pbAvecTableLie"></param>
        internal static BRIDATOAttributTableBdd getShemaClass(Type typeT, ref char sAlias, bool pbAvecTableLie,
            bool pbTableSecondaire = false, bool barchive = false)
        {
            // Builds one schema node from the attributes of typeT: its columns, its key, its state
            // field and, when pbAvecTableLie is true, one child node per linked-record field.
            BRIDATOAttributTableBdd table;

            List<BRIDATOAttributRubriqueBdd> lstRubriques = new List<BRIDATOAttributRubriqueBdd>();
            List<BRIDATOAttributTableBdd> lstTablesLiees = new List<BRIDATOAttributTableBdd>();

            // The table attribute is taken from the type itself, not inherited, and a type without
            // one throws. Reflection returns new attribute instances on each call, so the node and
            // its caches belong to this schema tree only.
            BRIDATOAttributTableBdd[] attrBDDs = (BRIDATOAttributTableBdd[])typeT.GetCustomAttributes(typeof(BRIDATOAttributTableBdd), false);
            if (attrBDDs.Count() == 0)
                throw new BRIDATOException("Erreur description type " + typeT + " aucun attribut BRIDATOTableBdd trouvé.");
            table = attrBDDs[0];
            if (barchive)
            {
                table.setModeArchive();
            }
            // Stored on the node and read by remplieInstanceDepuisRequete to decide whether linked
            // records are filled from the row or left with only their key.
            table.bRecupValeursTablesLies = pbAvecTableLie;
            // Alias letters come from the ref counter, which the recursive calls share, so every
            // node of a tree gets a distinct letter in depth-first order. For example: root A, its
            // first linked table B, that table's first link C, the root's second link D.
            table.sNomAlias = sAlias.ToString();
            int i = Convert.ToInt32(sAlias);
            i += 1;
            sAlias = Convert.ToChar(i);

            Type _typeT = typeT;
            // Walks from the record class up its base classes and stops before BRIDATOEnr, so
            // columns declared in intermediate base classes are included.
            for (; typeT.BaseType != typeT && typeT != typeof(BRIDATOEnr); typeT = typeT.BaseType)
            {
                System.Reflection.FieldInfo[] piFields = typeT.GetFields(
                    System.Reflection.BindingFlags.NonPublic
                    | System.Reflection.BindingFlags.Instance
                    | System.Reflection.BindingFlags.Public
                    | System.Reflection.BindingFlags.Static);

                // Positions restart at 0 for each class level of the walk.
                int iPos = 0;

                //Recup les rubriques
                foreach (System.Reflection.FieldInfo pInfo in piFields)
                {
                    object[] attrRubs = pInfo.GetCustomAttributes(typeof(BRIDATOAttributRubriqueBdd), false);
                    if (attrRubs.Count() > 0)
                    {
                        BRIDATOAttributRubriqueBdd elem = (BRIDATOAttributRubriqueBdd)attrRubs[0];
                        elem.property = pInfo;
                        elem.iPos = iPos;
                        iPos++;
                        lstRubriques.Add(elem);
                        // The last key field found becomes the node's key. A type with no key
                        // field leaves rubriqueClePrimaire null, which the select and fill code
                        // treat as a table without a key.
                        if (elem.bClePrimaire)
                        {
                            table.rubriqueClePrimaire = elem;
                        }
                    }

                    //Recupére les attributes de table lié
                    if (pbAvecTableLie)
                    {
                        // Children are built with pbAvecTableLie and pbTableSecondaire both true,
                        // so the whole graph of linked types is expanded.
                        object[] attrTableLiee = pInfo.GetCustomAttributes(typeof(BRIDATOAttributCleExterneBdd), false);
                        if (attrTableLiee.Count() > 0)
                        {
                            //on empeche la réccurence a 2 
                            if (!(pInfo.FieldType.ToString() == typeT.ToString() & pbTableSecondaire))
                            {
                                // A field name that is already linked, having been seen in a more
                                // derived class, is not added again.
                                if (!lstTablesLiees.Any(a => a.conditionJointure.property.Name == pInfo.Name))
                                {
                                    // The recursive call uses and advances the shared alias
                                    // counter.
                                    BRIDATOAttributTableBdd table2 = BRIDATOTable<T>.getShemaClass(pInfo.FieldType, ref sAlias, true, true, barchive);
                                    table2.conditionJointure = (BRIDATOAttributCleExterneBdd)attrTableLiee[0];
                                    table2.conditionJointure.property = pInfo;
                                    // Each linked node starts with its own empty cache, later
                                    // filled by selects and foreign-key lookups.
                                    table2.enregistrements = new Dictionary<string, BRIDATOEnr>();
                                    //les attributs n'ayant pas les noms des tables pour les conditions j'utilise le switch
                                    table2.conditionJointure.tableLocal = table;
                                    // The join keeps both ends, so the query builder and
                                    // remplieValeursCleEtrangereEntite can reach the local and the
                                    // linked table from it.
                                    table2.conditionJointure.tableLie = table2;
                                    // Both join column names are passed through the replaceTable
                                    // of their own node before being stored.
                                    table2.conditionJointure.sNomRubriqueLocal = table.replaceTable(table2.conditionJointure.sNomRubriqueLocal);
                                    table2.conditionJointure.sNomRubriqueTableLie = table2.replaceTable(table2.conditionJointure.sNomRubriqueTableLie);
                                    lstTablesLiees.Add(table2);
                                }
                                else
                                {
                                    Console.WriteLine("test");
                                }
                            }
                        }
                    }
                }
            }
            // Scans the non-public fields of the concrete type for the BRIDATOGestionEnr field. It
            // is used to attach a fresh state object to records created by reflection.
            foreach (System.Reflection.FieldInfo piFieldsTyp in _typeT.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic))
            {
                if (piFieldsTyp.FieldType == typeof(BRIDATOGestionEnr))
                {
                    table.gestionEnrProperty = piFieldsTyp;
                }
            }
            table.tabRubrique = lstRubriques.ToArray();
            table.tabTables = lstTablesLiees.ToArray();
            // The concrete type, not the base class reached by the loop, is stored, so records are
            // instantiated as that type.
            table.typeEnr = _typeT;
            return table;
        }

        protected T[] calculGestionEnregistrement(
            T[] enregistrementsReferences,
            T[] enregistrements)
        {

            // Reference records, usually the loaded ones, are indexed by key text; duplicate keys
            // among them make Dictionary.Add throw.
            Dictionary<string, T> dicEnregBase = new Dictionary<string, T>();
            List<T> lstnewEnreg = new List<T>();
            var schemaAUtiliser = shema;
            foreach (T enr in enregistrementsReferences)
            {
                object val = schemaAUtiliser.rubriqueClePrimaire.property.GetValue(enr);
                dicEnregBase.Add(val.ToString(), enr);
            }

            // Each incoming record is matched to a reference by key: a match is copied onto the
            // reference, anything else is treated as new. For example, references 1 and 2 with
            // incoming records 2 and 3 return reference 1, reference 2 updated from incoming 2,
            // then incoming 3.
            foreach (T enregistrement in enregistrements)
            {
                if (enregistrement == null)
                {
                    continue;
                }
                object val = schemaAUtiliser.rubriqueClePrimaire.property.GetValue(enregistrement);
                if (val == null)
                {
                    // Incoming records must carry a key, whereas null records are simply skipped.
                    throw new BRIDATOException("Clé primaire obligatoire.");
                }
                string clePrimaire = val.ToString();
                if (dicEnregBase.ContainsKey(clePrimaire))
                {
                    BRIDATOEnr enregistrementReference = (BRIDATOEnr)dicEnregBase[clePrimaire];
                    //copieEnrtoEnr ne fonctionne pas car des attributs de classe peuvent être comparé.
                    char sAlias = 'A';
                    // A fresh schema tree is built from the reference's runtime type with its own
                    // alias counter, so its linked caches are separate from those of shema.
                    BRIDATOAttributTableBdd shemaClass = BRIDATOTable<T>.getShemaClass(enregistrementReference.GetType(), ref sAlias, bRecuperesLesValeursDesTablesLies);
                    copieEnrToEnr(enregistrementReference, shemaClass, enregistrement, schemaAUtiliser, cnx);
                }
                else
                {
                    nouvelleEnregistrementDansLaBase(enregistrement, schemaAUtiliser);
                    lstnewEnreg.Add(enregistrement);
                }
            }
            // Unmatched references stay in the result unchanged, and new records come after them.
            List<T> tousEnregistrements = new List<T>(dicEnregBase.Values.ToArray());
            tousEnregistrements.AddRange(lstnewEnreg);
            return tousEnregistrements.ToArray();

        }

        /// <summary>
        /// Marks the record as not loaded, either with a new state object or by clearing bFromBDD.
        /// It then fills the record's foreign keys and settles each linked record it holds.
        /// </summary>
        private void nouvelleEnregistrementDansLaBase(BRIDATOEnr entite, BRIDATOAttributTableBdd schemaAUtiliser)
        {
            if (entite.gestionEnr == null)
                entite.gestionEnr = new BRIDATOGestionEnr(false);
            else
                entite.gestionEnr.bFromBDD = false;
            remplieValeursCleEtrangereEntite(entite, schemaAUtiliser, cnx);
            //Parcour les tables fille.

            foreach (var table in schemaAUtiliser.tabTables)
            {
                var enrEnJointure = (BRIDATOEnr)table.conditionJointure.property.GetValue(entite);
                if (enrEnJointure != null)
                {
                    controlValiditeEnrSousTable(entite, schemaAUtiliser, enrEnJointure, table);
                }
            }
        }

        private void controlValiditeEnrSousTable(BRIDATOEnr enregistrementPrincipal, BRIDATOAttributTableBdd shemaTablePrincipal,
            BRIDATOEnr enrEnJointure, BRIDATOAttributTableBdd shemaTableEnJointure)
        {
            // If the parent node has no cache, one is created and every direct linked table of
            // this instance is read first, so the lookup below sees existing rows.
            if (shemaTablePrincipal.enregistrements == null)
            {
                shemaTablePrincipal.enregistrements = new Dictionary<string, BRIDATOEnr>();
                completeArrayTablesLie();
            }
            // A linked record whose ToString text is cached is treated as existing. It is marked
            // loaded, its values are copied onto the cached instance, and that instance is put
            // back on the parent, so both share one object.
            if (shemaTableEnJointure.enregistrements.ContainsKey(enrEnJointure.ToString()))
            {
                enrEnJointure.gestionEnr = new BRIDATOGestionEnr(true);
                var enrReferenceJointure = shemaTableEnJointure.enregistrements[enrEnJointure.ToString()];
                copieEnrToEnr(enrReferenceJointure, shemaTableEnJointure, enrEnJointure, shemaTableEnJointure, cnx);
                //met à jour pour le parent.
                shemaTableEnJointure.conditionJointure.property.SetValue(enregistrementPrincipal, enrReferenceJointure);
            }
            else
            {
                // Otherwise the record gets a new state object built with false and goes through
                // SQLSynchroGestionEnregistrement. That method writes it only if the state carries
                // a write flag, and it still visits the record's own linked records.
                enrEnJointure.gestionEnr = new BRIDATOGestionEnr(false);
                SQLSynchroGestionEnregistrement(enrEnJointure, shemaTableEnJointure, cnx);
            }
        }

        /// <summary>
        /// Each row gives one entry: its first N columns as text form the key, and column N holds
        /// the aggregate. For example, grouping on two fields reads columns 0 and 1 as the key and
        /// column 2 as the value.
        /// </summary>
        private Dictionary<string[], decimal> SQLExecOperation(string[] rubriquesRegroupement, string psRequete)
        {
            var _result = new Dictionary<string[], decimal>();
            using (BRINOREL clsql = getObjetSQLPourLectures(cnx))
            {
                if (clsql.Exec(psRequete))
                {
                    while (clsql.Suivant())
                    {
                        _result.Add(clsql.ColonnesToString(rubriquesRegroupement.Count(), 0), clsql.ColDecimal(rubriquesRegroupement.Count()));
                    }
                }
            }
            return _result;
        }
        private decimal SQLExecOperationSimple(string psRequete)
        {
            // Returns 0 when the query fails, returns no row, or its first column is text that
            // Decimal.Parse rejects; the parse error is swallowed.
            decimal _result = 0;
            using (BRINOREL clsql = getObjetSQLPourLectures(cnx))
            {
                if (clsql.Exec(psRequete))
                {
                    if (clsql.Suivant())
                    {
                        string val = clsql.Col(0);
                        try
                        {
                            _result = Decimal.Parse(val);
                        }
                        catch { }
                    }
                }
            }
            return _result;
        }

        /// <summary>
        /// Creates a new query object per operation, disposed by each caller's using block. The
        /// wiring decides whether its queries are logged and reported as reads or as writes.
        /// </summary>
        private BRINOREL getObjetSQLPourLectures(BRIDATOBddCnx cnxAUtiliser)
        {
            var clsql = new BRINOREL(cnxAUtiliser);
            clsql.eveSQLRqEnvoi += this.requeteLectureEnvoi;
            clsql.eveSQLRqEnvoye += this.requeteLectureEnvoye;
            return clsql;
        }
        /// <summary>
        /// Same as getObjetSQLPourLectures, but reports through the write handlers.
        /// </summary>
        private BRINOREL getObjetSQLPourEcritures(BRIDATOBddCnx cnxAUtiliser)
        {
            var clsql = new BRINOREL(cnxAUtiliser);
            clsql.eveSQLRqEnvoi += this.requeteEcritureEnvoi;
            clsql.eveSQLRqEnvoye += this.requeteEcritureEnvoye;
            return clsql;
        }


        /// <summary>
        /// Sets each direct linked table's join value from the linked record held on
        /// enregistrement, so the next query built on this schema writes the right foreign keys.
        /// The value lives on the shared schema node, so it reflects the last record processed and
        /// must be used before another record is handled.
        /// </summary>
        private void remplieValeursCleEtrangereEntite(BRIDATOEnr enregistrement, BRIDATOAttributTableBdd shemaAUtiliser, BRIDATOBddCnx cnxAUtiliser)
        {
            foreach (var table in shemaAUtiliser.tabTables)
            {
                //récupérer la table liée par le conditionJointure
                var enr = (BRIDATOEnr)table.conditionJointure.property.GetValue(enregistrement);
                // When there is no linked record, the join value is cleared and the builders
                // receive null.
                if (enr != null)
                {

                    if (enr.gestionEnr != null)
                    {
                        object clePrimaire = table.rubriqueClePrimaire.property.GetValue(enr);
                        // A linked record known to be in the database gives its key as the join
                        // value and is added to the linked cache if missing. A linked record whose
                        // state object says it is not loaded throws, because its key does not
                        // exist in the linked table yet.
                        if (enr.gestionEnr.bFromBDD)
                        {
                            if (clePrimaire != null)
                            {
                                if (!table.enregistrements.ContainsKey(clePrimaire.ToString()))
                                {
                                    table.enregistrements.Add(clePrimaire.ToString(), enr);
                                }
                                table.conditionJointure.sValeurJointure = clePrimaire.ToString();
                            }
                        }
                        else
                        {
                            throw new BRIDATOException("La cle " + (clePrimaire != null ? clePrimaire.ToString() : null) + " n'existe pas dans la table " + table.conditionJointure.tableLie.sNomTable);
                        }

                    }
                    else
                    {
                        // A linked record without a state object is taken as is: its key, when not
                        // null, becomes the join value.
                        object clePrimaire = table.rubriqueClePrimaire.property.GetValue(enr);
                        if (clePrimaire != null)
                        {
                            table.conditionJointure.sValeurJointure = clePrimaire.ToString();
                        }
                    }
                }
                else
                {
                    table.conditionJointure.sValeurJointure = null;
                }
                if (enregistrement.gestionEnr != null)
                {
                    // Foreign keys recorded as changed on the record receive the current join
                    // value and both tables when their column names match this join after being
                    // rewritten through each node's replaceTable.
                    foreach (var cleExternesModifiees in enregistrement.gestionEnr.tabClesExternesModifies)
                    {
                        if (table.conditionJointure.sNomRubriqueLocal == shemaAUtiliser.replaceTable(cleExternesModifiees.sNomRubriqueLocal) && table.conditionJointure.sNomRubriqueTableLie == table.replaceTable(cleExternesModifiees.sNomRubriqueTableLie))
                        {
                            cleExternesModifiees.sValeurJointure = table.conditionJointure.sValeurJointure;
                            cleExternesModifiees.tableLocal = table.conditionJointure.tableLocal;
                            cleExternesModifiees.tableLie = table.conditionJointure.tableLie;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Remplit un enregistrement et ses tables liées à partir de la ligne courante de la requête.
        /// </summary>
        /// <returns>Position de la colonne suivante</returns>
        private static int remplieInstanceDepuisRequete(BRIDATOEnr enregistrement, BRINOREL clsql, BRIDATOAttributTableBdd shemaAUtiliser, int piPosColonne = 1)
        {
            // Fills one record from the current row starting at column piPosColonne, then fills
            // its linked records from the columns that follow, and returns the next unread column.
            int iPosColonne = piPosColonne;
            bool bAvecTablesLies = shemaAUtiliser.bRecupValeursTablesLies;
            enregistrement._bArchive = shemaAUtiliser.isModeArchive();
            // Columns are copied only while the record has no key (null, empty or "0"). This holds
            // for a freshly created record and for tables without a key.
            object clePrimaire = shemaAUtiliser.rubriqueClePrimaire?.property.GetValue(enregistrement);
            if (clePrimaire == null || clePrimaire.ToString() == "" || clePrimaire.ToString() == "0")
            {
                iPosColonne = BRIDATOTable<T>.affecteProprieteDepuisRequete(clsql, enregistrement, shemaAUtiliser.tabRubrique, iPosColonne);
            }
            if (shemaAUtiliser.tabTables != null)
            {
                foreach (var table in shemaAUtiliser.tabTables)
                {
                    object enrLie;
                    // Each linked table's key column sits at its positionClePrimaire offset from
                    // the current column.
                    int posCle = table.positionClePrimaire + iPosColonne;
                    object valeurCle = clsql.bdd.readDataReader(posCle);
                    bool bDecalage = true;
                    if (valeurCle != null)
                    {
                        string sCle = valeurCle.ToString();
                        if (sCle != "")
                        {
                            // A key already cached for the linked table reuses that instance, so
                            // all rows pointing at the same linked key share one object.
                            if (table.enregistrements.ContainsKey(sCle))
                            {
                                enrLie = table.enregistrements[sCle];
                                table.conditionJointure.property.SetValue(enregistrement, enrLie);
                            }
                            else
                            {
                                // A new linked record is created from the field type, marked as
                                // loaded, cached and set on the parent. When linked values are
                                // requested, it is filled recursively from the following columns
                                // and the returned position is used; otherwise only its key is
                                // set.
                                enrLie = Activator.CreateInstance(table.conditionJointure.property.FieldType);
                                table.enregistrements.Add(sCle, (BRIDATOEnr)enrLie);
                                BRIDATOGestionEnr gestionEnr = new BRIDATOGestionEnr(true);
                                table.gestionEnrProperty.SetValue(enrLie, gestionEnr);
                                table.conditionJointure.property.SetValue(enregistrement, enrLie);
                                var enrJoint = (BRIDATOEnr)table.conditionJointure.property.GetValue(enregistrement);
                                if (bAvecTablesLies)
                                {
                                    iPosColonne = BRIDATOTable<T>.remplieInstanceDepuisRequete(enrJoint, clsql, table, iPosColonne);
                                    bDecalage = false;
                                }
                                else
                                {
                                    table.rubriqueClePrimaire.property.SetValue(enrLie, valeurCle);
                                }
                            }
                            if (table.conditionJointure.property.FieldType == typeof(BRIDATOEnr))
                            {
                                table.conditionJointure.property.SetValue(enregistrement, enrLie);
                            }
                            if (table.conditionJointure.property.FieldType == typeof(List<BRIDATOEnr>))
                            {
                                ((List<BRIDATOEnr>)table.conditionJointure.property.GetValue(enregistrement)).Add((BRIDATOEnr)enrLie);
                            }
                        }
                    }
                    // When no recursive fill has moved the position, the linked table's columns
                    // are skipped by its getDecalage width, including when its key was NULL or
                    // empty.
                    if (bDecalage)
                    {
                        iPosColonne += table.getDecalage();
                    }
                }
            }
            return iPosColonne;
        }

        /// <summary>
        /// Affecte les rubriques d'un enregistrement à partir des colonnes de la requête.
        /// </summary>
        /// <returns>Position de la colonne suivante</returns>
        private static int affecteProprieteDepuisRequete(BRINOREL clsql, BRIDATOEnr enregistrement, BRIDATOAttributRubriqueBdd[] rubriquesBdd, int piPosColonne)
        {
            // Reads one column per field in schema order. The position advances for every field,
            // NULL included, so fields and columns stay aligned.
            int iPosColonne = piPosColonne;
            foreach (var rubrique in rubriquesBdd)
            {
                object valeur = clsql.bdd.readDataReader(iPosColonne);
                iPosColonne++;
                // NULL sets null only on fields flagged nullable; other fields keep their current
                // value, which is the type default for a fresh record.
                if (valeur == null || valeur.GetType() == typeof(DBNull))
                {
                    if (rubrique.bNullable)
                    {
                        rubrique.property.SetValue(enregistrement, null);
                    }
                    continue;
                }
                // Unsigned values are parsed into int for Int32 fields and into long otherwise. A
                // value above the int range read into an Int32 field makes int.Parse throw
                // OverflowException.
                if (valeur.GetType() == typeof(uint))
                {
                    string sValeur = valeur.ToString();
                    if (rubrique.property.FieldType.FullName == "System.Int32")
                    {
                        rubrique.property.SetValue(enregistrement, int.Parse(sValeur));
                    }
                    else
                    {
                        rubrique.property.SetValue(enregistrement, long.Parse(sValeur));
                    }
                    continue;
                }
                // Small integer columns map to bool fields as true only when their text is "1";
                // for example, 2 gives false.
                if (rubrique.property.FieldType.FullName == "System.Boolean"
                    && (valeur is sbyte || valeur is short || valeur is byte || valeur is int || valeur is ulong))
                {
                    rubrique.property.SetValue(enregistrement, valeur.ToString() == "1");
                    continue;
                }
                // A date column read into a string field becomes twelve digits: year, month, day,
                // hour and minute, with seconds dropped.
                if (valeur is DateTime && rubrique.property.FieldType.Name == "String")
                {
                    rubrique.property.SetValue(enregistrement, ((DateTime)valeur).ToString("yyyyMMddHHmm"));
                    continue;
                }
                // A string column read into a non-string field is not parsed. A zero of the field
                // type is stored instead: tick 0 for DateTime, 0 for numbers, and null for Boolean
                // and Nullable fields.
                if (valeur is string && rubrique.property.FieldType.FullName != "System.String")
                {
                    switch (rubrique.property.FieldType.Name)
                    {
                        case "DateTime":
                            rubrique.property.SetValue(enregistrement, new DateTime(0L));
                            break;
                        case "Decimal":
                            rubrique.property.SetValue(enregistrement, 0m);
                            break;
                        case "Double":
                            rubrique.property.SetValue(enregistrement, 0d);
                            break;
                        case "Int64":
                            rubrique.property.SetValue(enregistrement, 0L);
                            break;
                        case "Nullable`1":
                        case "Boolean":
                            rubrique.property.SetValue(enregistrement, null);
                            break;
                        default:
                            rubrique.property.SetValue(enregistrement, 0);
                            break;
                    }
                    continue;
                }
                // Other values are stored as the provider returned them, so their type must be
                // assignable to the field.
                rubrique.property.SetValue(enregistrement, valeur);
            }
            return iPosColonne;
        }

        /// <summary>
        /// Reporte le contenu d'un enregistrement sur l'enregistrement de référence,
        /// tables liées comprises.
        /// </summary>
        private void copieEnrToEnr(BRIDATOEnr enregistrementReference, BRIDATOAttributTableBdd schemaReferenceAUtiliser,
            BRIDATOEnr enregistrement, BRIDATOAttributTableBdd schemaEnregistrement, BRIDATOBddCnx cnxAUtiliser)
        {
            // Copies the public settable properties (not fields) of the reference's runtime type
            // from the incoming record onto the reference, so the incoming record must expose the
            // same properties.
            foreach (var propriete in enregistrementReference.GetType().GetProperties().Where(a => a.GetSetMethod() != null))
            {
                object valeur = propriete.GetValue(enregistrement, null);
                // A null on the incoming side does not blank a linked record. The matching join on
                // the reference, found by object identity and not recorded as changed on the
                // incoming record, is copied back to the incoming record. A null plain value, by
                // contrast, is copied to the reference.
                if (valeur == null)
                {
                    valeur = propriete.GetValue(enregistrementReference, null);
                    if (valeur is BRIDATOEnr)
                    {
                        for (int i = 0; i < schemaEnregistrement.tabTables.Count(); i++)
                        {
                            var tableReference = schemaReferenceAUtiliser.tabTables[i];
                            var tableEnregistrement = schemaEnregistrement.tabTables[i];
                            bool bCleModifiee = false;
                            foreach (var cleExterne in enregistrement.gestionEnr.tabClesExternesModifies)
                            {
                                bCleModifiee = tableEnregistrement.conditionJointure.property == cleExterne.property;
                                if (bCleModifiee)
                                {
                                    break;
                                }
                            }
                            if (!bCleModifiee && tableReference.conditionJointure.property.GetValue(enregistrementReference) == valeur)
                            {
                                tableEnregistrement.conditionJointure.property.SetValue(enregistrement, valeur);
                                break;
                            }
                        }
                    }
                    else
                    {
                        propriete.SetValue(enregistrementReference, null, null);
                    }
                }
                else if (!(valeur is BRIDATOEnr))
                {
                    propriete.SetValue(enregistrementReference, valeur, null);
                }
            }
            // Join values are computed for both records. Both schemas' tabTables are walked by the
            // same index below, so they must list the linked tables in the same order.
            remplieValeursCleEtrangereEntite(enregistrementReference, schemaReferenceAUtiliser, cnxAUtiliser);
            remplieValeursCleEtrangereEntite(enregistrement, schemaEnregistrement, cnxAUtiliser);
            for (int i = 0; i < schemaEnregistrement.tabTables.Count(); i++)
            {
                var tableReference = schemaReferenceAUtiliser.tabTables[i];
                var tableEnregistrement = schemaEnregistrement.tabTables[i];
                var enrLie = (BRIDATOEnr)tableEnregistrement.conditionJointure.property.GetValue(enregistrement);
                var enrLieReference = (BRIDATOEnr)tableReference.conditionJointure.property.GetValue(enregistrementReference);
                // When the incoming record points at a linked key: if the key is cached, the
                // reference's linked record is lent to an incoming record that has none, or the
                // incoming linked record is marked loaded. If the key is unknown, the linked table
                // is reread, and if the key is still absent, the incoming linked record is written
                // and its key taken.
                if (tableEnregistrement.conditionJointure.sValeurJointure != null)
                {
                    if (tableReference.enregistrements.ContainsKey(tableEnregistrement.conditionJointure.sValeurJointure))
                    {
                        if (enrLie == null)
                        {
                            enrLie = enrLieReference;
                        }
                        else
                        {
                            enrLie.gestionEnr = new BRIDATOGestionEnr(true);
                        }
                    }
                    else
                    {
                        recupAllTableLie(tableReference);
                        if (!tableReference.enregistrements.ContainsKey(tableEnregistrement.conditionJointure.sValeurJointure))
                        {
                            enrLie.gestionEnr = new BRIDATOGestionEnr(false);
                            SQLSynchroGestionEnregistrement(enrLie, tableEnregistrement, cnx);
                            tableEnregistrement.conditionJointure.sValeurJointure = tableEnregistrement.rubriqueClePrimaire.property.GetValue(enrLie).ToString();
                            recupAllTableLie(tableReference);
                        }
                        else
                        {
                            enrLie.gestionEnr = new BRIDATOGestionEnr(true);
                        }
                    }
                }
                // A different join value on the incoming side is moved to the reference together
                // with the linked object, and the join is recorded as changed on the reference's
                // state object.
                if (tableEnregistrement.conditionJointure.sValeurJointure != tableReference.conditionJointure.sValeurJointure)
                {
                    tableReference.conditionJointure.sValeurJointure = tableEnregistrement.conditionJointure.sValeurJointure;
                    var gestionEnrReference = (BRIDATOGestionEnr)schemaReferenceAUtiliser.gestionEnrProperty.GetValue(enregistrementReference);
                    schemaReferenceAUtiliser.tabTables[i].conditionJointure.property.SetValue(enregistrementReference, tableEnregistrement.conditionJointure.property.GetValue(enregistrement));
                    gestionEnrReference.ajouteCleExterneModifie(tableReference.conditionJointure);
                }
                // A reference with no linked record takes one from the linked cache; the indexer
                // throws KeyNotFoundException if the key is absent.
                if (enrLieReference == null && tableEnregistrement.conditionJointure.sValeurJointure != null)
                {
                    enrLieReference = tableReference.enregistrements[tableEnregistrement.conditionJointure.sValeurJointure];
                }
                // Linked pairs are copied recursively once per pass: both are marked analysed
                // afterwards, and the writers set the flag back to false. Any error becomes a
                // BRIDATOException naming the parent's type and text, with the original message
                // written only to the console.
                if (enrLie != null && enrLie.gestionEnr != null && !enrLie.gestionEnr.bAnalyseSynchroBddEffectue)
                {
                    try
                    {
                        copieEnrToEnr(enrLieReference, tableReference, enrLie, tableEnregistrement, cnxAUtiliser);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.Message);
                        throw new BRIDATOException("Erreur de synchronisation avec la bdd " + enregistrement.GetType() + " / " + enregistrement.ToString());
                    }
                    enrLieReference.gestionEnr.bAnalyseSynchroBddEffectue = true;
                    enrLie.gestionEnr.bAnalyseSynchroBddEffectue = true;
                }
            }
        }

        /// <summary>
        /// Sélectionne les enregistrements correspondant aux enregistrements filtres.
        /// </summary>
        /// <param name="enrsFiltre"></param>
        /// <param name="psOrderBy"></param>
        /// <param name="psLimit"></param>
        public int SQLSelectEnregistrements(T[] enrsFiltre, string psOrderBy = "", string psLimit = "")
        {
            // Each filter record gives one condition built by the connection, and the conditions
            // are joined with OR, each in parentheses. An empty array gives an empty condition,
            // which selects every row.
            string condition = "";
            foreach (var enr in enrsFiltre)
            {
                condition = outilSQL.ajouteCondition(condition, "(" + cnx.construitConditionFiltre(shema, enr) + ")", "OR");
            }
            return SQLSelectEnregistrements(condition, psOrderBy, psLimit);
        }
        /// <summary>
        /// Retourne un tableau d'enregistrements d'une table dont le schéma a été passé en paramètre.
        /// Ajoute aussi les tables lié.
        /// </summary>
        /// <param name="schemaAUtiliser"></param>
        /// <param name="cnxAUtiliser"></param>
        /// <param name="psCondition"></param>
        /// <param name="psOrderBy"></param>
        /// <param name="psLimit"></param>
        private BRIDATOEnr[] SQLSelectEnregistrements(BRIDATOAttributTableBdd schemaAUtiliser,
            BRIDATOBddCnx cnxAUtiliser, string psCondition = "", string psOrderBy = "",
            IACDAttributSecurite[] securites = null, string psLimit = "")
        {
            // Builds records from the rows of one query. Rows with the same primary key feed one
            // record, so a join that repeats the parent row for each linked row yields a single
            // parent. Rows without a key each give their own record.
            Dictionary<string, Object> enrCreer = new Dictionary<string, Object>();
            List<BRIDATOEnr> enrEnCours = new List<BRIDATOEnr>();
            string request = cnx.construitRequeteSelect(schemaAUtiliser, psCondition, psOrderBy, securites, psLimit);

            using (BRINOREL clsql = getObjetSQLPourLectures(cnxAUtiliser))
            {
                var schemaATraiter = schemaAUtiliser;
                if (clsql.Exec(request))
                {
                    // Table sans clé primaire : chaque ligne donne un enregistrement.
                    int posCle = schemaATraiter.rubriqueClePrimaire == null ? -1 : clsql.getIndexColonne(schemaATraiter.rubriqueClePrimaire.sNomRubrique);
                    // posCle is looked up once, by column name; it is unused when the table has no
                    // key.
                    while (clsql.Suivant())
                    {
                        Object cleEnr = schemaATraiter.rubriqueClePrimaire == null ? "" : clsql.Col(posCle);
                        BRIDATOEnr enr;
                        // An empty key is never merged, so each such row creates a new record.
                        if (enrCreer.Keys.Contains(cleEnr.ToString()) && cleEnr.ToString() != "")
                        {
                            enr = (BRIDATOEnr)enrCreer[cleEnr.ToString()];
                        }
                        else
                        {
                            // New records get a loaded state object through the schema's state
                            // field. Every record, new or reused, is then filled from the row
                            // below.
                            BRIDATOGestionEnr gestionEnr = new BRIDATOGestionEnr(true);
                            enr = (BRIDATOEnr)Activator.CreateInstance(schemaAUtiliser.typeEnr);
                            schemaAUtiliser.gestionEnrProperty.SetValue(enr, gestionEnr);
                            if (cleEnr.ToString() != "")
                            {
                                enrCreer.Add(cleEnr.ToString(), enr);
                            }
                            else
                            {
                                enrEnCours.Add(enr);
                            }
                        }
                        remplieInstanceDepuisRequete(enr, clsql, schemaATraiter);
                    }
                }
                else
                {
                    // A failed query means the type description does not match the database, and
                    // it throws.
                    throw new BRIDATOException("Erreur de définition du type " + schemaAUtiliser.typeEnr + ". Vérifier que les attribues BRIDATOTableBdd / BRIDATORubriqueBdd sont bien présent.");
                }
            }
            // Keyed records come first, then keyless ones.
            var enrlst = new ArrayList(enrCreer.Values);
            enrlst.AddRange(enrEnCours);
            // The node's cache is replaced by the records just read, after afterSelect runs on
            // each; keyless records stay out of the cache.
            schemaAUtiliser.enregistrements = new Dictionary<string, BRIDATOEnr>();
            foreach (BRIDATOEnr item in enrlst)
            {
                item.afterSelect();
                if (schemaAUtiliser.rubriqueClePrimaire == null) continue;
                object key = schemaAUtiliser.rubriqueClePrimaire.property.GetValue(item);
                if (!schemaAUtiliser.enregistrements.ContainsKey(key.ToString()))
                {
                    schemaAUtiliser.enregistrements.Add(key.ToString(), item);
                }
            }
            // The array's element type is the schema's record type, which lets callers cast it to
            // T[].
            return (BRIDATOEnr[])enrlst.ToArray(schemaAUtiliser.typeEnr);
        }

        /// <summary>
        /// Retourne la valeur du prochaine UUID sur le titulaire de la cnx
        /// </summary>
        /// <param name="sNomTable">Nom de la table qui stocke les UUID</param>
        /// <param name="iPasIncrementation">Pas Incrementation sur la table UUID </param>
        /// <returns>Valeur du prochaine UUID</returns>
        public Int64 getAzUUID(String sNomTable, int iPasIncrementation = 1)
        {
            // Delegates to the connection, passing iPasIncrementation unchanged.
            return cnx.getAzUUID(sNomTable, iPasIncrementation);
        }
        /// <summary>
        /// Retourne la valeur du prochaine UUID sur le titulaire de la cnx
        /// </summary>
        /// <returns>Valeur du prochaine UUID</returns>
        public Int64 getAzUUID()
        {
            // Uses this table's own name with a step of 1.
            return cnx.getAzUUID(shema.sNomTable, 1);
        }
        /// <summary>
        /// RAZ la table
        /// </summary>
        public int razTable()
        {
            // Deletes every row with no condition, no security attributes and no Sync, and returns
            // what ExecClose returns.
            using (BRINOREL clsql = this.getObjetSQLPourEcritures(this.cnx))
            {
                return clsql.ExecClose("DELETE FROM " + this.shema.sNomTable);
            }
        }
        /// <summary>
        /// Retourne les informations d'un blob suivant une clepimaire.
        /// </summary>
        /// <param name="clePrimaire">Valeur de la clepimaire passé en object</param>
        /// <param name="sNomRubriqueBlob">Nom de la rubrique blob</param>
        /// <returns>Le blob.</returns>
        protected byte[] getBlob(object clePrimaire, String sNomRubriqueBlob)
        {
            // Reads a size expression supplied by the connection together with the blob column,
            // then takes exactly that many bytes from column 1. Returns null when the query fails
            // or finds no row.
            using (BRINOREL clsql = getObjetSQLPourLectures(cnx))
            {
                string rubriquetaillebin = cnx.getSizeRubrique(sNomRubriqueBlob);
                if (clsql.Exec("SELECT " + rubriquetaillebin + "," + sNomRubriqueBlob + " FROM " + shema.sNomTable + " WHERE " + shema.rubriqueClePrimaire.sNomRubrique + "=" + formateClePrimaire(clePrimaire)))
                {
                    if (clsql.Suivant())
                    {
                        int size = clsql.ColInt(0);
                        return clsql.ColBytes(1, size);
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Dépose un blob dans un fichier suivant une clepimaire.
        /// </summary>
        /// <param name="clePrimaire">Valeur de la clepimaire passé en object</param>
        /// <param name="sNomRubriqueBlob">Nom de la rubrique blob</param>
        /// <param name="fichierResultat">fichier résultat</param>
        /// <returns>indiquant si le fichier résultat a été créé ou non.</returns>
        protected bool getBlobToFile(object clePrimaire, String sNomRubriqueBlob, System.IO.FileInfo fichierResultat)
        {
            // When the byte read throws, the blob is read again as text and encoded as ASCII if
            // its size is positive; errors during that second read are ignored. A file is written
            // only for a non-empty buffer, and FileMode.Create replaces any existing file.
            byte[] buffer = null;
            try
            {
                buffer = getBlob(clePrimaire, sNomRubriqueBlob);
            }
            catch (Exception)
            {
                try
                {
                    using (BRINOREL clsql = getObjetSQLPourLectures(cnx))
                    {
                        string rubriquetaillebin = cnx.getSizeRubrique(sNomRubriqueBlob);
                        if (clsql.Exec("SELECT " + rubriquetaillebin + "," + sNomRubriqueBlob + " FROM " + shema.sNomTable + " WHERE " + shema.rubriqueClePrimaire.sNomRubrique + "=" + formateClePrimaire(clePrimaire)))
                        {
                            if (clsql.Suivant())
                            {
                                if (clsql.ColInt(0) > 0)
                                {
                                    buffer = Encoding.ASCII.GetBytes(clsql.Col(1));
                                }
                            }
                        }
                    }
                }
                catch { }
            }
            if (buffer != null && buffer.Length > 0)
            {
                System.IO.FileStream fs = new System.IO.FileStream(fichierResultat.FullName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                fs.Write(buffer, 0, buffer.Length);
                fs.Close();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Retourne un fichier bloc décrypté et dézippé à méthode filestream.
        /// Il j'agit du dépôt d'un fichier suivant une clepimaire avec 
        /// </summary>
        /// <param name="clePrimaire">Valeur de la clepimaire passé en object</param>
        /// <param name="sNomRubriqueBlob">Nom de la rubrique blob</param>
        /// <param name="fichierResultat">fichier résultat</param>
        /// <returns>indiquant si le fichier résultat a été créé ou non.</returns>
        protected bool getBlobToFileDecrypDezip(object clePrimaire, String sNomRubriqueBlob, System.IO.FileInfo fichierResultat)
        {
            // The blob is written to a temporary file, which is decrypted and unzipped into
            // fichierResultat and then deleted. Refresh reloads the FileInfo so that Exists
            // reports the file just created.
            System.IO.FileInfo fichierdecrypter = BRIDATO.Util.BRIDATOFile.getFichierTemporaire();
            if (getBlobToFile(clePrimaire, sNomRubriqueBlob, fichierdecrypter))
            {
                BRIDATO.Util.BRIDATOFile.DecrypteDezip(fichierdecrypter, fichierResultat);
                fichierdecrypter.Delete();
                fichierResultat.Refresh();
                return fichierResultat.Exists;
            }
            return false;
        }
        /// <summary>
        /// Formate la valeur d'une clé primaire pour une requête.
        /// </summary>
        private string formateClePrimaire(object clePrimaire)
        {
            // Quotes the key when the value is a string or the key field is a string; for example,
            // 42 for a string key becomes a quoted 42. Otherwise Convert.ToString gives the plain
            // text, and a null value gives empty text.
            if (clePrimaire is string || (clePrimaire != null && shema.rubriqueClePrimaire.property.FieldType == typeof(string)))
            {
                return outilSQL.Quote(clePrimaire.ToString());
            }
            return Convert.ToString(clePrimaire);
        }
        protected void addFilecrypziptoblob(object clePrimaire, String sNomRubriqueBlob, System.IO.FileInfo fichierSource)
        {
            // The source is encrypted and zipped into a temporary file, which is deleted in
            // finally whether the insert succeeds or throws.
            System.IO.FileInfo fileezip = BRIDATO.Util.BRIDATOFile.CrypteZip(fichierSource);
            try
            {
                addBlob(clePrimaire, sNomRubriqueBlob, fileezip);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (fileezip != null)
                    fileezip.Delete();
            }

        }

        protected void setFilecrypziptoblob(long clePrimaire, String sNomRubriqueBlob, System.IO.FileInfo fichierSource)
        {

            // Failures are collected first so the temporary file is deleted before rethrowing. A
            // false result from setBlob becomes an exception, and any exception is rewrapped with
            // its message only.
            System.IO.FileInfo fileezip = BRIDATO.Util.BRIDATOFile.CrypteZip(fichierSource);
            Exception except = null;
            try
            {
                if (!setBlob(clePrimaire, sNomRubriqueBlob, fileezip))
                    except = new BRIDATOException("Erreur setblob");
            }
            catch (Exception e)
            {
                except = e;
            }
            if (fileezip != null)
                fileezip.Delete();
            if (except != null)
                throw new BRIDATOException(except.Message);
        }

        /// <summary>
        /// Dépose un tableau d'octets dans le blob.
        /// </summary>
        /// <param name="clePrimaire">Valeur de la clepimaire passé en object</param>
        /// <param name="sNomRubriqueBlob">Nom de la rubrique blob</param>
        /// <param name="buffer">Tableau à descendre dans le blob</param>
        protected void addBlob(object clePrimaire, String sNomRubriqueBlob, byte[] buffer)
        {
            // Inserts a new row holding only the key and the blob column, with the bytes passed
            // through the @file parameter of ExecBlob. The query object comes from the read
            // factory, so this write is logged and reported as a read. A false result throws, and
            // in logging mode the insert is synchronised with SyncBlob.
            if (buffer == null)
            {
                throw new BRIDATOException("Buffer null");
            }
            using (BRINOREL clsql = getObjetSQLPourLectures(cnx))
            {
                string request = "INSERT INTO " + shema.sNomTable + " (" + shema.rubriqueClePrimaire.sNomRubrique + ", " + sNomRubriqueBlob.ToUpper() + ") values(" + formateClePrimaire(clePrimaire) + ", @file);";
                if (!clsql.ExecBlob(request, buffer))
                {
                    throw new BRIDATOException("Erreur addblob");
                }
                if (bLogRequete)
                {
                    cnx.getObjectSynchro().SyncBlob(request, BRIDATOSync.BRIDATOSyncTypeRq.REQ_INSERT, shema, clePrimaire);
                }
            }
        }
        /// <summary>
        /// Dépose un fichier dans le blob.
        /// </summary>
        /// <param name="clePrimaire">Valeur de la clepimaire passé en object</param>
        /// <param name="sNomRubriqueBlob">Nom de la rubrique blob</param>
        /// <param name="fichier">Fichier à descendre dans le blob</param>
        protected void addBlob(object clePrimaire, String sNomRubriqueBlob, System.IO.FileInfo fichier)
        {
            // A null or missing file is traced and throws before any SQL runs; otherwise the
            // file's bytes go through addBlob.
            if (fichier == null || !fichier.Exists)
            {
                if (fichier == null)
                {
                    System.Diagnostics.Trace.WriteLine("Aucun fichier passé");
                }
                else
                {
                    System.Diagnostics.Trace.WriteLine(fichier.FullName + "n'existe pas");
                }
                throw new BRIDATOException("Fichier inexistant!");
            }
            addBlob(clePrimaire, sNomRubriqueBlob, BRIDATO.Util.BRIDATOFile.FileToBytes(fichier.FullName));
        }
        /// <summary>
        /// Vérifie si le code Doc est dans le blob.
        /// </summary>
        /// <param name="sNomRubriqueBlob">Nom de la rubrique blob</param>
        /// <param name="clePrimaire">Valeur de la clepimaire passé en object</param>
        protected String getCodeDeloc(long clePrimaire, String sNomRubriqueBlob)
        {
            // The query tests whether the first ten characters of the column equal the whole
            // column, which is true only when the stored value is ten characters or fewer. Only
            // then is the blob read and decoded as UTF-8; otherwise empty text is returned. A NULL
            // column never yields "1", so it also gives empty text.
            bool bCodeDeloc = false;
            using (BRINOREL clsql = getObjetSQLPourLectures(cnx))
            {
                string request = "SELECT (left(" + sNomRubriqueBlob.ToUpper() + ",10) = " + sNomRubriqueBlob + ") FROM " + shema.sNomTable + " WHERE " + shema.rubriqueClePrimaire.sNomRubrique + "= " + clePrimaire + ";";
                if (clsql.Exec(request))
                {
                    if (clsql.Suivant())
                    {
                        bCodeDeloc = (clsql.Col(0) == "1");
                    }
                }
            }
            if (bCodeDeloc)
            {
                return Encoding.UTF8.GetString(getBlob(clePrimaire, sNomRubriqueBlob));
            }
            return "";
        }
        /// <summary>
        /// Dépose un fichier dans le blob.
        /// </summary>
        /// <param name="clePrimaire">Valeur de la clepimaire</param>
        /// <param name="sNomRubriqueBlob">Nom de la rubrique blob</param>
        /// <param name="fichier">Fichier à descendre dans le blob</param>
        /// <returns>Indique si l'opération a reussi ou non.</returns>
        protected bool setBlob(long clePrimaire, String sNomRubriqueBlob, System.IO.FileInfo fichier)
        {
            // Every failure, including a missing or null file, gives false instead of an
            // exception.
            try
            {
                if (fichier != null && !fichier.Exists)
                    return false;
                return setBlob(clePrimaire, sNomRubriqueBlob, BRIDATO.Util.BRIDATOFile.FileToBytes(fichier.FullName));
            }
            catch (Exception) { }
            return false;
        }
        /// <summary>
        /// Dépose un tableau d'octect dans le blob.
        /// </summary>
        /// <param name="clePrimaire">Valeur de la clepimaire</param>
        /// <param name="sNomRubriqueBlob">Nom de la rubrique blob</param>
        /// <param name="buffer">Tableau dans le blob</param>
        /// <returns>Indique si l'opération a reussi ou non.</returns>
        protected bool setBlob(long clePrimaire, String sNomRubriqueBlob, byte[] buffer)
        {
            // Updates the blob column of the row with that numeric key through the @file
            // parameter. It returns false on a null buffer, a failed ExecBlob or any exception,
            // which is swallowed. In logging mode the update is synchronised.
            try
            {
                if (buffer == null)
                {
                    return false;
                }
                using (BRINOREL clsql = getObjetSQLPourLectures(cnx))
                {
                    string request = "UPDATE " + shema.sNomTable + " SET " + sNomRubriqueBlob.ToUpper() + " = @file WHERE " + shema.rubriqueClePrimaire.sNomRubrique + " = " + clePrimaire;
                    if (!clsql.ExecBlob(request, buffer))
                    {
                        return false;
                    }
                    if (bLogRequete)
                    {
                        cnx.getObjectSynchro().SyncBlob(request, BRIDATOSync.BRIDATOSyncTypeRq.REQ_UPDATE, shema, clePrimaire);
                    }
                    return true;
                }
            }
            catch (Exception) { }
            return false;
        }
        /// <summary>
        /// Vide la rubrique blob suivant la clepimaire.
        /// </summary>
        /// <param name="clePrimaire">Valeur de la clepimaire</param>
        protected void delBlob(long clePrimaire)
        {
            // Deletes the whole row with that key, synchronised as a blob delete in logging mode.
            // Errors are swallowed, so the caller cannot tell whether a row was removed.
            try
            {
                using (BRINOREL clsql = getObjetSQLPourLectures(cnx))
                {
                    string request = "DELETE FROM " + shema.sNomTable + " WHERE " + shema.rubriqueClePrimaire.sNomRubrique + " = " + clePrimaire;
                    clsql.ExecClose(request);
                    if (bLogRequete)
                    {
                        cnx.getObjectSynchro().SyncBlob(request, BRIDATOSync.BRIDATOSyncTypeRq.REQ_DELETE, shema, clePrimaire);
                    }
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Vide la rubrique blob.
        /// </summary>
        /// <param name="sNomRubriqueBlob">Nom de la rubrique blob</param>
        /// <param name="clePrimaire">Valeur de la clepimaire</param>
        protected void delBlob(long clePrimaire, String sNomRubriqueBlob)
        {
            // Sets the blob column to NULL on the row with that key, keeping the row itself. The
            // change is synchronised as a blob delete, and errors are swallowed.
            try
            {
                using (BRINOREL clsql = getObjetSQLPourLectures(cnx))
                {
                    string request = "UPDATE " + shema.sNomTable + " SET " + sNomRubriqueBlob.ToUpper() + " = NULL WHERE " + shema.rubriqueClePrimaire.sNomRubrique + " = " + clePrimaire;
                    clsql.ExecClose(request);
                    if (bLogRequete)
                    {
                        cnx.getObjectSynchro().SyncBlob(request, BRIDATOSync.BRIDATOSyncTypeRq.REQ_DELETE, shema, clePrimaire);
                    }
                }
            }
            catch (Exception) { }
        }
        protected void ExecuteCommandSQL(String commandeSQL)
        {
            // Runs the text as given on a write query object, with no Sync.
            using (BRINOREL clsql = getObjetSQLPourEcritures(cnx))
            {
                clsql.ExecClose(commandeSQL);
            }
        }
        protected Object[][] ExecuteFunctionSQL(string snomfunction, Object[] parametre = null)
        {
            // Returns one array per result row containing all its columns; a failed query gives an
            // empty result.
            var results = new List<Object[]>();
            using (BRINOREL clsql = getObjetSQLPourLectures(cnx))
            {
                string request = cnx.construitRequeteFonction(snomfunction, parametre);
                if (clsql.Exec(request))
                {
                    while (clsql.Suivant())
                    {
                        results.Add(clsql.Colonnes(clsql.getNbColonnes(), 0));
                    }
                }
            }
            return results.ToArray();
        }
        protected Object[][] ExecuteProcedureSQL(string snomprocedure, Object[] parametre = null)
        {
            // Same shape as ExecuteFunctionSQL, with the call built for a procedure.
            var results = new List<Object[]>();
            using (BRINOREL clsql = getObjetSQLPourLectures(cnx))
            {
                string request = cnx.construitRequeteProcedure(snomprocedure, parametre);
                if (clsql.Exec(request))
                {
                    while (clsql.Suivant())
                    {
                        results.Add(clsql.Colonnes(clsql.getNbColonnes(), 0));
                    }
                }
            }
            return results.ToArray();
        }

        protected string getEngine()
        {
            // Asks the connection for the storage engine of this table's current name.
            return cnx.getEngine(shema.sNomTable);
        }

        protected bool Exists()
        {
            // Checks the current table name, which prepareblob may have changed.
            return cnx.tableexiste(getNomTable());
        }

        internal String getChecksum()
        {
            // Runs MySQL's CHECKSUM TABLE, whose second column holds the checksum. Returns empty
            // text when the query fails or gives no row.
            string val = "";
            using (BRINOREL clsql = getObjetSQLPourLectures(cnx))
            {
                string request = "Checksum table " + shema.sNomTable;
                if (clsql.Exec(request))
                {
                    while (clsql.Suivant())
                    {
                        val = clsql.Col(1);
                    }
                }
            }
            return val;
        }
        /// <summary>
        /// Creation table blob nomade
        /// </summary>
        /// <param name="stable">Nom de la table BLOB</param>
        protected void prepareblob(string stable)
        {
            // Creates the named table from the model of this table when it is missing, then points
            // this instance's schema at it, upper-cased, so every later query of the instance
            // targets it. A failed creation throws.
            BRIDATOLog.Log(BRIDATOEnumLogMetier.SQL, BRIDATOEnumLogClasse.Requete, "Verification/Creation de la table " + stable);
            if (!cnx.tableexiste(stable))
            {
                if (!cnx.creetabledepuismodele(shema.sNomTable, stable))
                {
                    throw new BRIDATOException("Erreur lors de la création de la table " + stable);
                }
            }
            shema._sNomTable = stable.ToUpper();
        }
        /// <summary>
        /// Desactive la log des requetes
        /// </summary>
        internal void desactiveLogRequete()
        {
            // Turns off logged, synchronised writes for this instance only: bLogRequete becomes
            // false whatever the connection reports.
            _bLogRequeteSiNomade = false;
        }
        /// <summary>
        /// Active la log des requetes
        /// </summary>
        internal void activeLogRequete()
        {
            // Restores logging for this instance; it takes effect only when the connection also
            // logs requests.
            _bLogRequeteSiNomade = true;
        }
    }
}

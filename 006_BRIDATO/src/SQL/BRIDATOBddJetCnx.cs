/*
 * Manages one Jet connection through the OLE DB provider. It answers engine-specific questions
 * such as variables, base version and SQL fragments, and it carries out schema work for the rest
 * of the library. Most operations create a short-lived BRIDATOBddJet on JetCnx and run their
 * statements through ExecClose. A table is renamed by copying it and dropping the source, which
 * needs its foreign keys handled. renameTable reads every key once into myFKs and drops those tied
 * to the source table. copietable later fills the target and creates all the recorded keys again.
 * Several members are no-ops or return fixed values for this engine.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.OleDb;
using ADODB;
using BRIDATO.Util;

namespace BRIDATO.SQL
{
    public class BRIDATOBddJetCnx : BRIDATOBddCnx
    {
        /// <summary>
        /// Created anew by each Connect. isConnecte reads its state, and Deconnect closes and
        /// disposes it.
        /// </summary>
        [NonSerialized]
        [CLSCompliant(false)]
        public OleDbConnection JetCnx;

        /// <summary>
        /// Null until getFK runs, then one entry per column pair of each foreign key. It is loaded
        /// once, and later renames reuse the same list.
        /// </summary>
        private List<ForeignKey> myFKs;
        private Dictionary<string, string> variables;
        /// <summary>
        /// Null means the version has not been read yet, or a refresh was asked for.
        /// </summary>
        private int? _versionBase;

        /// <summary>
        /// Closed by Deconnect before the OLE DB connection, and any error from that close is
        /// ignored.
        /// </summary>
        internal ADODB.Connection conCompteur;  

        /// <summary>
        /// One row of the OLE DB Foreign_Keys schema. A composite key gives several entries that
        /// share the same Name.
        /// </summary>
        private class ForeignKey
        {
            public string Name;
            public string PrimaryTable;
            public string PrimaryField;
            public string PrimaryIndex;
            public string ForeignTable;
            public string ForeignField;
            public string OnUpdate;
            public string OnDelete;
        }

        /// <summary>
        /// Any open connection is closed first. The database, user and empty host are recorded only
        /// after Open succeeds. A failure throws, so true is the only value returned. A call with
        /// two string arguments picks the overload below, so this one is reached only with one
        /// argument or three.
        /// </summary>
        public virtual bool Connect(string psBase, string psUser = "", string psPass = "")
        {
            if (isConnecte())
            {
                Deconnect();
            }
            err_DernierMsgErreur = "";
            string cnx = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + psBase + ";User Id=" + psUser+ ";Password=" + psPass + ";";
            JetCnx = new OleDbConnection(cnx);
            try
            {
                JetCnx.Open();
                protected_database = psBase;
                protected_host = "";
                protected_user = psUser;
            }
            catch(Exception e)
            {
                err_DernierMsgErreur = e.Message;
                throw new BRIDATO.Util.BRIDATOException("Erreur de connection Jet", err_DernierMsgErreur);
            }
            
            return true;
        }

        /// <summary>
        /// Follows the same steps as the overload above, but passes the database password and
        /// records no user. Connect(path, pass) lands here.
        /// </summary>
        public virtual bool Connect(string psBase, string psPass)
        {
            if (isConnecte())
            {
                Deconnect();
            }
            err_DernierMsgErreur = "";
            JetCnx = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + psBase + ";Jet OLEDB:Database Password="+psPass+";");
            try
            {
                JetCnx.Open();
                protected_database = psBase;
                protected_user = "";
                protected_host = "";
            }
            catch (Exception e)
            {
                err_DernierMsgErreur = e.Message;
                throw new BRIDATO.Util.BRIDATOException("Erreur de connexion Jet", err_DernierMsgErreur);
            }

            return true;
        }

        /// <summary>
        /// Errors are swallowed throughout. That includes the one raised when JetCnx is still null
        /// because Connect never ran. Both Dispose and the finalizer call this method.
        /// </summary>
        public void Deconnect()
        {
            long id = getIdConnection();
            try
            {
                if (conCompteur!=null)
				{
					try
					{
                        conCompteur.Close();
					}
					catch
					{}
				}
                JetCnx.Close();
                JetCnx.Dispose();
            }
            catch (Exception)
            {
            }
        }

		~BRIDATOBddJetCnx()
		{
			Deconnect();
		}

		public override void Dispose()
		{
			Deconnect();
		}

		/// <summary>
		/// True only when a connection object exists and its state is Open.
		/// </summary>
		public bool isConnecte()
        {
            Boolean bret = false;
            if (JetCnx != null)
            {
                bret = JetCnx.State.Equals(ConnectionState.Open);
            }

            return bret;
        }

        /// <summary>
        /// Only wait_timeout has an answer, which is "0". Every other name gives an empty string,
        /// and setVariable does nothing.
        /// </summary>
        public override string getVariable(string nomvariable)
        {
            if (nomvariable == "wait_timeout")
            {
                return "0";
            }
            return "";
        }

        public override void setVariable(String nomvariable, String valeur)
        {
        }

        public long getIdConnection()
        {
			return 0;
        }

		public override bool isMultiInsert()
		{
			return false;
		}

        /// <summary>
        /// Drops every user table whose name ends in _bck, matched case-sensitively. For example,
        /// client_bck goes, while client_BCK and a three-letter name stay. The TABLE type test
        /// skips views and system tables. The catch sits outside the loop, so the first failing
        /// drop quietly ends the remaining ones.
        /// </summary>
        internal override void supprimetableBck()
        {
            if (!this.isConnecte())
            {
                return;
            }
            try
            {
                DataTable schemaTables = JetCnx.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                List<String> tables = new List<string>();
                foreach (DataRow row in schemaTables.Rows)
                {
                    String tableName = row["TABLE_NAME"].ToString();
                    if ((row["TABLE_TYPE"].ToString() == "TABLE") && (tableName.Length >= 4 && tableName.Substring(tableName.Length - 4, 4) == "_bck"))
                    {
                        tables.Add(tableName);
                    }
                }
                BRIDATOBddJet Pbdd = new BRIDATOBddJet(this);
                foreach (String tablename in tables)
                {
                    Pbdd.ExecClose("drop table [" + tablename + "]");
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Lists the user tables, then asks the Foreign_Keys schema about each one and rebuilds
        /// myFKs from the rows.
        /// </summary>
        private void getFK()
        {
            string[] restrictions = new string[3];
            DataTable res = JetCnx.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
            List<string> tables = new List<string>();
            foreach (DataRow row in res.Rows) {

                String tableName = row["TABLE_NAME"].ToString();
                if ((row["TABLE_TYPE"].ToString() == "TABLE"))
                {
                    tables.Add(tableName);
                }
            }
            myFKs = new List<ForeignKey>();
            foreach (string item in tables)
            {
                // Only the third restriction changes. In the OLE DB Foreign_Keys schema it is the
                // referenced primary-key table, so each key is found under the table it points to.
                restrictions[2] = item;

                using (DataTable foreignkeys = JetCnx.GetOleDbSchemaTable(OleDbSchemaGuid.Foreign_Keys, restrictions))
                {

                    if (foreignkeys.Rows.Count > 0)
                    {
                        foreach (DataRow dr in foreignkeys.Rows)
                        {
                            ForeignKey fk = new ForeignKey();
                            fk.Name = (string)dr["FK_NAME"];
                            fk.PrimaryTable = (string)dr["PK_TABLE_NAME"];
                            fk.PrimaryField = (string)dr["PK_COLUMN_NAME"];
                            fk.PrimaryIndex = (string)dr["PK_NAME"];
                            fk.ForeignTable = (string)dr["FK_TABLE_NAME"];
                            fk.ForeignField = (string)dr["FK_COLUMN_NAME"];
                            fk.OnUpdate = (string)dr["UPDATE_RULE"];
                            fk.OnDelete = (string)dr["DELETE_RULE"];
                            myFKs.Add(fk);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// An empty table drops every recorded constraint; otherwise only those declared on that
        /// table or referencing it. Failures on each key are ignored, so keys already gone do not
        /// stop the loop.
        /// </summary>
        private void deleteFK(string table="")
        {
            BRIDATOBddJet Pbdd = new BRIDATOBddJet(this);

            foreach (var f in myFKs)
            {
                try
                {
                    if (string.IsNullOrEmpty(table) || table == f.ForeignTable || table == f.PrimaryTable)
                    {
                        // The constraint is dropped on the table that declares it. Example: FK_A
                        // on ORDERS points to CLIENT, so deleteFK("CLIENT") runs ALTER TABLE
                        // [ORDERS] DROP CONSTRAINT FK_A. A composite key has one entry per column,
                        // so its later entries fail and are skipped.
                        Pbdd.ExecClose("ALTER TABLE [" + f.ForeignTable + "] DROP CONSTRAINT " + f.Name);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        private void createFK()
        {
            // myFKs must already be loaded by getFK. Every recorded key is tried, not only the
            // ones deleteFK removed.
            BRIDATOBddJet Pbdd = new BRIDATOBddJet(this);

            // Grouping by name rebuilds a composite key as one constraint; column order follows
            // the order the schema rows were read in. Each key keeps its recorded name, so
            // deleteFK can drop it again and a key that still exists fails and is skipped.
            foreach (var g in myFKs.GroupBy<ForeignKey,string>(T => T.Name))
            {
                try
                {
                    ForeignKey[] ff = g.ToArray();
                    // Example: FK_A on ORDERS with columns CLI_ID and CLI_SITE, pointing to CLIENT
                    // columns ID and SITE. It gives ALTER TABLE [ORDERS] ADD CONSTRAINT FK_A
                    // FOREIGN KEY (CLI_ID,CLI_SITE) REFERENCES CLIENT(ID,SITE). Each Substring
                    // cuts off the trailing comma.
                    string sql = "ALTER TABLE [" + ff[0].ForeignTable + "] ADD CONSTRAINT " + ff[0].Name + " FOREIGN KEY (";
                    foreach (var f in ff)
                    {
                        sql += f.ForeignField + ",";
                    }
                    sql = sql.Substring(0, sql.Length - 1) + ") REFERENCES " + ff[0].PrimaryTable + "(";
                    foreach (var f in ff)
                    {
                        sql += f.PrimaryField + ",";
                    }
                    sql = sql.Substring(0, sql.Length - 1) + ")";
                    // The update and delete rules are read from the first row only. A rule such as
                    // CASCADE is added, and NO ACTION is left out.
                    if (ff[0].OnUpdate!="NO ACTION")
                    {
                        sql += " ON UPDATE " + ff[0].OnUpdate;
                    }

                    if (ff[0].OnDelete != "NO ACTION")
                    {
                        sql += " ON DELETE " + ff[0].OnDelete;
                    }
                    Pbdd.ExecClose(sql);

                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Copies with SELECT INTO and then drops the source. The copy keeps no indexes or keys,
        /// and the foreign keys declared on or referencing the source table are dropped first so
        /// DROP can succeed.
        /// </summary>
        internal override bool renameTable(string tablesource,string tabledestination)
        {
            // When disconnected, the method returns false without touching the database.
            if (!this.isConnecte())
            {
                return false;
            }
            // Keys are read only the first time. A key created after that is not in the list and
            // is not dropped or rebuilt.
            if (myFKs==null)
            {
                getFK();
            }
            try
            {
                deleteFK(tablesource);

                BRIDATOBddJet Pbdd = new BRIDATOBddJet(this);
                string rq = "SELECT * INTO [" + tabledestination +"] FROM [" + tablesource +"];";
                Pbdd.ExecClose(rq);

                rq = "DROP TABLE [" + tablesource + "];";
                Pbdd.ExecClose(rq);
              
                return true;
            }
            catch (Exception)
            {
                // If either the copy or the drop fails, every recorded key is tried again and
                // false is returned.
                createFK();
                return false;
            }
        }

        /// <summary>
        /// Builds CREATE TABLE from the column models, then one CREATE INDEX per index model.
        /// Columns and indexes whose definition is empty are skipped, and a null tabindex counts as
        /// empty.
        /// </summary>
        internal override bool genererequeteCreatetable(string snomtable, BRIDATODescriptionModele.rubrique[] tabrubrique, BRIDATODescriptionModele.index[] tabindex = null, BRIDATODescriptionModele.option[] taboption = null)
        {
            if (!this.isConnecte())
            {
                return false;
            }
            try
            {
                BRIDATOBddJet Pbdd = new BRIDATOBddJet(this);


                string rq = "CREATE TABLE [" + snomtable + "] (";
                foreach (BRIDATODescriptionModele.rubrique r in tabrubrique)
                {
                    if (!string.IsNullOrEmpty(r.definition))
                    {
                        //JET ne connait pas AUTO_INCREMENT
                        if (r.definition.IndexOf("AUTO_INCREMENT") > -1)
                        {
                            // The whole definition is replaced, so INT NOT NULL AUTO_INCREMENT
                            // becomes just AutoIncrement. This assignment compiles only because
                            // rubrique is a reference type, so the caller's objects keep the new
                            // text.
                            r.definition = @"AutoIncrement";
                        }

                        if (r.definition.IndexOf("OLEobject") > -1)
                        {
                            r.definition = @"OLEobject DEFAULT NULL";
                        }

                        // Example: ID "INT AUTO_INCREMENT" and NOM "VARCHAR(50)" build "CREATE
                        // TABLE [T] ([ID] AutoIncrement ,[NOM] VARCHAR(50) ,". The check below
                        // then trims the last comma and closes the statement with ");".
                        rq += "[" + r.nom + "] " + r.definition + " ,";
                    }
                }
                // When no column is used, the last character is "(" and nothing is trimmed, which
                // gives CREATE TABLE [T] ();.
                if (rq.Substring(rq.Length - 1, 1) == ",")
                {
                    rq = rq.Substring(0, rq.Length - 1);
                }
                rq = rq + ");";

                // When any column has a DEFAULT, a failing CREATE TABLE is ignored. Otherwise its
                // error reaches the outer catch and is thrown again with the table name.
                if (rq.IndexOf("DEFAULT")>-1)
                {
                    try
                    {
                        Pbdd.ExecClose(rq);
                    }
                    catch
                    {

                    }
                    
                }
                else
                {
                    Pbdd.ExecClose(rq);
                }

                foreach (BRIDATODescriptionModele.index i in tabindex ?? new BRIDATODescriptionModele.index[0])
                {
                    if (!string.IsNullOrEmpty(i.definition))
                    {
                        // A primary index uses plain CREATE INDEX followed by WITH PRIMARY. A
                        // unique index that is not primary gets CREATE UNIQUE INDEX. Example:
                        // primary index PK on ID gives CREATE INDEX [PK] ON [T] ([ID])  WITH
                        // PRIMARY;
                        if (i.bunique && (!i.bprimary))
                        {
                            rq = "CREATE UNIQUE INDEX [";
                        }
                        else
                        {
                            rq = "CREATE INDEX [";
                        }
                        // Spaces are removed from the index name, while column names are put in
                        // brackets.
                        rq += i.nom.Replace(" ", "") + "] ON [" + snomtable + "] (";
                        foreach (string crit in i.rubriques)
                        {
                            rq += "[" + crit + "],";
                        }
                        if (rq.Substring(rq.Length - 1, 1) == ",")
                        {
                            rq = rq.Substring(0, rq.Length - 1) + ")";
                        }
                        //Pour les clé primaire
                        if (i.bprimary)
                        {
                            rq += @"  WITH PRIMARY";
                        }
                        rq = rq + ";";
                        // Each failed index is ignored, so the method still returns true.
                        try
                        {
                            Pbdd.ExecClose(rq);
                        }
                        catch
                        {

                        }
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                throw new BRIDATO.Util.BRIDATOException("Erreur lors de la création de la table " + snomtable + ".\r\n" + e.Message);
            }
        }

        internal override bool copietable(string tablesource, string tabledestination, string[] tabrubrique)
        {
            try
            {
                string rubriques = "";
                foreach (string r in tabrubrique)
                {
                    rubriques += r + ",";
                }
                // Example: ID and NOM give INSERT  INTO dst (ID,NOM) SELECT ID,NOM FROM src. An
                // empty column list makes this Substring throw, and the error is thrown again with
                // both table names.
                rubriques = rubriques.Substring(0, rubriques.Length - 1);

                string sql = "INSERT  INTO " + tabledestination + " (" + rubriques + ") SELECT " + rubriques + " FROM " + tablesource;

                BRIDATOBddJet Pbdd = new BRIDATOBddJet(this);
                Pbdd.ExecClose(sql);
                // The foreign keys dropped by renameTable are created again once the data is back.
                createFK();
                return true;
            }
            catch (Exception e)
            {
                throw new BRIDATO.Util.BRIDATOException("Erreur lors de la copie de la table " + tablesource + " vers la table " + tabledestination + ".\r\n" + e.Message);
            }
        }

        /// <summary>
        /// Wraps the column name in Jet's len() function.
        /// </summary>
        internal override string getSizeRubrique(string sRubrique)
        {
            return "len(" + sRubrique+")";
        }

        internal override string getNow()
        {
            return "curtime()+0";
        }


		public override int getVersionBase(bool pbrefresh=false)
		{
            // A refresh clears the cache, so the value is read from the table again.
            if (pbrefresh)
            {
                _versionBase = null;
            }
            if (_versionBase != null)
            {
                return Convert.ToInt16(_versionBase);
            }

            // Returns 0 when disconnected, without caching anything, so a later call after
            // connecting reads the table.
            if (!this.isConnecte())
            {
                return 0;
            }

            try
            {
                BRIDATO.Util.BRIDATOChaineSQL cSql = new BRIDATO.Util.BRIDATOChaineSQL(this);
                string sql = "SELECT PAR_VAL FROM PARAMETRE WHERE PAR_SECTION=" + cSql.Quote("VERSION") +
                        " AND PAR_ENTREE = " + cSql.Quote("VERSION_BASE");
                BRIDATO.SQL.BRIDATOBddJet Pbdd = new BRIDATO.SQL.BRIDATOBddJet(this);

                if (Pbdd.Exec(sql))
                {
                    while (Pbdd.Suivant())
                    {
                        // If several rows match, the last one wins. A value outside the Int16
                        // range throws, and the catch leaves the cache as it was.
                        _versionBase = Convert.ToInt16(Pbdd.Col(0));
                    }
                }
            }
            catch
            {
            }
            // When no row was read, _versionBase is null, and Convert.ToInt16 of null gives 0.
            return Convert.ToInt16(_versionBase);
		}

        public override string valideCharacteres(string psMot)
        {
            // Doubles each single quote, so l'eau becomes l''eau.
            return psMot.Replace("'", "''");
        }
        
		/// <summary>
		/// Each record's statement comes from the single-record overload and is followed by a
		/// semicolon and a line break. An empty array gives an empty string.
		/// </summary>
		internal override string construitRequeteInsert(BRIDATO.SQL.BRIDATOEnr[] enregistrements, BRIDATO.SQL.BRIDATOAttributTableBdd shemaAUtiliser)
        {
            StringBuilder liste = new StringBuilder();
            foreach (BRIDATO.SQL.BRIDATOEnr enr in enregistrements)
            {
                liste.Append(construitRequeteInsert(enr, shemaAUtiliser));
                liste.Append(";" + "\r\n");
            }
            return liste.ToString();
        }

        /// <summary>
        /// Any failure gives false, including a missing table, a bad name or a closed connection.
        /// </summary>
        internal override bool tableexiste(string nomtable)
        {
            try
            {
                BRIDATOBddJet Pbdd = new BRIDATOBddJet(this);
                Pbdd.ExecClose("SELECT TOP 1 1 from " + nomtable);
                return true;
            }
            catch { }
            return false;
        }

        internal override bool creetabledepuismodele(string tablesource, string tabledestination)
        {
            // Always throws for this connection type.
            throw new BRIDATO.Util.BRIDATOException("Methode creetabledepuismodele non gérée en Jet");
        }

        /// <summary>
        /// Both lock calls do nothing on this connection.
        /// </summary>
        internal override void locktable(BRIDATOBddCnx.TableLock[] locks)
        {
        }

        internal override void unlocktable(BRIDATOBddCnx.TableLock[] unlocks)
        {
        }

        /// <summary>
        /// Engine calls do nothing here. getEngine returns an empty string and setEngine reports
        /// success.
        /// </summary>
        internal override string getEngine(string snomtable)
        {
            return "";
        }

        internal override bool setEngine(string snomtable, string engine)
        {
            return true;
        }
    } //end class
} //end namespace

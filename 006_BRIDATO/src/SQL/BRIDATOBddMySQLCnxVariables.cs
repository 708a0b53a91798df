/*
 * Server-side helpers called through the base connection class: a cache of server variables, the
 * connection id, table locks, engine changes, table copy, rename and creation, escaping, server
 * time and user accounts. Every helper sends SQL through a BRIDATOBddMySQL command built on this
 * connection. Rows are read with Exec followed by Suivant and Col, and statements without results
 * go through ExecClose. Two caches live on the instance, the variables dictionary and
 * _versionBase, and both are filled on first read. Most helpers check isConnecte first and turn
 * errors into an empty or false result, while table creation and copy wrap errors in a
 * BRIDATOException instead.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using BRIDATO.Util;
using MySqlConnector;
using System.Data.OleDb;
using System.Data.Odbc;
using BRIDATO.Log;
using Excel = Microsoft.Office.Interop.Excel;

namespace BRIDATO.SQL
{
    /// <summary>
    /// Connection MySQL
    /// </summary>
    public partial class BRIDATOBddMySQLCnx : BRIDATOBddCnx
    {

        /// <summary>
        /// version base de donnée 
        /// </summary>
        int? _versionBase = null;

        /// <summary>
        /// Les variables de la base de donnée
        /// [ VARIABLE_NAME ] - [ VARIABLE_VALUE ]
        /// </summary>
        Dictionary<string, string> variables;

        /// <summary>
        /// Initialise la table de variable de la base de donnée
        /// </summary>
        void initialiseVariables()
        {
            // A new dictionary replaces the old one before the query, so a failed or empty SHOW
            // VARIABLES leaves an empty cache rather than stale values.
            variables = new Dictionary<string, string>();
            BRIDATOBddMySQL cmd = new BRIDATOBddMySQL(this);
            if (cmd.Exec("show variables;"))
            {
                while (cmd.Suivant())
                {
                    // Names and values are both lowercased, so lookups must lower the name, and
                    // callers get lowercased values: a server value "ON" is returned as "on".
                    variables.Add(cmd.Col(0).ToLower(), cmd.Col(1).ToLower());
                }
            }
        }


        /// <summary>
        /// Returne la valeur d'une variable de la base de donnée 
        /// </summary>
        /// <param name="nomvariable">nom de la variable</param>
        /// <returns>Valeur de la variable</returns>
        public override string getVariable(string nomvariable)
        {
            string resultat = "";
            // A name not in the cache triggers a full reload, so a name the server does not know
            // costs one SHOW VARIABLES on every call and still returns "".
            if (variables == null || variables.ContainsKey(nomvariable.ToLower()) == false)
            {
                initialiseVariables();
            }
            if (variables.ContainsKey(nomvariable.ToLower()))
            {
                resultat = variables[nomvariable.ToLower()];
            }
            return resultat;
        }


        /// <summary>
        /// Modifie la valeur d'une variable de la base de donnée
        /// </summary>
        /// <param name="nomvariable">nom de la variable</param>
        /// <param name="valeur">valeur</param>
        public override void setVariable(string nomvariable, string valeur)
        {
            using (BRIDATOBddMySQL cmd = new BRIDATOBddMySQL(this))
            {
                // The name and value go into the statement exactly as given, so the value must
                // already be valid SQL text, with quotes included for strings; the cache below is
                // updated only if this statement does not throw.
                cmd.ExecClose("set @@" + nomvariable + "=" + valeur + ";");
            }
            // The cache stores the caller's value as written, neither lowercased nor read back
            // from the server, so after setting "OFF", getVariable returns "OFF" until the next
            // reload.
            if (variables == null) { initialiseVariables(); }
            if (variables.ContainsKey(nomvariable.ToLower()))
            {
                variables[nomvariable.ToLower()] = valeur;
            }
            else
            {
                variables.Add(nomvariable.ToLower(), valeur);
            }
        }


        /// <summary>
        /// retours l'id de connexion 
        /// </summary>
        public long getIdConnection()
        {
            long id = 0;

            // Returns 0 without querying when the ping fails; an error during the query also
            // leaves the result at 0.
            if (isConnecte() == false) { return 0; }
            try
            {
                using (BRIDATOBddMySQL cmd = new BRIDATOBddMySQL(this))
                {
                    if (cmd.Exec("SELECT CONNECTION_ID();"))
                    {
                        while (cmd.Suivant())
                        {
                            // One row is expected; if several came back, the last one would win.
                            id = Convert.ToInt64(cmd.Col(0));
                        }
                    }
                }
            }
            catch
            {
            }
            return id;
        }

        /// <summary>
        /// supprime les tables temporaires MYSQL
        /// </summary>
        internal override void supprimetableBck()
        {
            if (isConnecte() == false) { return; }
            try
            {
                using (BRIDATOBddMySQL nCmd = new BRIDATOBddMySQL(this))
                {
                    // The backslash escapes the underscore in the LIKE pattern, so only names
                    // ending in a literal "_bck" match, not names ending in any character followed
                    // by "bck".
                    if (nCmd.Exec("show tables like '%\\_bck';"))
                    {
                        // The names are collected first, so the result set is read to the end
                        // before the same command object runs the drops.
                        List<string> lst = new List<string>();
                        while (nCmd.Suivant())
                        {
                            lst.Add(nCmd.Col(0));
                        }
                        foreach (string tb in lst)
                        {
                            // Tables are dropped one at a time; an error stops the loop and is
                            // swallowed, so some tables may remain with no sign of it.
                            nCmd.ExecClose("drop table " + tb + ";");
                        }
                    }
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// lock de table
        /// </summary>
        /// <param name="locks"></param>
        internal override void locktable(TableLock[] locks)
        {
            try
            {
                string sReq = "LOCK TABLES ";

                foreach (TableLock l in locks)
                {
                    // Each entry adds "name [AS alias] WRITE " or "name READ" and then a comma;
                    // with t1 aliased a for writing and t2 for reading, the text becomes "LOCK
                    // TABLES t1 AS a WRITE ,t2 READ," before the trim.
                    sReq += l.snomTable + (String.IsNullOrEmpty(l.snomAlias) ? "" : " AS " + l.snomAlias) + (l.write ? " WRITE " : " READ") + ",";
                }
                // Removes the final comma; with an empty array it removes the trailing space
                // instead, leaving "LOCK TABLES" alone, which the server rejects and the catch
                // hides.
                sReq = sReq.Substring(0, sReq.Length - 1);

                using (BRIDATOBddMySQL nCmd = new BRIDATOBddMySQL(this))
                {
                    // Errors are swallowed, so callers get no sign that the locks were not taken.
                    nCmd.ExecClose(sReq);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// unlock table
        /// </summary>
        internal override void unlocktable(TableLock[] unlocks)
        {
            try
            {
                using (BRIDATOBddMySQL nCmd = new BRIDATOBddMySQL(this))
                {
                    // The argument is not read; UNLOCK TABLES releases every table lock held by
                    // this session.
                    nCmd.ExecClose("UNLOCK TABLES ");
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// retournne egine d'une table
        /// </summary>
        /// <param name="psnomtable">nom de la table</param>
        /// <returns></returns>
        internal override string getEngine(string psnomtable)
        {
            if (isConnecte() == false) { return ""; }
            try
            {
                using (BRIDATOBddMySQL nCmd = new BRIDATOBddMySQL(this))
                {
                    // The schema is the inherited database name, so this reads the engine of the
                    // table in the database this connection was opened on.
                    if (nCmd.Exec("SELECT ENGINE FROM information_schema.`TABLES` where table_schema= " + new BRIDATO.Util.BRIDATOChaineSQL(this).Quote(database) + " and table_name=" + new BRIDATO.Util.BRIDATOChaineSQL(this).Quote(psnomtable) + ";"))
                    {
                        // Only the first row is read; a lost connection or any error returns ""
                        // instead.
                        nCmd.Suivant();
                        return nCmd.Col(0);
                    }
                }
            }
            catch
            {
            }
            return "";
        }


        /// <summary>
        /// Change l'engine d'une table
        /// </summary>
        /// <param name="psnomtable"> nom table</param>
        /// <param name="sengine">nom du moteur</param>
        internal override bool setEngine(string psnomtable, string sengine)
        {
            if (isConnecte() == false) { return false; }
            try
            {
                using (BRIDATOBddMySQL nCmd = new BRIDATOBddMySQL(this))
                {
                    // True means the ALTER ran without an exception; changing the engine makes the
                    // server rebuild the table, so the call may take a long time on large tables.
                    nCmd.ExecClose("ALTER TABLE " + psnomtable + " ENGINE=" + sengine);
                }
                return true;
            }
            catch
            {
            }
            return false;
        }



        /// <summary>
        /// rename d'une table
        /// </summary>
        /// <param name="tablesource"></param>
        /// <param name="tabledestination"></param>
        internal override bool renameTable(string tablesource, string tabledestination)
        {
            if (isConnecte() == false) { return false; }
            try
            {
                using (BRIDATOBddMySQL nCmd = new BRIDATOBddMySQL(this))
                {
                    // A missing source returns false before anything is dropped.
                    if (tableexiste(tablesource) == false) { return false; }
                    // An existing destination table is dropped first so that the rename does not
                    // fail on the name; if the rename then fails, the destination is already gone
                    // and false is returned.
                    nCmd.ExecClose("DROP TABLE IF EXISTS " + tabledestination + ";");
                    nCmd.ExecClose("ALTER TABLE " + tablesource + " RENAME " + tabledestination + ";");
                }
                return true;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// génération requête de création de table
        /// </summary>
        /// <param name="snomtable">nom de la table à créer</param>
        /// <param name="tabrubrique">rubriques de la table</param>
        /// <param name="tabindex">index de la table</param>
        /// <param name="taboption">options de la table</param>
        internal override bool genererequeteCreatetable(string snomtable, BRIDATODescriptionModele.rubrique[] tabrubrique, BRIDATODescriptionModele.index[] tabindex = null, BRIDATODescriptionModele.option[] taboption = null)
        {
            if (isConnecte() == false) { return false; }
            try
            {
                using (BRIDATOBddMySQL nCmd = new BRIDATOBddMySQL(this))
                {
                    //créer la table de destination
                    string req = "CREATE TABLE " + snomtable + " (";
                    // Columns whose definition is empty are left out of the statement.
                    foreach (var rub in tabrubrique)
                    {
                        if (!string.IsNullOrEmpty(rub.definition))
                        {
                            req += rub.nom + " " + rub.definition + " ,";
                        }
                    }
                    if (tabindex != null)
                    {
                        foreach (var ix in tabindex)
                        {
                            if (!string.IsNullOrEmpty(ix.definition))
                            {
                                req += " " + ix.definition + " ,";
                            }
                        }
                    }
                    // Every column and index adds a trailing comma, which is swapped here for the
                    // closing parenthesis; with id "int" and nom "varchar(20)" the text becomes
                    // "CREATE TABLE t (id int ,nom varchar(20) )".
                    if (req.Substring(req.Length - 1, 1) == ",")
                    {
                        req = req.Substring(0, req.Length - 1) + ")";
                    }

                    if (taboption != null)
                    {
                        foreach (var o in taboption)
                        {
                            if (!string.IsNullOrEmpty(o.valeur))
                            {
                                // Options follow the closing parenthesis as "nom = valeur"; an
                                // option ENGINE with value InnoDB appends " ENGINE = InnoDB", and
                                // options with an empty value are left out.
                                req += " " + o.nom + " = " + o.valeur;
                            }
                        }
                    }
                    req += ";";
                    nCmd.ExecClose(req);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Unlike most helpers here, a failure is reported as a BRIDATOException naming the
                // table and carrying the server message, not as a false result.
                throw new BRIDATOException("Erreur lors de la création de la table " + snomtable + ".\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Copie d'une table avec filtre sur les rubriques
        /// </summary>
        /// <param name="tablesource">table source</param>
        /// <param name="tabledestination">table destination</param>
        /// <param name="tabrubrique"> liste des rubriques à copier</param>
        internal override bool copietable(string tablesource, string tabledestination, string[] tabrubrique)
        {
            try
            {
                // An empty column list copies whole rows with SELECT *, so both tables need the
                // same column count and order.
                if (tabrubrique.Length == 0)
                {
                    try
                    {
                        // INSERT IGNORE skips rows that would break a unique or primary key in the
                        // destination instead of stopping the copy, so rows already there are
                        // kept.
                        string req = "INSERT IGNORE INTO " + tabledestination + " SELECT * FROM " + tablesource;
                        using (BRIDATOBddMySQL nCmd = new BRIDATOBddMySQL(this))
                        {
                            nCmd.ExecClose(req);
                        }
                    }
                    catch
                    {
                        throw;
                    }

                    return true;
                }
                string lstrubrique = "";
                foreach (string rub in tabrubrique)
                {
                    lstrubrique += rub + ",";
                }
                // The same list, for example "id,nom", names both the target columns and the
                // selected columns, so source and destination must both have those columns under
                // the same names.
                lstrubrique = lstrubrique.Substring(0, lstrubrique.Length - 1);
                string req2 = "INSERT IGNORE INTO " + tabledestination + " (" + lstrubrique + ") SELECT " + lstrubrique + " FROM " + tablesource;
                using (BRIDATOBddMySQL nCmd = new BRIDATOBddMySQL(this))
                {
                    nCmd.ExecClose(req2);
                }
                return true;
            }
            catch (Exception ex)
            {
                throw new BRIDATOException("Erreur lors de la copie de la table " + tablesource + " vers la table " + tabledestination + ".\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// retour longueur d'une chaine de rubrique
        /// </summary>
        /// <param name="sRubrique"></param>
        /// <returns></returns>
        internal override string getSizeRubrique(string sRubrique)
        {
            // Returns SQL text to embed in a query, not a length; for a column nom it gives
            // "length(nom)", which MySQL evaluates as a byte count.
            return "length(" + sRubrique + ")";
        }


        /// <summary>
        /// retours now
        /// </summary>
        /// <returns></returns>
        internal override string getNow()
        {
            // Also SQL text, evaluated when the query runs, so the time comes from the server
            // clock.
            return "now()";
        }


        /// <summary>
        /// Récupère la version de la base de données en cours
        /// </summary>
        public override int getVersionBase(bool pbrefresh = false)
        {
            // pbrefresh clears the cache so that the lines below read the parametre table again.
            if (pbrefresh == true) { _versionBase = null; }
            if (_versionBase != null)
            {
                // The cached value was stored through Convert.ToInt16, so it always passes this
                // conversion.
                return Convert.ToInt16(_versionBase);
            }

            // With no connection the result is 0 and the cache stays empty, so a later call
            // queries again.
            if (isConnecte() == false) { return 0; }

            try
            {
                using (BRIDATOBddMySQL cmd = new BRIDATOBddMySQL(this))
                {
                    if (cmd.Exec("SELECT PAR_VAL from parametre where par_section='VERSION' and par_entree = 'VERSION_BASE' LIMIT 1;"))
                    {
                        while (cmd.Suivant())
                        {
                            // A non-numeric value or one outside the Int16 range throws here and
                            // is swallowed, leaving the cache as it was.
                            _versionBase = Convert.ToInt16(cmd.Col(0));
                        }
                    }
                }
            }
            catch
            {
            }
            // When no row was found, _versionBase is still null and Convert.ToInt16 turns that
            // null into 0, so 0 is returned and the next call queries again.
            return Convert.ToInt16(_versionBase);
        }


        /// <summary>
        /// valide les characteres speciaux
        /// </summary>
        /// <param name="psMot"></param>
        /// <returns></returns>
        public override string valideCharacteres(string psMot)
        {
            // Backslashes are doubled first, since doing it later would also double the
            // backslashes added by the following replacements; for l'a\b the result is l''a\\b.
            string escaped = psMot.Replace("\\", @"\\");
            // Single quotes are doubled rather than escaped with a backslash; MySQL reads both
            // forms as one quote inside a quoted string.
            escaped = escaped.Replace("'", "''");
            escaped = escaped.Replace("\"", "\\\"");
            escaped = escaped.Replace("\0", "\\0");
            escaped = escaped.Replace("\x13", "\\r");
            escaped = escaped.Replace("\x10", "\\n");
            escaped = escaped.Replace("\x08", "\\b");
            escaped = escaped.Replace("\t", "\\t");
            return escaped;
        }


        /// <summary>
        /// teste l'existence d'une table
        /// </summary>
        /// <param name="nomtable">nom de la table</param>
        /// <returns></returns>
        internal override bool tableexiste(string nomtable)
        {
            try
            {
                using (BRIDATOBddMySQL nCmd = new BRIDATOBddMySQL(this))
                {
                    // Existence is tested by reading one row, so any error, whether a missing
                    // table, a lost connection or missing rights, gives false.
                    nCmd.ExecClose("SELECT 1 from " + nomtable + " LIMIT 1;");
                }
                return true;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        ///  creation des tables depuis le model depuis model
        /// </summary>
        /// <param name="tablesource"></param>
        /// <param name="tabledestination"></param>
        internal override bool creetabledepuismodele(string tablesource, string tabledestination)
        {
            try
            {
                //recuperation model sur tablesource
                string reqcreate = "";
                
                using (BRIDATOBddMySQL nCmd = new BRIDATOBddMySQL(this))
                {
                    // SHOW CREATE TABLE returns the table name in column 0 and the full CREATE
                    // statement in column 1, which is the one kept.
                    if (nCmd.Exec("SHOW CREATE TABLE " + tablesource))
                    {
                        while (nCmd.Suivant())
                        {
                            reqcreate = nCmd.Col(1);
                        }
                    }
                    if (string.IsNullOrEmpty(reqcreate) == false)
                    {
                        // The statement starts with the source name in backquotes; replacing that
                        // header with the destination name creates a new table with the same
                        // columns, indexes and options. For source client and destination
                        // client_bck, "CREATE TABLE `client` (" becomes "CREATE TABLE client_bck
                        // (".
                        string entete = "CREATE TABLE `" + tablesource + "`";
                        int pos = reqcreate.IndexOf(entete, StringComparison.OrdinalIgnoreCase);
                        // If the header is not found, the statement runs unchanged and tries to
                        // create the source table again; the resulting error is swallowed and
                        // false is returned.
                        if (pos >= 0)
                        {
                            reqcreate = reqcreate.Substring(0, pos) + "CREATE TABLE " + tabledestination + reqcreate.Substring(pos + entete.Length);
                        }
                        nCmd.ExecClose(reqcreate);
                        return true;
                    }
                }
            }
            catch { }
            // False covers both an empty definition and any error.
            return false;

        }



        /// <summary>
        /// retourne la Date TIme du serveur
        /// </summary>
        /// <returns></returns>
        public override DateTime getDateHeureServer()
        {
            // Local machine time is the result when Exec reports failure or no row comes back;
            // exceptions from the command are not caught here.
            DateTime result = DateTime.Now;

            using (BRIDATOBddMySQL cmd = new BRIDATOBddMySQL(this))
            {
                //http://dev.mysql.com/doc/refman/5.5/en/date-and-time-functions.html#function_now 
                //http://dev.mysql.com/doc/refman/5.6/en/date-and-time-functions.html#function_sysdate
                if (cmd.Exec("Select CURDATE() + 0 , CURTIME() + 0;"))
                {
                    while (cmd.Suivant())
                    {
                        // Adding 0 in the query makes MySQL return the date as a YYYYMMDD number
                        // and the time as an HHMMSS number, possibly with a fractional part, which
                        // avoids locale-dependent text.
                        string sDate = cmd.Col(0);
                        string sHeure = cmd.Col(1);
                        // Any fractional seconds after the dot are dropped.
                        sHeure = sHeure.Split('.')[0];
                        // A time before ten o'clock loses its leading zero as a number, so 93005
                        // is padded to 093005, keeping the fixed 14-digit layout the date parser
                        // expects.
                        if (sHeure.Length < 6) { sHeure = sHeure.PadLeft(6, '0'); }
                        result = BRIDATODate.DateChaineVersDateTime(sDate + sHeure, BRIDATODate.Format.AAAAMMJJHHMMSS);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Création ou modification d'un utilisateur 
        /// </summary>
        /// <param name="login">Utilisateur à modifier</param>
        /// <param name="spass">Mot de passe à paramétrer</param>
        public void creerUtilisateur(string login, string spass)
        {
            // A blank login is refused before any statement runs.
            if (string.IsNullOrWhiteSpace(login))
            {
                throw new BRIDATO.Util.BRIDATOException("Impossible de créer un utilisateur vide!");
            }

            // ADMIN is matched without regard to case and mapped to root, as in Connect; user and
            // password are both lowercased, so the account set up here matches the lowered values
            // that Connect sends.
            string susertmp = login.ToUpper() == "ADMIN" ? "root" : login.ToLower();
            string spasstmp = spass.ToLower();

            BRIDATOChaineSQL csql = new BRIDATOChaineSQL(this);
            using (BRIDATOBddMySQL cmd = new BRIDATOBddMySQL(this))
            {
                // For root, the stored password is updated directly in mysql.user, and full rights
                // are granted on several host forms.
                if (susertmp == "root")
                {
                    //pour root on force le mot de passe
                    cmd.ExecClose("UPDATE mysql.user set password=password(" + csql.Quote(spasstmp) + ") where user='root';");

                    cmd.ExecClose("GRANT ALL ON *.* TO " + csql.Quote(susertmp) + "@'localhost' IDENTIFIED BY " + csql.Quote(spasstmp) + ";");
                    cmd.ExecClose("GRANT ALL ON *.* TO " + csql.Quote(susertmp) + "@'%' IDENTIFIED BY " + csql.Quote(spasstmp) + ";");
                    cmd.ExecClose("GRANT ALL ON *.* TO " + csql.Quote(susertmp) + "@'::1' IDENTIFIED BY " + csql.Quote(spasstmp) + ";");
                    cmd.ExecClose("GRANT ALL ON *.* TO " + csql.Quote(susertmp) + "@'127.0.01' IDENTIFIED BY " + csql.Quote(spasstmp) + ";");
                }
                else
                {
                    // Accounts for localhost and any host are created before the grants below,
                    // which refer to these accounts; IF NOT EXISTS lets a repeat call for the same
                    // login pass this step.
                    cmd.ExecClose("CREATE USER IF NOT EXISTS " + csql.Quote(susertmp) + "@'localhost' IDENTIFIED BY " + csql.Quote(spasstmp) + ", " + csql.Quote(susertmp) + "@'%' IDENTIFIED BY " + csql.Quote(spasstmp) + " ;");

                    // Logins containing this marker get full rights on every database, as root
                    // does; all other logins get only the restricted set below.
                    if (susertmp.IndexOf("acdsys") >= 0)
                    {
                        //me donne tous les droits
                        cmd.ExecClose("GRANT ALL ON *.* TO " + csql.Quote(susertmp) + "@'localhost' IDENTIFIED BY " + csql.Quote(spasstmp) + ";");
                        cmd.ExecClose("GRANT ALL ON *.* TO " + csql.Quote(susertmp) + "@'%' IDENTIFIED BY " + csql.Quote(spasstmp) + ";");
                        cmd.ExecClose("GRANT ALL ON *.* TO " + csql.Quote(susertmp) + "@'::1' IDENTIFIED BY " + csql.Quote(spasstmp) + ";");
                        cmd.ExecClose("GRANT ALL ON *.* TO " + csql.Quote(susertmp) + "@'127.0.01' IDENTIFIED BY " + csql.Quote(spasstmp) + ";");
                    }
                    else
                    {
                        // The restricted rights cover only the database this connection is opened
                        // on, taken from the inherited database name.
                        string dbtmp = this.database;
                        cmd.ExecClose("GRANT USAGE,EXECUTE ON *.* TO " + csql.Quote(susertmp) + "@'localhost' IDENTIFIED BY " + csql.Quote(spasstmp) + ", " + csql.Quote(susertmp) + "@'%' IDENTIFIED BY " + csql.Quote(spasstmp) + " ;");
                        cmd.ExecClose("GRANT  SELECT, INSERT, UPDATE, DELETE, CREATE TEMPORARY TABLES, LOCK TABLES, CREATE VIEW,  DROP, EXECUTE ON " + dbtmp + ".* TO " + csql.Quote(susertmp) + "@'localhost' IDENTIFIED BY " + csql.Quote(spasstmp) + ";");
                        cmd.ExecClose("GRANT  SELECT, INSERT, UPDATE, DELETE, CREATE TEMPORARY TABLES, LOCK TABLES, CREATE VIEW,  DROP, EXECUTE ON " + dbtmp + ".* TO " + csql.Quote(susertmp) + "@'%' IDENTIFIED BY " + csql.Quote(spasstmp) + ";");
                        cmd.ExecClose("GRANT  SELECT, INSERT, UPDATE, DELETE, CREATE TEMPORARY TABLES, LOCK TABLES, CREATE VIEW,  DROP, EXECUTE ON " + dbtmp + ".* TO " + csql.Quote(susertmp) + "@'::1' IDENTIFIED BY " + csql.Quote(spasstmp) + ";");
                        cmd.ExecClose("GRANT  SELECT, INSERT, UPDATE, DELETE, CREATE TEMPORARY TABLES, LOCK TABLES, CREATE VIEW,  DROP, EXECUTE ON " + dbtmp + ".* TO " + csql.Quote(susertmp) + "@'127.0.01' IDENTIFIED BY " + csql.Quote(spasstmp) + ";");
                    }
                }

                // The password is set again on each host form, so an existing account ends up with
                // the new password even when CREATE USER skipped it.
                cmd.ExecClose("SET PASSWORD FOR  " + csql.Quote(susertmp) + "@'127.0.01' = PASSWORD(" + csql.Quote(spasstmp) + ");");
                cmd.ExecClose("SET PASSWORD FOR  " + csql.Quote(susertmp) + "@'%' = PASSWORD(" + csql.Quote(spasstmp) + ");");
                cmd.ExecClose("SET PASSWORD FOR  " + csql.Quote(susertmp) + "@'localhost' = PASSWORD(" + csql.Quote(spasstmp) + ");");
                cmd.ExecClose("SET PASSWORD FOR  " + csql.Quote(susertmp) + "@'::1' = PASSWORD(" + csql.Quote(spasstmp) + ");");
                // Reloads the grant tables, which the direct update of mysql.user for root needs
                // before it takes effect.
                cmd.ExecClose("flush privileges;");
            }
        }

    }
}

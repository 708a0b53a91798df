/*
 * Static helpers for string-built MySQL queries run through ACDSQL. They escape values placed in
 * quoted literals and parse column text into dates and numbers without depending on culture. They
 * check tables and columns through information_schema, read single settings from the parametre
 * table, and build SQL expressions that turn amount columns into two-decimal euros based on the
 * column type. Most helpers come in two forms: one opens and disposes its own ACDSQL on a
 * connection, the other runs its queries on an ACDSQL passed in. PAR_LONG_CPT and column metadata
 * are cached for the whole process, keyed by active database name, and nothing here removes cache
 * entries.
 */
using BRIDATO.SQL;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats;
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Threading;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.Sql
{
    internal static class SqlUtils
    {
        // ------------------------------------------------------------
        // Caches process-wide (clé = base de données)
        // ------------------------------------------------------------
        private static readonly ConcurrentDictionary<string, int> _cacheParLongCpt
            = new ConcurrentDictionary<string, int>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Keyed by MetaKey ("db|table|column") and matched without regard to case. A lookup for a
        /// column that does not exist is also stored, with an empty type, so a column added later
        /// stays unknown until the process restarts.
        /// </summary>
        private static readonly ConcurrentDictionary<string, ColMeta> _cacheMeta
            = new ConcurrentDictionary<string, ColMeta>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Holds the lowercased DATA_TYPE and NUMERIC_SCALE (0 when NULL) that ExpressionMontant
        /// uses to pick a conversion.
        /// </summary>
        private sealed class ColMeta
        {
            public string DataType;   // information_schema.DATA_TYPE lower
            public int NumericScale;  // NUMERIC_SCALE (ou 0)
        }

        /// <summary>
        /// The result is meant to go between single quotes. "l'an" becomes "l''an" and "a\b"
        /// becomes "a\\b", because MySQL treats backslash as an escape inside string literals by
        /// default. Null gives an empty string, so a null value is compared against ''.
        /// </summary>
        public static string EchappeSql(string valeur)
        {
            if (valeur == null) return string.Empty;
            return valeur.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// The invariant culture keeps Gregorian digits whatever the thread culture is. The time
        /// part is dropped, which suits the DATE('...') comparisons in EstDebutExercice.
        /// </summary>
        public static string DateSql(DateTime date)
        {
            // Format SQL calendaire
            return date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Conversion BIT (MySQL) vers bool.
        /// </summary>
        public static bool BitToBool(string bit)
        {
            // Null or empty text counts as false. The text "1" or "0" is read directly. Otherwise
            // only a first character whose code is 1 (a BIT column returned as a raw byte) gives
            // true, so "O" or "true" give false.
            if (string.IsNullOrEmpty(bit))
                return false;

            if (bit == "1") return true;
            if (bit == "0") return false;

            return (int)bit[0] == 1;
        }

        /// <summary>
        /// Conversion BIT (MySQL) vers bool.
        /// </summary>
        public static bool BitToBool(int bit)
        {
            // Any nonzero value, including negatives, counts as true.
            return bit != 0;
        }

        /// <summary>
        /// An empty, blank or unparseable value returns DateTime.MinValue, which callers such as
        /// LireBornesExercices01 receive as "no date". The exact ISO forms MySQL produces are tried
        /// before any looser parsing.
        /// </summary>
        public static DateTime ColDate(this ACDSQL sql, int index)
        {
            string raw = sql.Col(index);
            if (string.IsNullOrWhiteSpace(raw))
                return DateTime.MinValue;

            raw = raw.Trim();

            // Formats fréquents côté MySQL
            DateTime d;
            // With AssumeLocal, text that has no offset is read as local time.
            if (DateTime.TryParseExact(raw,
                                      new[] { "yyyy-MM-dd", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-ddTHH:mm:ss" },
                                      CultureInfo.InvariantCulture,
                                      DateTimeStyles.AssumeLocal,
                                      out d))
                return d;

            // Fallback FR
            if (DateTime.TryParseExact(raw,
                                      new[] { "dd/MM/yyyy", "dd/MM/yyyy HH:mm:ss" },
                                      CultureInfo.GetCultureInfo("fr-FR"),
                                      DateTimeStyles.AssumeLocal,
                                      out d))
                return d;

            // Dernier recours : parse "classique" (moins prédictible)
            if (DateTime.TryParse(raw, CultureInfo.GetCultureInfo("fr-FR"), DateTimeStyles.AssumeLocal, out d))
                return d;

            // Reached only when fr-FR parsing rejects the text, for example a month-first form
            // whose second number is above 12.
            if (DateTime.TryParse(raw, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out d))
                return d;

            return DateTime.MinValue;
        }

        /// <summary>
        /// Blank or unparseable text gives 0.0, so a missing value cannot be told apart from zero.
        /// "12.5" is read in invariant culture, while "12,5" skips that step and gives 12.5 through
        /// fr-FR.
        /// </summary>
        public static double ColDouble(this ACDSQL sql, int index)
        {
            string raw = sql.Col(index);
            if (string.IsNullOrWhiteSpace(raw))
                return 0.0;

            double d;
            // NumberStyles.Any also accepts thousands separators, so a value with a comma and no
            // dot skips the invariant parse and is read in fr-FR: "1,234" gives 1.234.
            if ((raw.IndexOf(',') < 0 || raw.IndexOf('.') >= 0)
                && double.TryParse(raw, NumberStyles.Any, CultureInfo.InvariantCulture, out d))
                return d;

            // fallback fr-FR
            if (double.TryParse(raw, NumberStyles.Any, CultureInfo.GetCultureInfo("fr-FR"), out d))
                return d;

            return 0.0;
        }

        /// <summary>
        /// Removes ordinary, non-breaking and narrow non-breaking spaces used as thousands
        /// separators, then picks the decimal separator from the dots and commas that remain. Blank
        /// input and input that cannot be parsed give 0m.
        /// </summary>
        public static decimal ColDecimalSafe(this ACDSQL sql, int index)
        {
            string raw = sql.Col(index);
            if (string.IsNullOrWhiteSpace(raw))
                return 0m;

            raw = raw.Trim();

            // normaliser espaces comme séparateur de milliers (espace insécable ou normal)
            string s = raw.Replace("\u00A0", " ").Replace("\u202F", " ").Replace(" ", "");

            bool hasDot = s.IndexOf('.') >= 0;
            bool hasComma = s.IndexOf(',') >= 0;

            // Décide un séparateur décimal si les deux existent
            if (hasDot && hasComma)
            {
                // dernier séparateur rencontré = décimal
                int lastDot = s.LastIndexOf('.');
                int lastComma = s.LastIndexOf(',');

                // When both separators appear, the later one is the decimal mark. "1.234,56" has
                // its last comma after its last dot, so the dots are removed and fr-FR reads
                // "1234,56" as 1234.56. "1,234.56" loses its commas and is read in invariant
                // culture as 1234.56.
                if (lastDot > lastComma)
                {
                    // . décimal, , milliers
                    s = s.Replace(",", "");
                    decimal d;
                    if (decimal.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out d))
                        return d;
                }
                else
                {
                    // , décimal, . milliers
                    s = s.Replace(".", "");
                    decimal d;
                    if (decimal.TryParse(s, NumberStyles.Any, CultureInfo.GetCultureInfo("fr-FR"), out d))
                        return d;
                }

                // When both separators are present and the chosen reading fails, the other culture
                // is not tried.
                return 0m;
            }

            // Un seul séparateur -> on tente selon culture usuelle, puis la culture inverse
            if (hasComma && !hasDot)
            {
                // probable décimal fr : 12,34
                decimal d1;
                // A comma alone is read first as a French decimal mark, so "12,34" gives 12.34.
                // Only if that fails are commas turned into dots and parsed in invariant culture.
                if (decimal.TryParse(s, NumberStyles.Any, CultureInfo.GetCultureInfo("fr-FR"), out d1))
                    return d1;

                // sinon remplacer la virgule par un point et parser en invariant
                string s2 = s.Replace(",", ".");
                decimal d2;
                if (decimal.TryParse(s2, NumberStyles.Any, CultureInfo.InvariantCulture, out d2))
                    return d2;

                return 0m;
            }

            // dot ou aucun séparateur -> invariant d'abord
            decimal d0;
            // NumberStyles.Any also allows signs, currency symbols, parentheses and exponents, so
            // "1E3" gives 1000.
            if (decimal.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out d0))
                return d0;

            // fallback fr
            decimal dfr;
            if (decimal.TryParse(s, NumberStyles.Any, CultureInfo.GetCultureInfo("fr-FR"), out dfr))
                return dfr;

            return 0m;
        }

        /// <summary>
        /// Opens a short-lived ACDSQL. The result is an empty string when no database is selected,
        /// because DATABASE() is then NULL.
        /// </summary>
        public static string LireBaseActive(BRIDATOBddMySQLCnx cnx)
        {
            using (var sql = new ACDSQL(cnx))
            {
                return LireBaseActive(sql);
            }
        }

        public static string LireBaseActive(ACDSQL sql)
        {
            sql.Exec("SELECT DATABASE();");
            if (!sql.Suivant())
                return "";
            return sql.Col(0) ?? "";
        }

        /// <summary>
        /// Looks the table up in the current schema. When no schema is selected, it falls back to
        /// SHOW TABLES LIKE, where "_" and "%" in the name act as LIKE wildcards.
        /// </summary>
        public static bool TableExiste(BRIDATOBddMySQLCnx cnx, string table)
        {
            if (string.IsNullOrWhiteSpace(table))
                return false;

            using (var sql = new ACDSQL(cnx))
            {
                // récupère le schéma courant
                sql.Exec("SELECT DATABASE();");
                string db = sql.Suivant() ? (sql.Col(0) ?? "") : "";

                // fallback : si schéma inconnu, essayer une requête SHOW (peut marcher selon contexte)
                if (string.IsNullOrWhiteSpace(db))
                {
                    sql.Exec("SHOW TABLES LIKE '" + EchappeSql(table) + "';");
                    return sql.Suivant();
                }

                // requête info schema (plus fiable)
                string req =
                    "SELECT 1 " +
                    "FROM information_schema.TABLES " +
                    "WHERE TABLE_SCHEMA = '" + EchappeSql(db) + "' " +
                    "  AND TABLE_NAME = '" + EchappeSql(table) + "' " +
                    "LIMIT 1;";

                // True as soon as one matching row exists.
                sql.Exec(req);
                return sql.Suivant();
            }
        }

        /// <summary>
        /// Filters on DATABASE() inside the query instead of reading the schema first. A null
        /// ACDSQL gives false and a null table name is compared as ''. COUNT(*) always returns one
        /// row, so the result depends on the count being positive.
        /// </summary>
        public static bool TableExiste(ACDSQL sql, string table)
        {
            if (sql == null) return false;
            string req =
        "SELECT COUNT(*) FROM information_schema.TABLES " +
        "WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = '" + EchappeSql(table ?? "") + "';";
            sql.Exec(req);
            if (!sql.Suivant()) return false;
            return sql.ColInt(0) > 0;
        }

        /// <summary>
        /// Opens its own ACDSQL and counts matching columns in the current schema. A null table or
        /// column name is compared as ''.
        /// </summary>
        public static bool ColonneExiste(BRIDATOBddMySQLCnx cnx, string table, string colonne)
        {
            using (var sql = new ACDSQL(cnx))
            {
                // requête info schema (sans backticks)
                string req =
                    "SELECT COUNT(*) " +
                    "FROM information_schema.COLUMNS " +
                    "WHERE TABLE_SCHEMA = DATABASE() " +
                    "  AND TABLE_NAME = '" + EchappeSql(table ?? "") + "' " +
                    "  AND COLUMN_NAME = '" + EchappeSql(colonne ?? "") + "';";

                sql.Exec(req);

                if (!sql.Suivant())
                    return false;

                return sql.ColInt(0) > 0;
            }
        }

        /// <summary>
        /// Same check as the connection overload, but it runs the query on the caller's ACDSQL. A
        /// null ACDSQL gives false.
        /// </summary>
        public static bool ColonneExiste(ACDSQL sql, string table, string colonne)
        {
            if (sql == null) return false;

            string req =
                "SELECT COUNT(*) FROM information_schema.COLUMNS " +
                "WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = '" + EchappeSql(table ?? "") + "' " +
                "AND COLUMN_NAME = '" + EchappeSql(colonne ?? "") + "';";

            sql.Exec(req);
            if (!sql.Suivant()) return false;

            return sql.ColInt(0) > 0;
        }

        public static int LireParLongCpt(BRIDATOBddMySQLCnx cnx, int defaut = 8)
        {
            using (var sql = new ACDSQL(cnx))
            {
                return LireParLongCpt(sql, defaut);
            }
        }

        /// <summary>
        /// The cache key is the active database name, or "?" when none is selected, so all
        /// connections without a database share one entry. The first call for a key reads
        /// parametre. A zero or negative value, no row, or any exception falls back to defaut, and
        /// that fallback is cached too. Later calls then return the first stored value even if they
        /// pass a different defaut.
        /// </summary>
        public static int LireParLongCpt(ACDSQL sql, int defaut = 8)
        {
            var db = LireBaseActive(sql);
            var key = string.IsNullOrWhiteSpace(db) ? "?" : db;

            if (_cacheParLongCpt.TryGetValue(key, out var cached))
                return cached;

            int val = defaut;

            try
            {
                sql.Exec("SELECT PAR_LONG_CPT FROM parametre LIMIT 1;");
                if (sql.Suivant())
                {
                    int x = sql.ColInt(0);
                    if (x > 0) val = x;
                }
            }
            catch
            {
                val = defaut;
            }

            // When two threads miss the cache at the same time, both query and the last write
            // wins.
            _cacheParLongCpt[key] = val;
            return val;
        }

        /// <summary>
        /// Not cached, so each call queries parametre. Only a failing Exec is caught. No row gives
        /// defaut, while a NULL column becomes "" and then false rather than defaut.
        /// </summary>
        public static bool LireParRetirerCts(BRIDATOBddMySQLCnx cnx, bool defaut = false)
        {
            if (cnx == null) return defaut;

            using (var sql = new ACDSQL(cnx))
            {
                try
                {
                    sql.Exec("SELECT PAR_RETIRER_CTS FROM parametre LIMIT 1;");
                }
                catch
                {
                    return defaut;
                }

                if (!sql.Suivant()) return defaut;

                // utilitaire du projet : BitToBool(string)
                return SqlUtils.BitToBool(sql.Col(0) ?? "");
            }
        }

        /// <summary>
        /// After trimming, matches only the exact codes "40" and "41". "401" or "4100" give false.
        /// </summary>
        public static bool EstCollectif4041(string cpt)
        {
            if (string.IsNullOrWhiteSpace(cpt))
                return false;

            cpt = cpt.Trim();

            return cpt == "40" || cpt == "41";
        }

        /// <summary>
        /// A null database becomes "?". LireBaseActive returns "" rather than null, so with no
        /// database selected the key starts with "|".
        /// </summary>
        private static string MetaKey(string db, string table, string colonne)
        {
            return (db ?? "?") + "|" + table + "|" + colonne;
        }

        /// <summary>
        /// Queries information_schema only on a cache miss. A column that is not found is stored
        /// with an empty DataType and scale 0, which makes ExpressionMontant use its fallback cast.
        /// </summary>
        private static ColMeta LireMetaColonne(ACDSQL sql, string table, string colonne)
        {
            string db = LireBaseActive(sql);
            string key = MetaKey(db, table, colonne);

            if (_cacheMeta.TryGetValue(key, out var m))
                return m;

            var meta = new ColMeta { DataType = "", NumericScale = 0 };

            string req =
                "SELECT DATA_TYPE, IFNULL(NUMERIC_SCALE,0) " +
                "FROM information_schema.COLUMNS " +
                "WHERE TABLE_SCHEMA = DATABASE() " +
                "  AND TABLE_NAME = '" + EchappeSql(table) + "' " +
                "  AND COLUMN_NAME = '" + EchappeSql(colonne) + "' " +
                "LIMIT 1;";

            sql.Exec(req);
            if (sql.Suivant())
            {
                // Lowercased so the type comparisons in ExpressionMontant match values such as
                // "DOUBLE" or "Int".
                meta.DataType = (sql.Col(0) ?? "").Trim().ToLowerInvariant();
                meta.NumericScale = sql.ColInt(1);
            }

            _cacheMeta[key] = meta;
            return meta;
        }

        /// <summary>
        /// Retourne une expression SQL "montant en euros" normalisée :
        ///  - double/float/real : tel quel
        ///  - int/bigint/etc. : /100
        ///  - decimal/numeric : selon scale -> arrondi à 2 décimales si scale>2, sinon tel quel
        /// </summary>
        public static string ExpressionMontant(ACDSQL sql, string table, string colonneQualifiee, string colonneSansAlias)
        {
            // Checks float types first, then integer types, then the decimal scale. An integer
            // column holding 12345 becomes 123.45. A missing column, an unknown type, or a scale
            // of 0 or 1 gets the plain two-decimal cast.
            var meta = LireMetaColonne(sql, table, colonneSansAlias);

            // double/float/real : déjà en euros
            if (meta.DataType == "double" || meta.DataType == "float" || meta.DataType == "real")
                return "CAST(" + colonneQualifiee + " AS DECIMAL(18,2))";

            // entiers : centimes => /100
            if (meta.DataType == "int" || meta.DataType == "bigint" || meta.DataType == "smallint" ||
                meta.DataType == "mediumint" || meta.DataType == "tinyint")
                return "CAST((" + colonneQualifiee + " / 100.00) AS DECIMAL(18,2))";

            // decimal/numeric selon scale
            if (meta.NumericScale == 2)
                return "CAST(" + colonneQualifiee + " AS DECIMAL(18,2))";

            // Values are first cast to six decimals and then rounded, so a DECIMAL(15,4) value of
            // 10.0050 becomes 10.01. MySQL rounds exact values half away from zero.
            if (meta.NumericScale > 2)
                return "ROUND(CAST(" + colonneQualifiee + " AS DECIMAL(18,6)), 2)";

            // fallback
            return "CAST(" + colonneQualifiee + " AS DECIMAL(18,2))";
        }

        /// <summary>
        /// Opens a short-lived ACDSQL just for the metadata lookup. The returned expression is text
        /// and does not depend on that connection staying open.
        /// </summary>
        public static string ExpressionMontant(BRIDATOBddMySQLCnx cnx, string table, string colonneQualifiee, string colonneSansAlias)
        {
            using (var sql = new ACDSQL(cnx))
            {
                return ExpressionMontant(sql, table, colonneQualifiee, colonneSansAlias);
            }
        }

        /// <summary>
        /// Returns the literal "0" when there is no ACDSQL or the column is absent, so the calling
        /// SELECT still parses and that amount counts as zero. The existence check is not cached
        /// and runs a query on every call.
        /// </summary>
        public static string ExpressionMontantOuZero(ACDSQL sql, string table, string colonneQualifiee, string colonneSansAlias)
        {
            if (sql == null) return "0";

            if (!ColonneExiste(sql, table, colonneSansAlias))
                return "0";

            return ExpressionMontant(sql, table, colonneQualifiee, colonneSansAlias);
        }

        /// <summary>
        /// Variante utilitaire pour les tables à 3 colonnes "pivot/devise/euro" (ex: TMP_EXP_CEP_REQUETE).
        /// priorité : PIVOT -> DEVISE -> EURO.
        /// </summary>
        public static string ExpressionMontantOuZero(
            ACDSQL sql,
            string aliasTable,
            string tableSansAlias,
            string colPiv,
            string colOrg,
            string colEur)
        {
            // The first of the three columns that exists wins, even if its values are zero; the
            // later columns are not looked at. If none exists, the expression is "0".
            if (ColonneExiste(sql, tableSansAlias, colPiv))
                return ExpressionMontant(sql, tableSansAlias, aliasTable + "." + colPiv, colPiv);

            if (ColonneExiste(sql, tableSansAlias, colOrg))
                return ExpressionMontant(sql, tableSansAlias, aliasTable + "." + colOrg, colOrg);

            if (ColonneExiste(sql, tableSansAlias, colEur))
                return ExpressionMontant(sql, tableSansAlias, aliasTable + "." + colEur, colEur);

            return "0";
        }

        /// <summary>
        /// A 1 January date is accepted without any query. Any other date is accepted only if it
        /// equals one of PAR_DEB_EX0..PAR_DEB_EX9, compared on the calendar day. For example, a 1
        /// July start matches only when one of those columns holds that day. If the parametre table
        /// is missing, the result is false.
        /// </summary>
        public static bool EstDebutExercice(ContexteEditionICompte contexte, DateTime dateDebut)
        {
            // 1) Cas rapide et déterministe
            if (dateDebut.Month == 1 && dateDebut.Day == 1)
                return true;

            // 2) Sinon, si la table paramètre existe, on regarde si dateDebut == une date de début d'exercice
            //    (DEB_EX0..DEB_EX9) pour supporter des décalages d'exercice réels.
            if (!SqlUtils.TableExiste(contexte.ConnexionDossier, "parametre"))
                return false;

            string d = SqlUtils.DateSql(dateDebut);

            // NOTE : on compare en "date calendaire" uniquement, pas l'heure.
            string req =
                "SELECT 1 FROM parametre " +
                "WHERE DATE(PAR_DEB_EX0)=DATE('" + d + "') " +
                "   OR DATE(PAR_DEB_EX1)=DATE('" + d + "') " +
                "   OR DATE(PAR_DEB_EX2)=DATE('" + d + "') " +
                "   OR DATE(PAR_DEB_EX3)=DATE('" + d + "') " +
                "   OR DATE(PAR_DEB_EX4)=DATE('" + d + "') " +
                "   OR DATE(PAR_DEB_EX5)=DATE('" + d + "') " +
                "   OR DATE(PAR_DEB_EX6)=DATE('" + d + "') " +
                "   OR DATE(PAR_DEB_EX7)=DATE('" + d + "') " +
                "   OR DATE(PAR_DEB_EX8)=DATE('" + d + "') " +
                "   OR DATE(PAR_DEB_EX9)=DATE('" + d + "') " +
                "LIMIT 1;";

            // True when at least one parametre row matches.
            using (ACDSQL sql = new ACDSQL(contexte.ConnexionDossier))
            {
                sql.Exec(req);
                return sql.Suivant();
            }
        }

        /// <summary>
        /// Returns all four values as MinValue when there is no connection, no parametre table, no
        /// row, or the token is cancelled; cancellation is checked once, after the row is fetched.
        /// Otherwise each date is parsed separately by ColDate, so a single empty column gives
        /// MinValue only for that date.
        /// </summary>
        public static (DateTime deb0, DateTime fin0, DateTime deb1, DateTime fin1) LireBornesExercices01(
            ContexteEditionICompte contexte,
            CancellationToken ct)
        {
            if (contexte?.ConnexionDossier == null)
                return new ValueTuple<DateTime, DateTime, DateTime, DateTime>(DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue);

            if (!TableExiste(contexte.ConnexionDossier, "parametre"))
                return new ValueTuple<DateTime, DateTime, DateTime, DateTime>(DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue);

            using (var sql = new ACDSQL(contexte.ConnexionDossier))
            {
                sql.Exec("SELECT PAR_DEB_EX0, PAR_FIN_EX0, PAR_DEB_EX1, PAR_FIN_EX1 FROM parametre LIMIT 1;");
                if (!sql.Suivant())
                    return new ValueTuple<DateTime, DateTime, DateTime, DateTime>(DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue);

                if (ct.IsCancellationRequested)
                    return new ValueTuple<DateTime, DateTime, DateTime, DateTime>(DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue);

                DateTime d0 = sql.ColDate(0);
                DateTime f0 = sql.ColDate(1);
                DateTime d1 = sql.ColDate(2);
                DateTime f1 = sql.ColDate(3);

                return new ValueTuple<DateTime, DateTime, DateTime, DateTime>(d0, f0, d1, f1);
            }
        }

        /// <summary>
        /// Uses the same fallbacks as LireBornesExercices01, giving (0, MinValue). The mode is read
        /// as an integer and the value date through ColDate.
        /// </summary>
        public static ValueTuple<int, DateTime> LireInfosPublicationICompte(
    ContexteEditionICompte contexte,
    CancellationToken ct)
        {
            if (contexte?.ConnexionDossier == null)
                return new ValueTuple<int, DateTime>(0, DateTime.MinValue);

            if (!TableExiste(contexte.ConnexionDossier, "parametre"))
                return new ValueTuple<int, DateTime>(0, DateTime.MinValue);

            using (var sql = new ACDSQL(contexte.ConnexionDossier))
            {
                sql.Exec("SELECT PAR_MODE_PUBLICATION_ICOMPTE, PAR_DATE_VALEUR_ICOMPTE FROM parametre LIMIT 1;");
                if (!sql.Suivant())
                    return new ValueTuple<int, DateTime>(0, DateTime.MinValue);

                if (ct.IsCancellationRequested)
                    return new ValueTuple<int, DateTime>(0, DateTime.MinValue);

                int mode = sql.ColInt(0);
                DateTime dateValeur = sql.ColDate(1);

                return new ValueTuple<int, DateTime>(mode, dateValeur);
            }
        }

        /// <summary>Lit le paramètre PAR_CADRER_SUR_EXO (0/1) dans la table parametre.</summary>
        public static bool LireParCadrerSurExo(BRIDATOBddMySQLCnx cnx, bool defaut = false)
        {
            // The whole read sits inside the try, so a missing column or any other failure returns
            // defaut. Any nonzero integer counts as true, unlike LireParRetirerCts, which reads
            // the value as BIT text.
            if (cnx == null) return defaut;

            try
            {
                using (var sql = new ACDSQL(cnx))
                {
                    if (!SqlUtils.TableExiste(sql, "parametre"))
                        return defaut;

                    sql.Exec("SELECT PAR_CADRER_SUR_EXO FROM parametre LIMIT 1;");
                    if (!sql.Suivant())
                        return defaut;

                    return sql.ColInt(0) != 0;
                }
            }
            catch
            {
                return defaut;
            }
        }
    }
}

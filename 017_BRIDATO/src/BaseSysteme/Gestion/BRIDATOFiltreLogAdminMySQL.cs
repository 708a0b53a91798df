/*
 * Turns the public filter fields into a SQL condition over the LGA_ columns. ToSqlQuery starts
 * from "1" and appends one " AND ..." clause for each field that is set, so an empty filter
 * matches every row. Text values are quoted by the connection's SQL helper, numeric ids are
 * written as literals, and ranges and id lists come from the same helper. The limit and orderby
 * fields are not read here; the log table class turns them into LIMIT and ORDER BY.
 */
using BRIDATO.SQL;
using BRIDATO.Util;
using System;

namespace BRIDATO.BaseSysteme.Gestion
{
    public class BRIDATOFiltreLogAdminMySQL
    {
        /// <summary>
        /// Start and end bound LGA_DATE_SESSION, not LGA_DATE_LOG; either one being non-empty is
        /// enough to add the between clause.
        /// </summary>
        public String dhdateDebut;
        public String dhdateFin;
        public String dhdateSession;
        /// <summary>
        /// When set, keeps rows whose LGA_DATE_LOG lies between this date and the clock time at
        /// which ToSqlQuery runs.
        /// </summary>
        public DateTime? limiteDateLog = null;

        // Limite le nombre d'enregistrements récupérés avec le filtre
        public int limit = 0;

        /// <summary>
        /// Each scalar field and its array twin are applied independently and joined by AND, so
        /// setting both means a row must match both.
        /// </summary>
        public int? iTypeBase;
        public long[] tabTypeBase;
        public String sBase;
        public String sTable;

        public long? iTypeAction;
        public long[] tabTypeAction;

        public long? iTypeLog;
        public long[] tabTypeLog;

        public long? iTypeInfo;
        public long[] tabTypeInfo;

        // Classement des données
        public String[] orderby; // ex: { "LGA_TYPE_INFO DESC", "LGA_DATE_LOG" }
        
        public BRIDATOFiltreLogAdminMySQL() { }

        public String ToSqlQuery(BRIDATOBddCnx cnx)
        {
            BRIDATOChaineSQL outilSQL = new BRIDATOChaineSQL(cnx);
            // "1" is always true in MySQL, so every later clause can begin with " AND " and no
            // first clause needs special handling.
            string sCondition = "1";

            if ((false == String.IsNullOrEmpty(this.dhdateDebut)) || (false == String.IsNullOrEmpty(this.dhdateFin)))
                sCondition += " AND " + outilSQL.construitConditionBetween(this.dhdateDebut, this.dhdateFin, "LGA_DATE_SESSION");

            if (false == String.IsNullOrEmpty(this.dhdateSession))
                sCondition += this.AjouterCondition("LGA_DATE_SESSION", this.dhdateSession, outilSQL);

            if (false == String.IsNullOrEmpty(this.sBase))
                sCondition += this.AjouterCondition("LGA_BASE", this.sBase, outilSQL);

            if (false == String.IsNullOrEmpty(this.sTable))
                sCondition += this.AjouterCondition("LGA_TABLE", this.sTable, outilSQL);

            if (this.iTypeBase.HasValue)
                sCondition += " AND LGA_TYPE_BASE=" + this.iTypeBase;

            if ((null != this.tabTypeBase) && (0 < this.tabTypeBase.Length))
                sCondition += " AND " + outilSQL.construitConditionIn(this.tabTypeBase, "LGA_TYPE_BASE");

            if (this.iTypeAction.HasValue)
                sCondition += " AND LGA_TYPE_ACTION=" + iTypeAction;

            if ((null != this.tabTypeAction) && (0 < this.tabTypeAction.Length))
                sCondition += " AND " + outilSQL.construitConditionIn(this.tabTypeAction, "LGA_TYPE_ACTION");

            if (this.iTypeLog.HasValue)
                sCondition += " AND LGA_TYPE_LOG=" + iTypeLog;

            if ((null != this.tabTypeLog) && (0 < this.tabTypeLog.Length))
                sCondition += " AND " + outilSQL.construitConditionIn(this.tabTypeLog, "LGA_TYPE_LOG");

            if (this.iTypeInfo.HasValue)
                sCondition += " AND LGA_TYPE_INFO=" + iTypeInfo;

            if ((null != this.tabTypeInfo) && (0 < this.tabTypeInfo.Length))
                sCondition += " AND " + outilSQL.construitConditionIn(this.tabTypeInfo, "LGA_TYPE_INFO");


            if (limiteDateLog.HasValue)
            {
                string sDateLimite = BRIDATODate.DateTimeVersDateChaine(limiteDateLog.Value, BRIDATODate.Format.yyyyMMddHHmmssfff);
                // The current time is read on each call, so the upper bound moves with every query
                // built.
                string sMaintenant = BRIDATODate.DateTimeVersDateChaine(DateTime.Now, BRIDATODate.Format.yyyyMMddHHmmssfff);

                sCondition += " AND " + outilSQL.construitConditionBetween(sDateLimite, sMaintenant, "LGA_DATE_LOG");
            }
            
            // The condition is returned without a WHERE keyword; callers place it after WHERE or
            // after AND.
            return sCondition;
        }

        /// <summary>
        /// Yields an empty string for an empty value, otherwise " AND column=quoted value".
        /// </summary>
        private String AjouterCondition(String sRub, String sVal, BRIDATOChaineSQL outilSQL)
        {
            string sCondition = "";

            if (false == String.IsNullOrEmpty(sVal))
                sCondition = " AND " + sRub + "=" + outilSQL.Quote(sVal);

            return sCondition;
        }
    }
}

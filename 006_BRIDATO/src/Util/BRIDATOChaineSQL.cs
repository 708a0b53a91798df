/*
 * Builds SQL WHERE fragments as text for the connection given to the constructor. String values
 * pass through Quote, which runs the connection's valideCharacteres and wraps the result in single
 * quotes, while numbers are written as literals. Each construit method produces one condition, and
 * ajouteCondition and OperationEt join such fragments while skipping blank ones, so a caller can
 * compose a clause piece by piece.
 */
using BRIDATO.SQL;
using System.Collections.Generic;
using System.Globalization;

namespace BRIDATO.Util
{
    public class BRIDATOChaineSQL
    {
        private BRIDATOBddCnx cnx;

        public BRIDATOChaineSQL(BRIDATOBddCnx cnx)
        {
            this.cnx = cnx;
        }

        public string Quote(object psParametre)
        {
            // The argument is cast to string, so a non-string object throws InvalidCastException;
            // null and empty both give the SQL empty literal ''.
            if (string.IsNullOrEmpty((string)psParametre)) return "''";
            string v = cnx.valideCharacteres((string)psParametre);
            return "'" + v + "'";
        }

        public string construitConditionIn(string subquery, string nomrubrique)
        {
            return nomrubrique + " IN ( " + subquery + " )";
        }

        public string construitConditionIn(IEnumerable<long> tabcle, string nomrubrique)
        {
            string Condition = nomrubrique + " IN (";
            foreach (var val in tabcle) Condition += val.ToString() + ",";
            // The last character is taken to be the trailing comma and replaced by the closing
            // parenthesis, so the list needs at least one value; {3,7} on "id" gives "id IN
            // (3,7)".
            Condition = Condition.Substring(0, Condition.Length - 1) + ")";
            return Condition;
        }

        public string construitConditionIn(string[] tabcle, string nomrubrique)
        {
            string Condition = nomrubrique + " IN (";
            foreach (string val in tabcle) Condition += Quote(val) + ",";
            Condition = Condition.Substring(0, Condition.Length - 1) + ")";
            return Condition;
        }

        public string construitConditionNotIn(string[] tabcle, string nomrubrique)
        {
            string Condition = nomrubrique + " NOT IN (";
            foreach (string val in tabcle) Condition += Quote(val) + ",";
            Condition = Condition.Substring(0, Condition.Length - 1) + ")";
            return Condition;
        }

        public string construitConditionBetween(string sValMin, string sValMax, string sNomRubrique)
        {
            // An empty bound means open-ended: ("A","","nom") gives "nom >= 'A'". When both bounds
            // are empty, the between form is built with two '' literals.
            if (!string.IsNullOrEmpty(sValMin) && string.IsNullOrEmpty(sValMax)) return sNomRubrique + " >= " + Quote(sValMin);
            if (string.IsNullOrEmpty(sValMin) && !string.IsNullOrEmpty(sValMax)) return sNomRubrique + " <= " + Quote(sValMax);
            return sNomRubrique + " between " + Quote(sValMin) + " and " + Quote(sValMax);
        }

        public string construitConditionBetween(long ValMin, long ValMax, string sNomRubrique)
        {
            // Zero stands for an absent bound here, so (5,0,"x") gives "x >= 5" and (0,0,"x")
            // gives "x between 0 and 0".
            if (ValMin != 0 && ValMax == 0) return sNomRubrique + " >= " + ValMin.ToString();
            if (ValMin == 0 && ValMax != 0) return sNomRubrique + " <= " + ValMax.ToString();
            return sNomRubrique + " between " + ValMin.ToString() + " and " + ValMax.ToString();
        }

        public string construitConditionEgal(string sValeur, string sNomRubrique)
        {
            return sNomRubrique + "=" + Quote(sValeur);
        }

        public string construitConditionEgal(int iValeur, string sNomRubrique)
        {
            return sNomRubrique + "=" + iValeur.ToString();
        }

        public string construitConditionEgal(decimal rValeur, string sNomRubrique)
        {
            // Invariant culture keeps the decimal separator a dot whatever the thread culture, so
            // 1.5 stays "1.5" and not "1,5".
            return sNomRubrique + "=" + rValeur.ToString(CultureInfo.InvariantCulture);
        }

        public string construitConditionEgal(bool bValeur, string sNomRubrique)
        {
            // bool.ToString writes True or False, unquoted.
            return sNomRubrique + "=" + bValeur.ToString();
        }

        public string ajouteCondition(string condition, string conditionsup, string operateur = "AND")
        {
            // A blank side is dropped so no dangling operator appears: ("", "a=1") returns "a=1".
            if (string.IsNullOrWhiteSpace(condition)) return conditionsup;
            if (string.IsNullOrWhiteSpace(conditionsup)) return condition;
            return condition + " " + operateur + " " + conditionsup;
        }

        public string OperationEt(params string[] conditions)
        {
            string condition = "";
            // Folds left with AND from an empty start: ("a=1", "", "b=2") gives "a=1 AND b=2".
            foreach (string conditionsup in conditions) condition = ajouteCondition(condition, conditionsup);
            return condition;
        }
    }
}

/*
 * Reads MySQL server variables into a name-to-value dictionary, over a connection given by the
 * caller.
 */
using System;
using System.Collections.Generic;

namespace BRIDATO.SQL
{
  public class BRIDATOVariablesMySQL
  {
    BRIDATOBddMySQLCnx _cnx;

    public BRIDATOVariablesMySQL(BRIDATOBddMySQLCnx cnx)
    {
      _cnx = cnx;
    }

    public Dictionary<string, string> showVariables(string psCommencePar = "")
    {
      Dictionary<string, string> pVariables = new Dictionary<string, string>();

      using (BRINOREL xReq = new BRINOREL(_cnx))
      {
        string reqSQL = "show variables";
        if (!String.IsNullOrEmpty(psCommencePar))
        {
          // Backslashes and quotes in the prefix are doubled and % is appended, so "max" lists
          // every variable starting with max; _ and % inside it still act as wildcards.
          reqSQL = reqSQL + " like '" + psCommencePar.Replace("\\", "\\\\").Replace("'", "''") + "%'";
        }
        if (xReq.Exec(reqSQL))
        {
          while (xReq.Suivant())
          {
            // Add throws on a repeated name; when Exec fails the dictionary comes back empty.
            pVariables.Add(xReq.Col(0), xReq.Col(1));
          }
        }
      }

      return pVariables;
    }

  }
}

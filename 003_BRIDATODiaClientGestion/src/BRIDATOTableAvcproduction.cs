/*
 * Table over BRIDATOEnrAvcproduction records, offering selections filtered by production type and
 * visibility, plus the linked production families. Each filtered method runs
 * SQLSelectEnregistrements with a WHERE fragment and then returns the inherited enregistrements
 * array, so results reflect the last selection made on this instance.
 */
using BRIDATO.SQL;
using System.Linq;

namespace BRIDATO.DiaClient.Gestion
{
  internal class BRIDATOTableAvcproduction : BRIDATOTable<BRIDATOEnrAvcproduction>
  {
    public BRIDATOEnrAvcproduction[] recupCodes()
    {
      // Runs no query and returns whatever the last selection on this instance loaded.
      return enregistrements;
    }
    public BRIDATOEnrAvcproduction[] recupCodesPaie()
    {
      SQLSelectEnregistrements("AVCPRODFAM_I_TYPE = " + ((int)BRIDATOEnumAvcTypeProduction.PAIE).ToString());
      return enregistrements;
    }

    public BRIDATOEnrAvcproduction[] recupCodesCompta()
    {
      SQLSelectEnregistrements("AVCPRODFAM_I_TYPE = " + ((int)BRIDATOEnumAvcTypeProduction.COMPTA).ToString());
      return enregistrements;
    }
    /// <summary>
    /// Methode retournant les codes réalisable à afficher dans les états d'activité par types
    /// </summary>
    public BRIDATOEnrAvcproduction[] recupCodesaAfficher(BRIDATOEnumAvcTypeProduction itype)
    {
      // Keeps only visible codes of the TEAM subtype; unlike the PAIE and COMPTA filters, the type
      // number here passes through outilSQL.Quote.
      SQLSelectEnregistrements("AVCPROD_B_VISIBLE = 1 AND " + "AVCPRODFAM_I_STYPE = " + ((int)BRIDATOEnumAvcTypestypeProduction.TEAM).ToString() + " AND AVCPRODFAM_I_TYPE=" + outilSQL.Quote(System.Convert.ToInt16(itype).ToString()));
      return enregistrements;
    }
    public BRIDATOTableAvcproduction(BRIDATOBddCnx bddcnx):
      base(bddcnx, false)
    {
    }
    /// <summary>
    /// A call with only the connection binds to the public constructor above, which passes false.
    /// </summary>
    internal BRIDATOTableAvcproduction(BRIDATOBddCnx bddcnx, bool barchive = false) :
      base(bddcnx, barchive)
    {
    }

    protected override System.Type getTypeEnregistrement()
    {
      return typeof(BRIDATOEnrAvcproduction);
    }


    public BRIDATOEnrAvcproductionfamille[] avcproductionfamilles
    {
      // Reads the avcproductionfamilles link from the base class and casts each element; an
      // element of another type makes Cast throw InvalidCastException.
      get { return getArrayTableLie("avcproductionfamilles").Cast<BRIDATOEnrAvcproductionfamille>().ToArray(); }
    }

  }
}

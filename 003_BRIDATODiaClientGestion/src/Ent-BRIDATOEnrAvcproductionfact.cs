/*
 * Pairs AVCPRODUCTIONFACT records with their table type, a BRIDATOTable over
 * BRIDATOEnrAvcproductionfact. The table names the record through getTypeEnregistrement, and the
 * record names the table through getTypeBRIDATOTable. A record holds a key, an AVCPRODADR_ID and
 * an LFACT_ID as plain longs, plus an integer quantity. Setters store only changed values and then
 * call AjouteHistoriqueModification with the private field name.
 */
using BRIDATO.SQL;
using System;
using System.Xml.Serialization;



namespace BRIDATO.DiaClient.Gestion
{



  internal class BRIDATOTableAvcproductionfact : BRIDATOTable<BRIDATOEnrAvcproductionfact>
  {

    /// <summary>
    /// new BRIDATOTableAvcproductionfact(cnx) binds to this constructor, because C# prefers an
    /// overload that needs no defaulted argument. The internal one is reached only when barchive is
    /// passed.
    /// </summary>
    public BRIDATOTableAvcproductionfact(BRIDATOBddCnx bddcnx) : base(bddcnx)
    {
    }


    /// <summary>
    /// Forwards the connection and the barchive flag to the base table constructor; being internal,
    /// only code in this assembly can pass barchive.
    /// </summary>
    internal BRIDATOTableAvcproductionfact(BRIDATOBddCnx bddcnx,bool barchive=false):base(bddcnx,barchive)
    {
    }


    /// <summary>
    /// Returns the same type as the generic argument of the base table.
    /// </summary>
    protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrAvcproductionfact); }

  }



  [BRIDATOAttributTableBdd("AVCPRODUCTIONFACT", false)]
  public class BRIDATOEnrAvcproductionfact : BRIDATOEnr
  {

    [BRIDATOAttributRubriqueBdd("AVCPRODFACT_ID",true,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,472,0)]
    private long private_idId = 0;
    [BRIDATOAttributRubriqueBdd("AVCPRODADR_ID",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,472,0)]
    private long private_idAvcprodadr = 0;
    [BRIDATOAttributRubriqueBdd("LFACT_ID",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,472,0)]
    private long private_idLfact = 0;
    [BRIDATOAttributRubriqueBdd("AVCPRODFACT_QTE",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,472,0)]
    private int private_iQte = 0;






    public BRIDATOEnrAvcproductionfact():base()
    {
    }



    public override Type getTypeBRIDATOTable()
    {
      return typeof(BRIDATOTableAvcproductionfact);
    }



    public override string ToString()
    {
      return private_idId.ToString();
    }




    public long idId
    {
      get { return private_idId; }
      set
      {
        if(value!=private_idId)
        {
          private_idId=value;
          AjouteHistoriqueModification("private_idId");
        }
      }
    }


    public long idAvcprodadr
    {
      get { return private_idAvcprodadr; }
      set
      {
        if(value!=private_idAvcprodadr)
        {
          private_idAvcprodadr=value;
          AjouteHistoriqueModification("private_idAvcprodadr");
        }
      }
    }


    public long idLfact
    {
      get { return private_idLfact; }
      set
      {
        if(value!=private_idLfact)
        {
          private_idLfact=value;
          AjouteHistoriqueModification("private_idLfact");
        }
      }
    }


    /// <summary>
    /// Quantity is an int with no bounds check, so zero and negative counts are stored as given.
    /// </summary>
    public int iQte
    {
      get { return private_iQte; }
      set
      {
        if(value!=private_iQte)
        {
          private_iQte=value;
          AjouteHistoriqueModification("private_iQte");
        }
      }
    }



  }



}

/*
 * Holds one AVCPRODUCTIONSUIVI row: its key, three text columns, and the AVCPRODUCTIONADR record
 * it points to. The link is held as a whole BRIDATOEnrAvcproductionadr object rather than a plain
 * id. Its foreign-key attribute joins AVCPRODUCTIONSUIVI.AVCPRODADR_ID to
 * AVCPRODUCTIONADR.AVCPRODADR_ID. Setters write only on change and then call
 * AjouteHistoriqueModification with the private field's name.
 */
using BRIDATO.SQL;
using System;
using System.Xml.Serialization;



namespace BRIDATO.DiaClient.Gestion
{



  [BRIDATOAttributTableBdd("AVCPRODUCTIONSUIVI", false)]
  public class BRIDATOEnrAvcproductionsuivi : BRIDATOEnr
  {

    [BRIDATOAttributRubriqueBdd("AVCPRODSUIVI_ID",true,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,477,0)]
    private long private_idId = 0;
    /// <summary>
    /// Starts as null, so a new record refers to no address row until oAvcproductionadr is set.
    /// </summary>
    [BRIDATOAttributCleExterneBdd("avcproductionadrs","AVCPRODUCTIONSUIVI.AVCPRODADR_ID","AVCPRODUCTIONADR.AVCPRODADR_ID",1,477)]
    private BRIDATOEnrAvcproductionadr private_oAvcproductionadr = null;
    [BRIDATOAttributRubriqueBdd("AVCPRODSUIVI_INFENT",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,477,100)]
    private string private_sInfent = "";
    [BRIDATOAttributRubriqueBdd("COL_CODE",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,477,10)]
    private string private_sCol = "";
    [BRIDATOAttributRubriqueBdd("AVCPRODSUIVI_DESTINATAIRE",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,477,100)]
    private string private_sDestinataire = "";






    public BRIDATOEnrAvcproductionsuivi():base()
    {
    }



    public override Type getTypeBRIDATOTable()
    {
      return typeof(BRIDATOTableAvcproductionsuivi);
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


    /// <summary>
    /// Null is accepted as is, with none of the coercion the string properties apply; the change
    /// check uses the != operator on the record type.
    /// </summary>
    public BRIDATOEnrAvcproductionadr oAvcproductionadr
    {
      get { return private_oAvcproductionadr; }
      set
      {
        if(value!=private_oAvcproductionadr)
        {
          private_oAvcproductionadr=value;
          AjouteHistoriqueModification("private_oAvcproductionadr");
        }
      }
    }


    public string sInfent
    {
      get { return private_sInfent; }
      set
      {
        if(value==null)
        {
          value="";
        }
        if(value!=private_sInfent)
        {
          if(value!=null && value.Length>100)
          {
            value=value.Substring(0,100);
          }
          private_sInfent=value;
          AjouteHistoriqueModification("private_sInfent");
        }
      }
    }


    /// <summary>
    /// Cut at 10 characters rather than the 100 of the other two texts, matching the COL_CODE
    /// attribute; "ABCDEFGHIJKL" is stored as "ABCDEFGHIJ".
    /// </summary>
    public string sCol
    {
      get { return private_sCol; }
      set
      {
        if(value==null)
        {
          value="";
        }
        if(value!=private_sCol)
        {
          if(value!=null && value.Length>10)
          {
            value=value.Substring(0,10);
          }
          private_sCol=value;
          AjouteHistoriqueModification("private_sCol");
        }
      }
    }


    /// <summary>
    /// A null recipient becomes an empty string before the comparison, so clearing an already empty
    /// value logs nothing.
    /// </summary>
    public string sDestinataire
    {
      get { return private_sDestinataire; }
      set
      {
        if(value==null)
        {
          value="";
        }
        if(value!=private_sDestinataire)
        {
          if(value!=null && value.Length>100)
          {
            value=value.Substring(0,100);
          }
          private_sDestinataire=value;
          AjouteHistoriqueModification("private_sDestinataire");
        }
      }
    }



  }



}

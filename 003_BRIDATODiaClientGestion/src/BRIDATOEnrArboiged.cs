/*
 * Maps one row of the ARBOIGED table to an object whose three columns, an id, a parent id and a
 * label, are described by attributes on private fields. Each property setter writes its field only
 * when the new value differs, then calls AjouteHistoriqueModification with that field's name.
 * getTypeBRIDATOTable ties the record to BRIDATOTableArboiged.
 */
using BRIDATO.SQL;
using System;
using System.Xml.Serialization;



namespace BRIDATO.DiaClient.Gestion
{



  [BRIDATOAttributTableBdd("ARBOIGED", false)]
  public class BRIDATOEnrArboiged : BRIDATOEnr
  {

    [BRIDATOAttributRubriqueBdd("ARBOIGED_ID",true,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,550,0)]
    private long private_idId = 0;
    [BRIDATOAttributRubriqueBdd("ARBOIGED_IDPARENT",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,550,0)]
    private long private_idParent = 0;
    [BRIDATOAttributRubriqueBdd("ARBOIGED_LIBELLE",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,550,100)]
    private string private_sLibelle = "";






    public BRIDATOEnrArboiged():base()
    {
    }



    public override Type getTypeBRIDATOTable()
    {
      return typeof(BRIDATOTableArboiged);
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


    public long idParent
    {
      get { return private_idParent; }
      set
      {
        if(value!=private_idParent)
        {
          private_idParent=value;
          AjouteHistoriqueModification("private_idParent");
        }
      }
    }


    public string sLibelle
    {
      get { return private_sLibelle; }
      set
      {
        // Null is stored as an empty string. Text over 100 characters, the last argument of the
        // field's attribute, is cut to its first 100, so a 130-character label keeps characters 0
        // to 99.
        if(value==null)
        {
          value="";
        }
        if(value!=private_sLibelle)
        {
          if(value!=null && value.Length>100)
          {
            value=value.Substring(0,100);
          }
          private_sLibelle=value;
          AjouteHistoriqueModification("private_sLibelle");
        }
      }
    }



  }



}

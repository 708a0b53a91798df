/*
 * Maps a CHPPARAM_ADRESSE row that pairs its own CPADR_ID with an ADR_ID, both kept as plain
 * longs. Setters write the value and call AjouteHistoriqueModification with the field name only
 * when the value changes. getTypeBRIDATOTable names BRIDATOTableChpparam_adresse.
 */
using BRIDATO.SQL;
using System;
using System.Xml.Serialization;



namespace BRIDATO.DiaClient.Gestion
{



  [BRIDATOAttributTableBdd("CHPPARAM_ADRESSE", false)]
  public class BRIDATOEnrChpparam_adresse : BRIDATOEnr
  {

    [BRIDATOAttributRubriqueBdd("CPADR_ID",true,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,2,0)]
    private long private_idId = 0;
    [BRIDATOAttributRubriqueBdd("ADR_ID",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,2,0)]
    private long private_idAdr = 0;






    public BRIDATOEnrChpparam_adresse():base()
    {
    }



    public override Type getTypeBRIDATOTable()
    {
      return typeof(BRIDATOTableChpparam_adresse);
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
    /// This class does not check the address id against any address row; any long, including zero,
    /// is accepted.
    /// </summary>
    public long idAdr
    {
      get { return private_idAdr; }
      set
      {
        if(value!=private_idAdr)
        {
          private_idAdr=value;
          AjouteHistoriqueModification("private_idAdr");
        }
      }
    }



  }



}

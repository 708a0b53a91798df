/*
 * Represents one row of ARBOIGED_ARBOGED, keyed by its own AIA_ID. The row links an ARBOIGED id to
 * an ARBOGED id through plain long columns and adds a boolean flag. Each setter stores a value
 * only when it changes, then reports the changed private field's name through
 * AjouteHistoriqueModification. getTypeBRIDATOTable names BRIDATOTableArboiged_arboged as the
 * matching table type.
 */
using BRIDATO.SQL;
using System;
using System.Xml.Serialization;



namespace BRIDATO.DiaClient.Gestion
{



  [BRIDATOAttributTableBdd("ARBOIGED_ARBOGED", false)]
  public class BRIDATOEnrArboiged_arboged : BRIDATOEnr
  {

    [BRIDATOAttributRubriqueBdd("AIA_ID",true,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,550,0)]
    private long private_idId = 0;
    [BRIDATOAttributRubriqueBdd("ARBOIGED_ID",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,550,0)]
    private long private_idArboiged = 0;
    [BRIDATOAttributRubriqueBdd("ARBOGED_ID",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,550,0)]
    private long private_idArboged = 0;
    [BRIDATOAttributRubriqueBdd("AIA_B_FILS",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,550,0)]
    private bool private_bFils = false;






    public BRIDATOEnrArboiged_arboged():base()
    {
    }



    public override Type getTypeBRIDATOTable()
    {
      return typeof(BRIDATOTableArboiged_arboged);
    }



    /// <summary>
    /// Returns only AIA_ID, so two links with the same AIA_ID print alike whatever ids they join.
    /// </summary>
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


    public long idArboiged
    {
      get { return private_idArboiged; }
      set
      {
        if(value!=private_idArboiged)
        {
          private_idArboiged=value;
          AjouteHistoriqueModification("private_idArboiged");
        }
      }
    }


    public long idArboged
    {
      get { return private_idArboged; }
      set
      {
        if(value!=private_idArboged)
        {
          private_idArboged=value;
          AjouteHistoriqueModification("private_idArboged");
        }
      }
    }


    /// <summary>
    /// Setting the flag to its current value records no change, including false on a new record.
    /// </summary>
    public bool bFils
    {
      get { return private_bFils; }
      set
      {
        if(value!=private_bFils)
        {
          private_bFils=value;
          AjouteHistoriqueModification("private_bFils");
        }
      }
    }



  }



}

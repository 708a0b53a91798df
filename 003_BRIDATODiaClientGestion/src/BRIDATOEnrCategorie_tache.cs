/*
 * Represents a CATEGORIE_TACHE row keyed by a text code rather than a number, with a label. A
 * foreign-key attribute on TACHE_CODE links the row to a BRIDATOEnrTache object. Setters store
 * only changed values and report the private field name to AjouteHistoriqueModification.
 */
using BRIDATO.SQL;
using System;
using System.Xml.Serialization;



namespace BRIDATO.DiaClient.Gestion
{



  [BRIDATOAttributTableBdd("CATEGORIE_TACHE", false)]
  public class BRIDATOEnrCategorie_tache : BRIDATOEnr
  {

    /// <summary>
    /// The key is a string of at most 10 characters; the sCode setter trims longer input and turns
    /// null into empty.
    /// </summary>
    [BRIDATOAttributRubriqueBdd("CATEG_CODE",true,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,6,10)]
    private string private_sCode = "";
    [BRIDATOAttributCleExterneBdd("taches","CATEGORIE_TACHE.TACHE_CODE","TACHE.TACHE_CODE",0,6)]
    private BRIDATOEnrTache private_oTache = null;
    [BRIDATOAttributRubriqueBdd("CATEG_LIBELLE",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,94,50)]
    private string private_sLibelle = "";






    public BRIDATOEnrCategorie_tache():base()
    {
    }



    public override Type getTypeBRIDATOTable()
    {
      return typeof(BRIDATOTableCategorie_tache);
    }



    public override string ToString()
    {
      // The field is never null, since it starts empty and the setter replaces null, so this
      // returns the code itself.
      return private_sCode.ToString() 
             ;
    }




    public string sCode
    {
      get { return private_sCode; }
      set
      {
        if(value==null)
        {
          value="";
        }
        if(value!=private_sCode)
        {
          if(value!=null && value.Length>10)
          {
            value=value.Substring(0,10);
          }
          private_sCode=value;
          AjouteHistoriqueModification("private_sCode");
        }
      }
    }


    /// <summary>
    /// Storing null clears the task link and counts as a change when a task was set.
    /// </summary>
    public BRIDATOEnrTache oTache
    {
      get { return private_oTache; }
      set
      {
        if(value!=private_oTache)
        {
          private_oTache=value;
          AjouteHistoriqueModification("private_oTache");
        }
      }
    }


    public string sLibelle
    {
      get { return private_sLibelle; }
      set
      {
        if(value==null)
        {
          value="";
        }
        if(value!=private_sLibelle)
        {
          if(value!=null && value.Length>50)
          {
            value=value.Substring(0,50);
          }
          private_sLibelle=value;
          AjouteHistoriqueModification("private_sLibelle");
        }
      }
    }



  }



}

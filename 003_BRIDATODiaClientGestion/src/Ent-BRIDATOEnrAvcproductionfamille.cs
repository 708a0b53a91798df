/*
 * Declares the AVCPRODUCTIONFAMILLE record and its table type, each naming the other through
 * getTypeEnregistrement and getTypeBRIDATOTable. A record is keyed by a text code of up to 10
 * characters. It carries a 50-character label plus three integers for order, type and subtype.
 * Property setters skip unchanged values, coerce null text to empty, trim to the attribute width
 * and report the private field name to AjouteHistoriqueModification.
 */
using BRIDATO.SQL;
using System;
using System.Xml.Serialization;



namespace BRIDATO.DiaClient.Gestion
{



  internal class BRIDATOTableAvcproductionfamille : BRIDATOTable<BRIDATOEnrAvcproductionfamille>
  {

    /// <summary>
    /// A caller giving only the connection lands here, since the other constructor would need its
    /// defaulted flag filled in.
    /// </summary>
    public BRIDATOTableAvcproductionfamille(BRIDATOBddCnx bddcnx) : base(bddcnx)
    {
    }


    /// <summary>
    /// Reached only when barchive is supplied; both arguments go straight to the base constructor.
    /// </summary>
    internal BRIDATOTableAvcproductionfamille(BRIDATOBddCnx bddcnx,bool barchive=false):base(bddcnx,barchive)
    {
    }


    protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrAvcproductionfamille); }

  }



  [BRIDATOAttributTableBdd("AVCPRODUCTIONFAMILLE", false)]
  public class BRIDATOEnrAvcproductionfamille : BRIDATOEnr
  {

    /// <summary>
    /// The key is text; the sCode setter turns null into an empty string and trims to 10
    /// characters.
    /// </summary>
    [BRIDATOAttributRubriqueBdd("AVCPRODFAM_CODE",true,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,400,10)]
    private string private_sCode = "";
    [BRIDATOAttributRubriqueBdd("AVCPRODFAM_LIBELLE",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,400,50)]
    private string private_sLibelle = "";
    [BRIDATOAttributRubriqueBdd("AVCPRODFAM_I_ORDRE",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,400,0)]
    private int private_iOrdre = 0;
    [BRIDATOAttributRubriqueBdd("AVCPRODFAM_I_TYPE",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,400,0)]
    private int private_iType = 0;
    [BRIDATOAttributRubriqueBdd("AVCPRODFAM_I_STYPE",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,400,0)]
    private int private_iStype = 0;






    public BRIDATOEnrAvcproductionfamille():base()
    {
    }



    public override Type getTypeBRIDATOTable()
    {
      return typeof(BRIDATOTableAvcproductionfamille);
    }



    /// <summary>
    /// Returns the code itself, never null, because the field starts empty and the setter replaces
    /// null.
    /// </summary>
    public override string ToString()
    {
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


    /// <summary>
    /// Order, type and subtype are plain ints; this class enforces no range on them, and setting
    /// any of them to its current value records nothing.
    /// </summary>
    public int iOrdre
    {
      get { return private_iOrdre; }
      set
      {
        if(value!=private_iOrdre)
        {
          private_iOrdre=value;
          AjouteHistoriqueModification("private_iOrdre");
        }
      }
    }


    public int iType
    {
      get { return private_iType; }
      set
      {
        if(value!=private_iType)
        {
          private_iType=value;
          AjouteHistoriqueModification("private_iType");
        }
      }
    }


    public int iStype
    {
      get { return private_iStype; }
      set
      {
        if(value!=private_iStype)
        {
          private_iStype=value;
          AjouteHistoriqueModification("private_iStype");
        }
      }
    }



  }



}

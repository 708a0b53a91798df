/*
 * Maps one row of the TIERS table to a record object whose fields carry column attributes, and
 * exposes each column through a property that keeps the value within a fixed length. Every setter
 * normalises its input, compares it with the stored field and, only when they differ, stores it
 * and calls AjouteHistoriqueModification with the backing field's name. String setters turn null
 * into "" and cut the text to a per-column maximum, so a stored field never holds null or exceeds
 * its limit. getTypeBRIDATOTable ties this record type to BRIDATOTableTiers, and ToString renders
 * just the integer identifier.
 */
using System;
using System.Linq.Expressions;
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.SQL;
namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
/// <summary>
/// The class-level attribute names the table "TIERS"; the per-field attributes below name the
/// column each private field maps to.
/// </summary>
[BRIDATOAttributTableBdd("TIERS",false,false)]
public class BRIDATOEnrTiers: BRIDATOEnr
{
  
  /// <summary>
  /// Only this field's attribute passes true as its second argument; every other field passes
  /// false. It is the value returned by ToString.
  /// </summary>
  [BRIDATOAttributRubriqueBdd("TIER_CODE",true,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,0)]
  private Int32 private_iId = 0;

  
  /// <summary>
  /// Unlike the text columns, whose third attribute argument is the NULL constant, this one passes
  /// the literal "0".
  /// </summary>
  [BRIDATOAttributRubriqueBdd("BQE_CODE",false,"0",true,false,1,0)]
  private Int32 private_iBqeCode = 0;

  
  [BRIDATOAttributRubriqueBdd("TIER_RS",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,0)]
  private String private_sRs ="";

  
  [BRIDATOAttributRubriqueBdd("TIER_NUM_VOIE",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,0)]
  private String private_sNumVoie ="";

  
  [BRIDATOAttributRubriqueBdd("TIER_NAT_VOIE",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,0)]
  private String private_sNatVoie ="";


  [BRIDATOAttributRubriqueBdd("TIER_HAMEAU",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,0)]
  private String private_sHameau ="";

  
  [BRIDATOAttributRubriqueBdd("TIER_CPLT",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,0)]
  private String private_sCplt ="";

  
  [BRIDATOAttributRubriqueBdd("TIER_POSTAL",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,0)]
  private String private_sPostal ="";

  
  [BRIDATOAttributRubriqueBdd("TIER_BUREAU",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,0)]
  private String private_sBureau ="";

  
  [BRIDATOAttributRubriqueBdd("TIER_TEL",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,0)]
  private String private_sTel ="";

  
  [BRIDATOAttributRubriqueBdd("TIER_FAX",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,0)]
  private String private_sFax ="";

  
  [BRIDATOAttributRubriqueBdd("TIER_INSEE",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,0)]
  private String private_sInsee ="";

  [BRIDATOAttributRubriqueBdd("TIER_SIREN",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,0)]
  private String private_sSiren ="";

  [BRIDATOAttributRubriqueBdd("TIER_NIC",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,0)]
  private String private_sNic ="";

  [BRIDATOAttributRubriqueBdd("TIER_APE",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,0)]
  private String private_sApe ="";

  [BRIDATOAttributRubriqueBdd("TIER_CEE",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,0)]
  private String private_sCee ="";

  [BRIDATOAttributRubriqueBdd("TIER_FRP",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,0)]
  private String private_sFrp ="";

  [BRIDATOAttributRubriqueBdd("TIER_CDI",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,0)]
  private String private_sCdi ="";

  [BRIDATOAttributRubriqueBdd("TIER_REF",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,0)]
  private String private_sRef ="";

  /// <summary>
  /// This column's third attribute argument is "R", while the field itself starts as "". The
  /// attribute value does not affect the in-memory initial value.
  /// </summary>
  [BRIDATOAttributRubriqueBdd("TIER_REGL",false,"R",true,false,1,0)]
  private String private_sRegl ="";

  [BRIDATOAttributRubriqueBdd("CPT_CODE",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,0)]
  private String private_sCptCode ="";

  [BRIDATOAttributRubriqueBdd("TIER_PROFESSION",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,0)]
  private String private_sProfession ="";

  [BRIDATOAttributRubriqueBdd("TIER_PRENOM",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,0)]
  private String private_sPrenom ="";

  [BRIDATOAttributRubriqueBdd("TIER_ADR_EMAIL",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,0)]
  private String private_sAdrEmail ="";

  [BRIDATOAttributRubriqueBdd("TIER_PAYS",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,0)]
  private String private_sPays ="";

  [BRIDATOAttributRubriqueBdd("TIER_ZONE_OCR",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,0)]
  private String private_sZoneOcr ="";

  [BRIDATOAttributRubriqueBdd("TIER_TITRE",false,BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL,true,false,1,0)]
  private String private_sTitre ="";


  /// <summary>
  /// Does nothing beyond field initialisers: the two integers start at 0 and every string starts at
  /// "", never null.
  /// </summary>
  public BRIDATOEnrTiers()
  {
  }
  /// <summary>
  /// Links the record to its table class, so code that only holds a record can find the matching
  /// table type.
  /// </summary>
  public override Type getTypeBRIDATOTable()
  {
      return typeof(BRIDATOTableTiers);
  }
  /// <summary>
  /// Renders only the identifier, e.g. a record with iId 57 prints as "57", whatever its other
  /// columns hold.
  /// </summary>
  public override string ToString()
  {
      return private_iId.ToString();
  }


  public Int32 iId
  {
    get
    {
      return private_iId;
    }

    // Integer setters have no range check or truncation. Assigning the current value is a no-op
    // and records no modification.
    set
    {
      if (value!=private_iId)
      {
          private_iId=value;
          AjouteHistoriqueModification("private_iId");
      }
    }
  }

  #region CHAMPS STRING
  public String sRs
  {
    get
    {
      return private_sRs;
    }
    set
    {
        // Null and "" are both normalised to "" first, so setting null on a field already holding
        // "" counts as no change and skips the history call.
        if (String.IsNullOrEmpty(value)) value = "";
        // The comparison uses the untruncated input. Assigning a 35-character name whose first 30
        // characters equal the stored name therefore passes this test, gets cut back to the same
        // 30 characters, and is still reported as a modification.
        if (value!=private_sRs)
      {
          // Keeps at most 30 characters; e.g. a 42-character value keeps characters 0 to 29.
          if (!String.IsNullOrEmpty(value) && (value.Length>30))
              value=value.Substring(0,30);
        private_sRs=value;
          AjouteHistoriqueModification("private_sRs");
      }
    }
  }

  public String sNumVoie
  {
    get
    {
      return private_sNumVoie;
    }
    set
    {
        if (String.IsNullOrEmpty(value)) value = "";
        if (value!=private_sNumVoie)
      {
          // Limit is 4 characters: "12345" is stored as "1234".
          if (!String.IsNullOrEmpty(value) && (value.Length>4))
              value=value.Substring(0,4);
        private_sNumVoie=value;
          AjouteHistoriqueModification("private_sNumVoie");
      }
    }
  }

  public String sNatVoie
  {
    get
    {
      return private_sNatVoie;
    }
    set
    {
        if (String.IsNullOrEmpty(value)) value = "";
        if (value!=private_sNatVoie)
      {
          if (!String.IsNullOrEmpty(value) && (value.Length>27))
              value=value.Substring(0,27);
        private_sNatVoie=value;
          AjouteHistoriqueModification("private_sNatVoie");
      }
    }
  }

  public String sHameau
  {
    get
    {
      return private_sHameau;
    }
    set
    {
        if (String.IsNullOrEmpty(value)) value = "";
        if (value!=private_sHameau)
      {
          if (!String.IsNullOrEmpty(value) && (value.Length>32))
              value=value.Substring(0,32);
        private_sHameau=value;
          AjouteHistoriqueModification("private_sHameau");
      }
    }
  }

  public String sCplt
  {
    get
    {
      return private_sCplt;
    }
    set
    {
        if (String.IsNullOrEmpty(value)) value = "";
        if (value!=private_sCplt)
      {
          if (!String.IsNullOrEmpty(value) && (value.Length>32))
              value=value.Substring(0,32);
        private_sCplt=value;
          AjouteHistoriqueModification("private_sCplt");
      }
    }
  }

  public String sPostal
  {
    get
    {
      return private_sPostal;
    }
    set
    {
        if (String.IsNullOrEmpty(value)) value = "";
        if (value!=private_sPostal)
      {
          // Limit is 5 characters, so "750012" is stored as "75001" and a shorter value like "750"
          // is kept unchanged.
          if (!String.IsNullOrEmpty(value) && (value.Length>5))
              value=value.Substring(0,5);
        private_sPostal=value;
          AjouteHistoriqueModification("private_sPostal");
      }
    }
  }

  public String sBureau
  {
    get
    {
      return private_sBureau;
    }
    set
    {
        if (String.IsNullOrEmpty(value)) value = "";
        if (value!=private_sBureau)
      {
          // Same cut as sNatVoie: 27 characters.
          if (!String.IsNullOrEmpty(value) && (value.Length>27))
              value=value.Substring(0,27);
        private_sBureau=value;
          AjouteHistoriqueModification("private_sBureau");
      }
    }
  }

  public String sTel
  {
    get
    {
      return private_sTel;
    }
    set
    {
        if (String.IsNullOrEmpty(value)) value = "";
        if (value!=private_sTel)
      {
          // Limit is 20 characters, the same as sFax below. Spaces or separators count toward the
          // limit because no cleaning is done.
          if (!String.IsNullOrEmpty(value) && (value.Length>20))
              value=value.Substring(0,20);
        private_sTel=value;
          AjouteHistoriqueModification("private_sTel");
      }
    }
  }

  public String sFax
  {
    get
    {
      return private_sFax;
    }
    set
    {
        if (String.IsNullOrEmpty(value)) value = "";
        if (value!=private_sFax)
      {
          if (!String.IsNullOrEmpty(value) && (value.Length>20))
              value=value.Substring(0,20);
        private_sFax=value;
          AjouteHistoriqueModification("private_sFax");
      }
    }
  }

  public String sInsee
  {
    get
    {
      return private_sInsee;
    }
    set
    {
        if (String.IsNullOrEmpty(value)) value = "";
        if (value!=private_sInsee)
      {
          if (!String.IsNullOrEmpty(value) && (value.Length>5))
              value=value.Substring(0,5);
        private_sInsee=value;
          AjouteHistoriqueModification("private_sInsee");
      }
    }
  }

  public String sSiren
  {
    get
    {
      return private_sSiren;
    }
    set
    {
        if (String.IsNullOrEmpty(value)) value = "";
        if (value!=private_sSiren)
      {
          // Limit is 9 characters; no check is made that the content is numeric.
          if (!String.IsNullOrEmpty(value) && (value.Length>9))
              value=value.Substring(0,9);
        private_sSiren=value;
          AjouteHistoriqueModification("private_sSiren");
      }
    }
  }

  public String sNic
  {
    get
    {
      return private_sNic;
    }
    set
    {
        if (String.IsNullOrEmpty(value)) value = "";
        if (value!=private_sNic)
      {
          if (!String.IsNullOrEmpty(value) && (value.Length>5))
              value=value.Substring(0,5);
        private_sNic=value;
          AjouteHistoriqueModification("private_sNic");
      }
    }
  }

  public String sApe
  {
    get
    {
      return private_sApe;
    }
    set
    {
        if (String.IsNullOrEmpty(value)) value = "";
        if (value!=private_sApe)
      {
          if (!String.IsNullOrEmpty(value) && (value.Length>5))
              value=value.Substring(0,5);
        private_sApe=value;
          AjouteHistoriqueModification("private_sApe");
      }
    }
  }

  public String sCee
  {
    get
    {
      return private_sCee;
    }
    set
    {
        if (String.IsNullOrEmpty(value)) value = "";
        if (value!=private_sCee)
      {
          // Limit is 17 characters, the widest of the identifier-style columns in this record.
          if (!String.IsNullOrEmpty(value) && (value.Length>17))
              value=value.Substring(0,17);
        private_sCee=value;
          AjouteHistoriqueModification("private_sCee");
      }
    }
  }

  public String sFrp
  {
    get
    {
      return private_sFrp;
    }
    set
    {
        if (String.IsNullOrEmpty(value)) value = "";
        if (value!=private_sFrp)
      {
          if (!String.IsNullOrEmpty(value) && (value.Length>15))
              value=value.Substring(0,15);
        private_sFrp=value;
          AjouteHistoriqueModification("private_sFrp");
      }
    }
  }

  public String sCdi
  {
    get
    {
      return private_sCdi;
    }
    set
    {
        if (String.IsNullOrEmpty(value)) value = "";
        if (value!=private_sCdi)
      {
          // Limit is 2 characters. With "AB" stored, assigning "ABC" differs from "AB", is cut to
          // "AB", and triggers AjouteHistoriqueModification even though the stored text does not
          // change.
          if (!String.IsNullOrEmpty(value) && (value.Length>2))
              value=value.Substring(0,2);
        private_sCdi=value;
          AjouteHistoriqueModification("private_sCdi");
      }
    }
  }

  public String sRef
  {
    get
    {
      return private_sRef;
    }
    set
    {
        if (String.IsNullOrEmpty(value)) value = "";
        if (value!=private_sRef)
      {
          if (!String.IsNullOrEmpty(value) && (value.Length>32))
              value=value.Substring(0,32);
        private_sRef=value;
          AjouteHistoriqueModification("private_sRef");
      }
    }
  }

  public String sRegl
  {
    get
    {
      return private_sRegl;
    }
    set
    {
        if (String.IsNullOrEmpty(value)) value = "";
        if (value!=private_sRegl)
      {
          // Single-character column: any longer input keeps only its first character, e.g.
          // "Remise" becomes "R".
          if (!String.IsNullOrEmpty(value) && (value.Length>1))
              value=value.Substring(0,1);
        private_sRegl=value;
          AjouteHistoriqueModification("private_sRegl");
      }
    }
  }

  public Int32 iBqeCode
  {
    get
    {
      return private_iBqeCode;
    }

    set
    {
      // Same pattern as iId: any integer is accepted, including 0 and negatives, with no link to
      // the BQE_CODE attribute default of "0".
      if (value!=private_iBqeCode)
      {
          private_iBqeCode=value;
          AjouteHistoriqueModification("private_iBqeCode");
      }
    }
  }

  public String sCptCode
  {
    get
    {
      return private_sCptCode;
    }
    set
    {
        if (String.IsNullOrEmpty(value)) value = "";
        if (value!=private_sCptCode)
      {
          // Limit is 13 characters.
          if (!String.IsNullOrEmpty(value) && (value.Length>13))
              value=value.Substring(0,13);
        private_sCptCode=value;
          AjouteHistoriqueModification("private_sCptCode");
      }
    }
  }
  public String sProfession
  {
    get
    {
      return private_sProfession;
    }
    set
    {
        if (String.IsNullOrEmpty(value)) value = "";
        if (value!=private_sProfession)
      {
          if (!String.IsNullOrEmpty(value) && (value.Length>48))
              value=value.Substring(0,48);
        private_sProfession=value;
          AjouteHistoriqueModification("private_sProfession");
      }
    }
  }
  public String sPrenom
  {
    get
    {
      return private_sPrenom;
    }
    set
    {
        if (String.IsNullOrEmpty(value)) value = "";
        if (value!=private_sPrenom)
      {
          if (!String.IsNullOrEmpty(value) && (value.Length>30))
              value=value.Substring(0,30);
        private_sPrenom=value;
          AjouteHistoriqueModification("private_sPrenom");
      }
    }
  }
  public String sAdrEmail
  {
    get
    {
      return private_sAdrEmail;
    }
    set
    {
        if (String.IsNullOrEmpty(value)) value = "";
        if (value!=private_sAdrEmail)
      {
          // Largest limit in the record at 100 characters; no format check is applied to the
          // address.
          if (!String.IsNullOrEmpty(value) && (value.Length>100))
              value=value.Substring(0,100);
        private_sAdrEmail=value;
          AjouteHistoriqueModification("private_sAdrEmail");
      }
    }
  }
  public String sPays
  {
    get
    {
      return private_sPays;
    }
    set
    {
        if (String.IsNullOrEmpty(value)) value = "";
        if (value!=private_sPays)
      {
          // Two-character column, so "FRA" is stored as "FR".
          if (!String.IsNullOrEmpty(value) && (value.Length>2))
              value=value.Substring(0,2);
        private_sPays=value;
          AjouteHistoriqueModification("private_sPays");
      }
    }
  }
  public String sZoneOcr
  {
    get
    {
      return private_sZoneOcr;
    }
    set
    {
        if (String.IsNullOrEmpty(value)) value = "";
        if (value!=private_sZoneOcr)
      {
          // Limit is 50 characters.
          if (!String.IsNullOrEmpty(value) && (value.Length>50))
              value=value.Substring(0,50);
        private_sZoneOcr=value;
          AjouteHistoriqueModification("private_sZoneOcr");
      }
    }
  }
  /// <summary>
  /// Declared with the lowercase string alias, which is the same type as String; behaviour matches
  /// the other text setters with a 30-character limit.
  /// </summary>
  public string sTitre
  {
    get
    {
      return private_sTitre;
    }
    set
    {
        if (String.IsNullOrEmpty(value)) value = "";
        if (value!=private_sTitre)
      {
          if (!String.IsNullOrEmpty(value) && (value.Length>30))
              value=value.Substring(0,30);
        private_sTitre=value;
          AjouteHistoriqueModification("private_sTitre");
      }
    }
  }
  #endregion

}//BRIDATOEnrTiers

}

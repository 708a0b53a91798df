/*
 * Maps the CABINET database table onto a record class and a table class bound to a connection.
 * Each side names the other: the table reports BRIDATOEnrCabinet as its record type, and the
 * record reports BRIDATOTableCabinet as its table type. Each column is a private field tagged with
 * its column name, and a public property wraps each field. Every setter acts only when the new
 * value differs from the stored one. String setters then cut the value to a fixed length, and
 * every setter calls AjouteHistoriqueModification with the private field's name, so assigning the
 * current value records nothing.
 */
using BRIDATO.SQL;
using System;
namespace SoltaZa.Contexte.Commun.Perso {
   /// <summary>
   /// Table class for cabinet records; it adds no queries of its own and only fixes the record type
   /// and a logging flag on top of the generic base.
   /// </summary>
   public class BRIDATOTableCabinet : BRIDATOTable<BRIDATOEnrCabinet> {
      public BRIDATOTableCabinet(BRIDATOBddCnx bddcnx)
         : base(bddcnx, false) {
         // Runs after the base constructor, so this false value replaces whatever the base gave
         // _bLogRequeteSiNomade for this table.
         _bLogRequeteSiNomade = false;
      }
      /// <summary>
      /// Supplies the record type to the base; it must stay in step with the type argument
      /// BRIDATOEnrCabinet and with getTypeBRIDATOTable below.
      /// </summary>
      protected override Type getTypeEnregistrement() {
         return typeof(BRIDATOEnrCabinet);
      }
   }
   /// <summary>
   /// Binds the record class to the CABINET table; each tagged field below is bound to one column
   /// of it.
   /// </summary>
   [BRIDATOAttributTableBdd("CABINET", false, false)]
   public class BRIDATOEnrCabinet : BRIDATOEnr {
      /// <summary>
      /// CAB_ID is the only field in this class whose second attribute argument is true; all the
      /// other columns pass false.
      /// </summary>
      [BRIDATOAttributRubriqueBdd("CAB_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
      private long private_idId;
      [BRIDATOAttributRubriqueBdd("CAB_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
      private string private_sCode;
      [BRIDATOAttributRubriqueBdd("CAB_RS", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
      private string private_sRs;
      [BRIDATOAttributRubriqueBdd("CAB_SIREN", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
      private string private_sSiren;
      [BRIDATOAttributRubriqueBdd("CAB_NIC", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
      private string private_sNic;
      [BRIDATOAttributRubriqueBdd("CAB_LIB_VOIE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
      private string private_sLibVoie;
      [BRIDATOAttributRubriqueBdd("CAB_CODE_POSTAL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
      private string private_sCodePostal;
      [BRIDATOAttributRubriqueBdd("CAB_LOCALITE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
      private string private_sLocalite;
      [BRIDATOAttributRubriqueBdd("CAB_PAYS", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
      private string private_sPays;
      [BRIDATOAttributRubriqueBdd("CAB_CODE_DISTRIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
      private string private_sCodeDistrib;
      [BRIDATOAttributRubriqueBdd("CAB_CPLT_LOC", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
      private string private_sCpltLoc;
      [BRIDATOAttributRubriqueBdd("CAB_SERVICE_DISTRIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
      private string private_sServiceDistrib;
      [BRIDATOAttributRubriqueBdd("CAB_VALIDATION_VERSEMENT_AUTO", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
      private bool private_bValidationVersementAuto;
      public BRIDATOEnrCabinet() {
      }
      /// <summary>
      /// Reverse link to the table class, paired with getTypeEnregistrement in BRIDATOTableCabinet.
      /// </summary>
      public override Type getTypeBRIDATOTable() {
         return typeof(BRIDATOTableCabinet);
      }
      public override string ToString() {
         // Shows only the numeric id, so 42 gives "42" and an unset record gives "0"; the other
         // columns never appear.
         return (private_idId.ToString());
      }
      // -- ACCESSEURS
      // identifiant
      public long idId {
         get { return this.private_idId; }
         set {
            // The equality test keeps a repeated assignment from being logged as a modification.
            if (value != this.private_idId) {
               this.private_idId = value;
               // Logs the private field name, the one carrying the column attribute, and not the
               // property name idId.
               this.AjouteHistoriqueModification("private_idId");
            }
         }
      }
      public string sCode {
         get { return this.private_sCode; }
         set {
            // The test compares the raw value before truncation. If "ABCDEFGHIJ" is stored and
            // "ABCDEFGHIJKL" is assigned, the test passes and the cut result equals the old value,
            // yet a modification is still logged.
            if (value != this.private_sCode) {
               // A null value passes through without being cut, so the field can hold null; only a
               // non-null value over 10 characters is shortened.
               if (value != null && value.Length > 10) {
                  value = value.Substring(0, 10);
               }
               this.private_sCode = value;
               this.AjouteHistoriqueModification("private_sCode");
            }
         }
      }
      public string sRs {
         get { return this.private_sRs; }
         set {
            if (value != this.private_sRs) {
               if (value != null && value.Length > 50) {
                  value = value.Substring(0, 50);
               }
               this.private_sRs = value;
               this.AjouteHistoriqueModification("private_sRs");
            }
         }
      }
      public string sSiren {
         get { return this.private_sSiren; }
         set {
            if (value != this.private_sSiren) {
               // Keeps the first 9 characters, so "12345678901234" is stored as "123456789".
               if (value != null && value.Length > 9) {
                  value = value.Substring(0, 9);
               }
               this.private_sSiren = value;
               this.AjouteHistoriqueModification("private_sSiren");
            }
         }
      }
      public string sNic {
         get { return this.private_sNic; }
         set {
            if (value != this.private_sNic) {
               // Limit is 5 characters; a longer value keeps only its first five.
               if (value != null && value.Length > 5) {
                  value = value.Substring(0, 5);
               }
               this.private_sNic = value;
               this.AjouteHistoriqueModification("private_sNic");
            }
         }
      }
      public string sLibVoie {
         get { return this.private_sLibVoie; }
         set {
            if (value != this.private_sLibVoie) {
               if (value != null && value.Length > 50) {
                  value = value.Substring(0, 50);
               }
               this.private_sLibVoie = value;
               this.AjouteHistoriqueModification("private_sLibVoie");
            }
         }
      }

      public string sCodePostal {
         get { return this.private_sCodePostal; }
         set {
            if (value != this.private_sCodePostal) {
               // Same 5-character cut as sNic; "750001" would become "75000".
               if (value != null && value.Length > 5) {
                  value = value.Substring(0, 5);
               }
               this.private_sCodePostal = value;
               this.AjouteHistoriqueModification("private_sCodePostal");
            }
         }
      }
      public string sLocalite {
         get { return this.private_sLocalite; }
         set {
            if (value != this.private_sLocalite) {
               if (value != null && value.Length > 50) {
                  value = value.Substring(0, 50);
               }
               this.private_sLocalite = value;
               this.AjouteHistoriqueModification("private_sLocalite");
            }
         }
      }
      public string sPays {
         get { return this.private_sPays; }
         set {
            if (value != this.private_sPays) {
               // Only 2 characters are kept, so a three-letter value such as "FRA" becomes "FR".
               if (value != null && value.Length > 2) {
                  value = value.Substring(0, 2);
               }
               this.private_sPays = value;
               this.AjouteHistoriqueModification("private_sPays");
            }
         }
      }
      public string sCodeDistrib {
         get { return this.private_sCodeDistrib; }
         set {
            if (value != this.private_sCodeDistrib) {
               if (value != null && value.Length > 50) {
                  value = value.Substring(0, 50);
               }
               this.private_sCodeDistrib = value;
               this.AjouteHistoriqueModification("private_sCodeDistrib");
            }
         }
      }
      public string sCpltLoc {
         get { return this.private_sCpltLoc; }
         set {
            if (value != this.private_sCpltLoc) {
               if (value != null && value.Length > 50) {
                  value = value.Substring(0, 50);
               }
               this.private_sCpltLoc = value;
               this.AjouteHistoriqueModification("private_sCpltLoc");
            }
         }
      }
      public string sServiceDistrib {
         get { return this.private_sServiceDistrib; }
         set {
            if (value != this.private_sServiceDistrib) {
               if (value != null && value.Length > 50) {
                  value = value.Substring(0, 50);
               }
               this.private_sServiceDistrib = value;
               this.AjouteHistoriqueModification("private_sServiceDistrib");
            }
         }
      }
      public bool bValidationVersementAuto {
         get { return this.private_bValidationVersementAuto; }
         set {
            // No length rule applies to the boolean; only a real change from true to false or back
            // is logged.
            if (value != this.private_bValidationVersementAuto) {
               this.private_bValidationVersementAuto = value;
               this.AjouteHistoriqueModification("private_bValidationVersementAuto");
            }
         }
      }
   }
}

/*
 * Maps the COLLABORATEUR table onto a record class and a table class, wired the same way as the
 * cabinet pair. A record holds its own id, two short codes, a name, contact fields and idCab.
 * idCab is stored in a column named CAB_ID, the same name as the cabinet's id column. Each setter
 * skips an unchanged value. String setters then truncate the value to a fixed length, and every
 * setter logs the private field name through AjouteHistoriqueModification.
 */
using BRIDATO.SQL;
using System;
namespace SoltaZa.Contexte.Commun.Perso {
   public class BRIDATOTableCollaborateur : BRIDATOTable<BRIDATOEnrCollaborateur> {
      public BRIDATOTableCollaborateur(BRIDATOBddCnx bddcnx)
         : base(bddcnx, false) {
         // Set after the base constructor runs, so it replaces the base's value of
         // _bLogRequeteSiNomade for this table.
         _bLogRequeteSiNomade = false;
      }
      /// <summary>
      /// Must name the same type as the generic argument and as the record's getTypeBRIDATOTable
      /// answer.
      /// </summary>
      protected override Type getTypeEnregistrement() {
         return typeof(BRIDATOEnrCollaborateur);
      }
   }
   [BRIDATOAttributTableBdd("COLLABORATEUR", false, false)]
   public class BRIDATOEnrCollaborateur : BRIDATOEnr {
      /// <summary>
      /// COL_ID is the only field in this class whose second attribute argument is true.
      /// </summary>
      [BRIDATOAttributRubriqueBdd("COL_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
      private long private_idId;
      [BRIDATOAttributRubriqueBdd("COL_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
      private string private_sCode;
      [BRIDATOAttributRubriqueBdd("COL_MDP", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
      private string private_sMdp;
      [BRIDATOAttributRubriqueBdd("COL_NOM_PRENOM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
      private string private_sNomPrenom;
      /// <summary>
      /// The column is CAB_ID, matching the id column of CABINET; here its second attribute
      /// argument is false, unlike in the cabinet record.
      /// </summary>
      [BRIDATOAttributRubriqueBdd("CAB_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
      private long private_idCab;
      [BRIDATOAttributRubriqueBdd("COL_CIVILITE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
      private string private_sCivilite;
      [BRIDATOAttributRubriqueBdd("COL_DOMAINE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
      private string private_sDomaine;
      [BRIDATOAttributRubriqueBdd("COL_MAIL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
      private string private_sMail;
      [BRIDATOAttributRubriqueBdd("COL_TEL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
      private string private_sTel;
      [BRIDATOAttributRubriqueBdd("COL_FAX", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
      private string private_sFax;
      public BRIDATOEnrCollaborateur() {
      }
      public override Type getTypeBRIDATOTable() {
         return typeof(BRIDATOTableCollaborateur);
      }
      public override string ToString() {
         // Returns only the id as text; an unsaved record with no id set shows "0".
         return (private_idId.ToString());
      }
      // -- ACCESSEURS
      // identifiant
      public long idId {
         get { return this.private_idId; }
         set {
            // An equal value leaves the record untouched and logs nothing.
            if (value != this.private_idId) {
               this.private_idId = value;
               this.AjouteHistoriqueModification("private_idId");
            }
         }
      }

      // Chaîne de caractères première MDP des collaborateurs
      public string sCode {
         get { return this.private_sCode; }
         set {
            // The raw value is compared before cutting, so a longer string whose first 10
            // characters match the stored value still logs a change.
            if (value != this.private_sCode) {
               if (value != null && value.Length > 10) {
                  value = value.Substring(0, 10);
               }
               this.private_sCode = value;
               this.AjouteHistoriqueModification("private_sCode");
            }
         }
      }
      // Chaîne de caractères second MDP des collaborateurs
      public string sMdp {
         get { return this.private_sMdp; }
         set {
            if (value != this.private_sMdp) {
               // Keeps at most 10 characters; an 11-character value silently loses its last
               // character.
               if (value != null && value.Length > 10) {
                  value = value.Substring(0, 10);
               }
               this.private_sMdp = value;
               this.AjouteHistoriqueModification("private_sMdp");
            }
         }
      }
      // Chaîne de caractères. Le nom prénom d'un collaborateur'
      public string sNomPrenom {
         get { return this.private_sNomPrenom; }
         set {
            if (value != this.private_sNomPrenom) {
               // Cut at 80 characters; null is stored as null, not as an empty string.
               if (value != null && value.Length > 80) {
                  value = value.Substring(0, 80);
               }
               this.private_sNomPrenom = value;
               this.AjouteHistoriqueModification("private_sNomPrenom");
            }
         }
      }
      // Entier. lien avec le cabinet pour lequel travaille le collaborateur
      public long idCab {
         get { return this.private_idCab; }
         set {
            // The cabinet id is stored without any check that such a cabinet exists.
            if (value != this.private_idCab) {
               this.private_idCab = value;
               this.AjouteHistoriqueModification("private_idCab");
            }
         }
      }
      public string sCivilite {
         get { return this.private_sCivilite; }
         set {
            if (value != this.private_sCivilite) {
               // Keeps only 2 characters, as sDomaine does below.
               if (value != null && value.Length > 2) {
                  value = value.Substring(0, 2);
               }
               this.private_sCivilite = value;
               this.AjouteHistoriqueModification("private_sCivilite");
            }
         }
      }
      public string sDomaine {
         get { return this.private_sDomaine; }
         set {
            if (value != this.private_sDomaine) {
               if (value != null && value.Length > 2) {
                  value = value.Substring(0, 2);
               }
               this.private_sDomaine = value;
               this.AjouteHistoriqueModification("private_sDomaine");
            }
         }
      }
      public string sMail {
         get { return this.private_sMail; }
         set {
            if (value != this.private_sMail) {
               // The widest string field here, cut at 100 characters.
               if (value != null && value.Length > 100) {
                  value = value.Substring(0, 100);
               }
               this.private_sMail = value;
               this.AjouteHistoriqueModification("private_sMail");
            }
         }
      }
      public string sTel {
         get { return this.private_sTel; }
         set {
            if (value != this.private_sTel) {
               // sTel and sFax share the same 20-character limit.
               if (value != null && value.Length > 20) {
                  value = value.Substring(0, 20);
               }
               this.private_sTel = value;
               this.AjouteHistoriqueModification("private_sTel");
            }
         }
      }
      public string sFax {
         get { return this.private_sFax; }
         set {
            if (value != this.private_sFax) {
               if (value != null && value.Length > 20) {
                  value = value.Substring(0, 20);
               }
               this.private_sFax = value;
               this.AjouteHistoriqueModification("private_sFax");
            }
         }
      }
   }
}

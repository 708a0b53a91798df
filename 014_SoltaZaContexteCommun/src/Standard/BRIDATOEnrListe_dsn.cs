/*
 * Record for the LISTE_DSN table, pointing to BRIDATOTableListe_dsn as its table class. The string
 * fields start as "" and their setters turn null into "", so they never hold null. Each setter
 * cuts the value to the same length given as the last argument of its column attribute. It then
 * logs the private field name for any real change.
 */
using System;
using BRIDATO.SQL;

#region Table des Listes dsn

namespace SoltaZa.Contexte.Commun.Standard {
   [BRIDATOAttributTableBdd("LISTE_DSN", false, false)]
   public class BRIDATOEnrListe_dsn : BRIDATOEnr
   {
      [BRIDATOAttributRubriqueBdd("LD_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
      private long private_idId;

      /// <summary>
      /// This field passes 2 as its sixth attribute argument, where the other fields in this class
      /// pass 1.
      /// </summary>
      [BRIDATOAttributRubriqueBdd("LD_I_PHASE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 2, 0)]
      private int private_iPhase;

      /// <summary>
      /// The final 50 is the same limit that the sDatatype setter enforces.
      /// </summary>
      [BRIDATOAttributRubriqueBdd("LD_DATATYPE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true,
         false, 1, 50)]
      private string private_sDatatype = "";

      [BRIDATOAttributRubriqueBdd("LD_VALEUR", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true,
         false, 1, 14)]
      private string private_sValeur = "";

      [BRIDATOAttributRubriqueBdd("LD_LIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true,
         false, 1, 200)]
      private string private_sLib = "";

      public BRIDATOEnrListe_dsn()
      {
      }

      public override Type getTypeBRIDATOTable()
      {
         return typeof(BRIDATOTableListe_dsn);
      }

      public override string ToString()
      {
         // Only the id is shown; the label and value fields play no part.
         return this.private_idId.ToString();
      }

      /* Accesseurs */

      // id
      public long idId {
         get => this.private_idId;

         set {
            if (value != this.private_idId) {
               this.private_idId = value;
               AjouteHistoriqueModification("private_idId");
            }
         }
      }

      // sDatatype
      public string sDatatype {
         get => this.private_sDatatype;

         set {
            // The value is turned into "" before the comparison. With "" stored, assigning null
            // counts as no change and logs nothing.
            if (string.IsNullOrEmpty(value)) {
               value = "";
            }

            if (value != this.private_sDatatype) {
               // Cut at 50, so a 60-character data type keeps its first 50 characters.
               if (!string.IsNullOrEmpty(value) && value.Length > 50) {
                  value = value.Substring(0, 50);
               }

               this.private_sDatatype = value;
               this.AjouteHistoriqueModification("private_sDatatype");
            }
         }
      }

      // sValeur
      public string sValeur {
         get => this.private_sValeur;

         set {
            if (string.IsNullOrEmpty(value)) {
               value = "";
            }

            if (value != this.private_sValeur) {
               // Limit 14, matching the 14 in the LD_VALEUR attribute.
               if (!string.IsNullOrEmpty(value) && value.Length > 14) {
                  value = value.Substring(0, 14);
               }

               this.private_sValeur = value;
               this.AjouteHistoriqueModification("private_sValeur");
            }
         }
      }

      public string sLib {
         get => this.private_sLib;

         set {
            if (string.IsNullOrEmpty(value)) {
               value = "";
            }

            if (value != this.private_sLib) {
               // Longest field here; a 250-character label is cut to its first 200 characters.
               if (!string.IsNullOrEmpty(value) && value.Length > 200) {
                  value = value.Substring(0, 200);
               }

               this.private_sLib = value;
               this.AjouteHistoriqueModification("private_sLib");
            }
         }
      }

      public int iPhase {
         get => this.private_iPhase;

         set {
            // Plain int with no range check; any value, including negative ones, is accepted.
            if (value != this.private_iPhase) {
               this.private_iPhase = value;
               this.AjouteHistoriqueModification("private_iPhase");
            }
         }
      }
   }
}

			#endregion

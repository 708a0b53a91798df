/*
 * Maps the VERSION table onto a record class and a table class. The table class has two
 * constructors. A call with only a connection resolves to the first one, since C# prefers the
 * overload that needs no default value filled in. Both constructors pass false for the archive
 * flag in that case. The record keeps an id and a date-time string of at most 14 characters, and
 * every real change is logged by field name.
 */
using System;
using BRIDATO.SQL;

#region Table des Versions

namespace SoltaZa.Contexte.Commun.Standard {
   public class BRIDATOTableVersion : BRIDATOTable<BRIDATOEnrVersion>
   {
      public BRIDATOTableVersion(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
      {
      }

      /// <summary>
      /// Passing true for barchive is the only way to build this table with the archive flag set.
      /// </summary>
      public BRIDATOTableVersion(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
      {
      }

      protected override Type getTypeEnregistrement()
      {
         return typeof(BRIDATOEnrVersion);
      }
   }

   /// <summary>
   /// Enregistrement de la table VERSION
   /// </summary>
   [BRIDATOAttributTableBdd("VERSION", false, false)]
   public class BRIDATOEnrVersion : BRIDATOEnr
   {
      /// <summary>
      /// VER_ID passes false as its second argument and 3 as its sixth, unlike the 1 used by the id
      /// fields of the other records.
      /// </summary>
      [BRIDATOAttributRubriqueBdd("VER_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 3, 0)]
      private long private_idId;

      [BRIDATOAttributRubriqueBdd("VER_DATEHEURE_NUMERO", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true,
         false, 3, 14)]
      private string private_dhDateheureNumero = "";

      public BRIDATOEnrVersion()
      {
      }

      public override Type getTypeBRIDATOTable()
      {
         // No ToString override here, so this record prints with the base class's ToString.
         return typeof(BRIDATOTableVersion);
      }

      // -- ACCESSEURS

      // identifiant
      public long idId {
         get => this.private_idId;

         set {
            if (value != this.private_idId) {
               this.private_idId = value;
               AjouteHistoriqueModification("private_idId");
            }
         }
      }

      // Chaîne de caractères contenant une date et une heure
      public string dhDateheureNumero {
         get => this.private_dhDateheureNumero;

         set {
            // null and "" both become "", so clearing an already empty value logs nothing.
            if (string.IsNullOrEmpty(value)) {
               value = "";
            }

            if (value != this.private_dhDateheureNumero) {
               // Keeps 14 characters, so a 16-character value loses its last two.
               if (!string.IsNullOrEmpty(value) && value.Length > 14) {
                  value = value.Substring(0, 14);
               }

               this.private_dhDateheureNumero = value;
               this.AjouteHistoriqueModification("private_dhDateheureNumero");
            }
         }
      }
   }
}

			#endregion

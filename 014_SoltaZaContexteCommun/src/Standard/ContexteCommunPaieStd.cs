/*
 * Gathers five table objects for one connection, each created on first access. The connection cnx
 * comes from ContexteDonnees. Both update hooks are empty overrides. RazCache drops the five
 * instances, and the next access builds fresh ones on the connection cnx holds at that moment.
 */
using BRIDATO.SQL;

namespace SoltaZa.Contexte.Commun.Standard {
   public class ContexteCommunPaieStd : ContexteDonnees {
      
      //tables
      private BRIDATOTableDsn_controle tableDsnControle;
      /// <summary>
      /// Remains null until TableListeDsn is first read.
      /// </summary>
      private BRIDATOTableListe_dsn tableListeDsn;
      private BRIDATOTableCode_type_pers tableCodeTypeDsn;
      private BRIDATOTableBloc_dsn tableBlocDsn;
      private BRIDATOTableData_type tableDataType;
     
		public ContexteCommunPaieStd(bool disposeCnx) : base(disposeCnx)
      {
      }

      public ContexteCommunPaieStd(BRIDATOBddCnx cnx) : base(cnx)
      {
      }

      public override void ExecuterScriptDossierAvantMiseAJour()
      {
      }

      public override void ExecuterScriptDossierApresMiseAJour(int numVersionAvantMaj)
      {
      }

      public BRIDATOTableDsn_controle TableDsnControle {
         // The ?? assignment creates the table on the first read and returns that same instance on
         // later reads.
         get { return tableDsnControle ?? (tableDsnControle = new BRIDATOTableDsn_controle(cnx)); }
      }

      public BRIDATOTableListe_dsn TableListeDsn {
         get { return tableListeDsn ?? (tableListeDsn = new BRIDATOTableListe_dsn(cnx)); }
      }

      public BRIDATOTableCode_type_pers TableCodeTypeDsn {
         // The property name says Dsn, but it builds and returns a BRIDATOTableCode_type_pers.
         get { return tableCodeTypeDsn ?? (tableCodeTypeDsn = new BRIDATOTableCode_type_pers(cnx)); }
      }

      public BRIDATOTableBloc_dsn TableBlocDsn {
         get { return tableBlocDsn ?? (tableBlocDsn = new BRIDATOTableBloc_dsn(cnx)); }
      }

      public BRIDATOTableData_type TableDataType {
         get { return tableDataType ?? (tableDataType = new BRIDATOTableData_type(cnx)); }
      }
      
      /// <summary>
      /// Clears all five fields; existing references held by callers stay usable, but the
      /// properties return new instances afterwards.
      /// </summary>
      public void RazCache()
      {
         this.tableDsnControle = null;
         this.tableListeDsn = null;
         this.tableCodeTypeDsn = null;
         this.tableBlocDsn = null;
         this.tableDataType = null;
      }
   }
}

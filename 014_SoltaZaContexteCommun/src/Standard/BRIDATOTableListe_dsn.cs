/*
 * Maps ListeDsn entities to and from BRIDATOEnrListe_dsn records, and saves, selects and deletes
 * them through the BRIDATOTable base. A row is found either by its primary key idId or by the
 * triple Datatype, Valeur, Phase. EntiteToEnr uses that triple to decide whether an entity creates
 * a row, updates one or clashes with one, and then copies the entity's fields in. The save methods
 * run that mapping, pass the records to the base save and map the result back. Filters are text
 * conditions with quoted, escaped strings, and rows are read back through enregistrements, sorted
 * by idId.
 */
using BRIDATO.SQL;
using System;
using System.Collections.Generic;
using System.Linq;
using SoltaZa.Entites.Standard;

namespace SoltaZa.Contexte.Commun.Standard
{
	public class BRIDATOTableListe_dsn : BRIDATOTable<BRIDATOEnrListe_dsn>
	{
		public BRIDATOTableListe_dsn( BRIDATOBddCnx bddcnx ): base( bddcnx, false ) {}
		/// <summary>
		/// A call with only a connection binds to the one-argument constructor rather than this
		/// one, and both pass false for barchive.
		/// </summary>
		public BRIDATOTableListe_dsn( BRIDATOBddCnx bddcnx, bool barchive = false ): base( bddcnx, barchive ) {}
		protected override Type getTypeEnregistrement() { return typeof( BRIDATOEnrListe_dsn ); }

		public BRIDATOEnrListe_dsn[] SelectEnregistrements(string datatype,int phase)
		{
			// Returns every row matching datatype and phase, so several rows are allowed here. The
			// string is quoted and escaped and the phase is written bare: datatype a"b with phase
			// 3 gives (col="a""b") AND (col=3), with column names from ChampPourRequete.
			SQLSelectEnregistrements( string.Format("({0}=\"{1}\") AND ({2}={3})",BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrListe_dsn),"sDatatype"),EchappeTexte(datatype),BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrListe_dsn),"iPhase"),phase) );
			// Relies on the select having left its rows in enregistrements.
			return enregistrements;
		}

		/// <summary>
		/// Hides the base list and returns a new array sorted ascending by idId on every read, so
		/// each read sorts again.
		/// </summary>
		public new BRIDATOEnrListe_dsn[] enregistrements { get { return base.enregistrements.OrderBy( enr => enr.idId ).ToArray(); } }
		/// <summary>
		/// The IEnumerable&lt;ListeDsn&gt; save overload reaches this one, because its array
		/// argument matches this signature more closely.
		/// </summary>
		public virtual BRIDATOEnrListe_dsn[] SauvegardeEnregistrements( BRIDATOEnrListe_dsn[] enrs ) { return base.SauvegardeEnregistrements( enrs ).OrderBy( enr => enr.idId ).ToArray(); }
		/// <summary>
		/// recupAll loads the whole table before the sorted list is read.
		/// </summary>
		private BRIDATOEnrListe_dsn[] RecupererTous() { recupAll(); return enregistrements; }
		public ListeDsn[] RecupererToutesEntites() { return EnrsToEntites( RecupererTous() ); }
		public ListeDsn[] Entites { get { return EnrsToEntites( enregistrements ); } }

		/// <summary>
		/// The Id is copied only when it is not negative. A negative Id therefore keeps the id of
		/// the row found by key, or 0 on a new record, while every other field is overwritten.
		/// </summary>
		private void CopieEntiteToEnr( ListeDsn entite, ref BRIDATOEnrListe_dsn enr )
		{
			if( entite.Id >= 0 )
				enr.idId = entite.Id;
			enr.sLib	= entite.Lib ;
			enr.sDatatype	= entite.Datatype ;
			enr.sValeur	= entite.Valeur ;
			enr.iPhase	= entite.Phase ;
		}

		private static void CopieEnrToEntite( BRIDATOEnrListe_dsn enr, ref ListeDsn entite )
		{
			entite.Id	= enr.idId ;
			entite.Lib	= enr.sLib ;
			entite.Datatype	= enr.sDatatype ;
			entite.Valeur	= enr.sValeur ;
			entite.Phase	= enr.iPhase ;
		}

		/// <summary>
		/// The sign of entite.Id chooses the mode, and each mode queries the database on the key
		/// triple. A negative Id updates the row with the same triple or starts a new one. Zero
		/// creates a row and throws if the triple is taken. A positive Id updates a row and throws
		/// if the triple belongs to another id or no row has that id.
		/// </summary>
		public BRIDATOEnrListe_dsn EntiteToEnr( ListeDsn entite )
		{
			if( entite == null )
				return null;

			BRIDATOEnrListe_dsn enr;
			if( entite.Id < 0 )
			{
				enr = SelectUnEnregistrementParIndex( entite, false );
				if( enr == null )
					enr = new BRIDATOEnrListe_dsn() { idId = 0, };
			} else if( entite.Id == 0 ) {
				enr = SelectUnEnregistrementParIndex( entite, false );
				if( enr != null )
					throw new Exception( string.Format( "ListeDsn déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) ListeDsn avec ces valeurs", GetDetailsEnr( enr ) ) );
				enr = new BRIDATOEnrListe_dsn() { idId = 0, };
			} else {
				enr = SelectUnEnregistrementParIndex( entite, false );
				if( enr != null )
				{
					if( enr.idId != entite.Id )
						throw new Exception( string.Format( "ListeDsn déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) ListeDsn avec ces valeurs", GetDetailsEnr( enr ) ) );
				} else {
					// The triple is free, so the row is fetched by primary key and then takes the
					// entity's values, including its new triple.
					enr = SelectUnEnregistrement( entite.Id );
					if( enr == null )
						throw new Exception( string.Format( "ListeDsn inexistant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) ListeDsn avec ces valeurs", GetDetailsEntite( entite ) ) );
				}
			}
			CopieEntiteToEnr( entite, ref enr );

			return enr;
		}

		/// <summary>
		/// Uses the same three modes as the single overload, but searches the table loaded once by
		/// recupAll instead of querying for each entity, and skips null entities.
		/// </summary>
		public BRIDATOEnrListe_dsn[] EntiteToEnr( IEnumerable<ListeDsn> entites )
		{
			base.recupAll();
			List<BRIDATOEnrListe_dsn> enrs = new List<BRIDATOEnrListe_dsn>();
			foreach( ListeDsn entite in entites )
			{
				if(	entite != null )
				{
					BRIDATOEnrListe_dsn enr;
					if( entite.Id < 0 )
					{
						// If the table has no match, records built earlier in this batch are
						// searched too. Two new entities with the same triple therefore share one
						// record, and the later entity's values win.
						enr = SelectUnEnregistrementParIndex( entite, true ) ?? enrs.FirstOrDefault( e => entite.Datatype == e.sDatatype && entite.Valeur == e.sValeur && entite.Phase == e.iPhase );
						if( enr == null )
							enr = new BRIDATOEnrListe_dsn() { idId = 0, };
					} else if( entite.Id == 0 ) {
						// A match inside the batch also throws here, so one batch cannot create
						// the same triple twice.
						enr = SelectUnEnregistrementParIndex( entite, true ) ?? enrs.FirstOrDefault( e => entite.Datatype == e.sDatatype && entite.Valeur == e.sValeur && entite.Phase == e.iPhase );
						if( enr != null )
							throw new Exception( string.Format( "ListeDsn déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) ListeDsn avec ces valeurs", GetDetailsEnr( enr ) ) );
						enr = new BRIDATOEnrListe_dsn() { idId = 0, };
					} else {
						enr = SelectUnEnregistrementParIndex( entite, true );
						if( enr != null )
						{
							if( enr.idId != entite.Id )
								throw new Exception( string.Format( "ListeDsn déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) ListeDsn avec ces valeurs", GetDetailsEnr( enr ) ) );
						} else {
							// Finds the row by id among the loaded rows instead of running a new
							// query.
							enr = enregistrements.FirstOrDefault( e => e.idId == entite.Id );
							if( enr == null )
								throw new Exception( string.Format( "ListeDsn inexistant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) ListeDsn avec ces valeurs", GetDetailsEntite( entite ) ) );
						}
					}
					CopieEntiteToEnr( entite, ref enr );

					// An entity that resolved to a record already in the batch does not add that
					// record a second time.
					if( !enrs.Contains( enr ) )
						enrs.Add( enr );
				}
			}
			return enrs.ToArray();
		}

		public static ListeDsn EnrToEntite( BRIDATOEnrListe_dsn enr )
		{
			if( enr == null )
				return null;

			ListeDsn entite = new ListeDsn();
			CopieEnrToEntite( enr, ref entite );

			return entite;
		}

		/// <summary>
		/// A null record gives a null slot, so the output keeps the length and order of the input.
		/// </summary>
		public static ListeDsn[] EnrsToEntites( IEnumerable<BRIDATOEnrListe_dsn> enrs )
		{
			List<ListeDsn> entites = new List<ListeDsn>();
			foreach( BRIDATOEnrListe_dsn enr in enrs )
				entites.Add( enr == null ? null : new ListeDsn() { Id = enr.idId, Lib = enr.sLib, Datatype = enr.sDatatype, Valeur = enr.sValeur, Phase = enr.iPhase, } );

			return entites.ToArray();
		}

		public ListeDsn SauvegardeEnregistrement( ListeDsn entite )
		{
			if( entite == null )
				throw new Exception( "Impossible de sauvegarder une entité nulle." );

			// The record argument selects the base single-record save over this overload, and the
			// saved record comes back as a new entity.
			return	EnrToEntite( this.SauvegardeEnregistrement( EntiteToEnr( entite) ) );
		}

		public ListeDsn[] SauvegardeEnregistrements( IEnumerable<ListeDsn> entites )
		{
			BRIDATOEnrListe_dsn[] enrs = EntiteToEnr( entites );
			return EnrsToEntites( SauvegardeEnregistrements(enrs) );
		}

		public ListeDsn SelectUneEntite( object clePrimaire )
		{
			return	EnrToEntite( SelectUnEnregistrement( clePrimaire ) );
		}

		public BRIDATOEnrListe_dsn SelectUnEnregistrement(string datatype,string valeur,int phase)
		{
			SQLSelectEnregistrements( string.Format("({0}=\"{1}\") AND ({2}=\"{3}\") AND ({4}={5})",BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrListe_dsn),"sDatatype"),EchappeTexte(datatype),BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrListe_dsn),"sValeur"),EchappeTexte(valeur),BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrListe_dsn),"iPhase"),phase) );
			// More than one row throws, so the triple acts as a unique key; no rows gives null.
			if( enregistrements.Count() > 1 )
				throw new Exception( "plusieurs ListeDsn trouvé(e)s." );
			return enregistrements.FirstOrDefault();
		}

		public ListeDsn SelectUneEntite(string datatype,string valeur,int phase)
		{
			return EnrToEntite( SelectUnEnregistrement( datatype,valeur,phase ) );
		}

		private BRIDATOEnrListe_dsn SelectUnEnregistrementParIndex( ListeDsn entite, bool enCache )
		{
			if( !enCache )
				return	SelectUnEnregistrement( entite.Datatype,entite.Valeur,entite.Phase ) ;
			// With enCache, only rows already loaded are searched, using exact string equality,
			// and no select runs.
			return	enregistrements.FirstOrDefault( enr => entite.Datatype == enr.sDatatype && entite.Valeur == enr.sValeur && entite.Phase == enr.iPhase )  ;
		}

		private static string EchappeTexte( string valeur )
		{
			// Doubling each double quote keeps the value inside its quoted literal, so a"b becomes
			// a""b. A null value stays null, and string.Format renders it as nothing.
			return valeur == null ? null : valeur.Replace( "\"", "\"\"" );
		}

		public override bool DeleteEnregistrement( BRIDATOEnrListe_dsn enregistrement ) { return base.DeleteEnregistrement( enregistrement ); }
		/// <summary>
		/// A key that is not a long is first passed to a select by that key; a long goes straight
		/// to the base delete.
		/// </summary>
		public override bool DeleteEnregistrement( object clePrimaire ) { if( !( clePrimaire is long ) ) SelectUnEnregistrement( clePrimaire ); return base.DeleteEnregistrement( clePrimaire ); }
		/// <summary>
		/// Runs a select with the same condition before the base delete.
		/// </summary>
		public override bool DeleteEnregistrements( string condition ) { SQLSelectEnregistrements( condition ); return base.DeleteEnregistrements(condition); }
		/// <summary>
		/// A null or empty array returns true without reaching the base.
		/// </summary>
		public override bool DeleteEnregistrements( BRIDATOEnrListe_dsn[] enregistrements ) { if( enregistrements == null || enregistrements.Count() == 0 ) return true; return base.DeleteEnregistrements(enregistrements); }
		/// <summary>
		/// Deletes by the entity's Id alone, through the long overload, so a null entity throws
		/// NullReferenceException.
		/// </summary>
		public bool DeleteEnregistrement( ListeDsn entite ) { return DeleteEnregistrement( entite.Id ); }
		/// <summary>
		/// Builds a condition such as (col=5) and deletes through the condition overload.
		/// </summary>
		public bool DeleteEnregistrement( long id) { return DeleteEnregistrements( string.Format( "({0}={1})", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrListe_dsn),"idId"), id ) ); }

		/// <summary>
		/// Only the datatype goes into the details shown in EntiteToEnr's exceptions.
		/// </summary>
		public string GetDetailsEntite( ListeDsn entite )
		{
			string ret = "";
			ret += Environment.NewLine + "- Type : " + entite.Datatype ;
			return ret;
		}

		public string GetDetailsEnr( BRIDATOEnrListe_dsn enr )
		{
			string ret = "";
			ret += Environment.NewLine + "- Type : " + enr.sDatatype ;
			return ret;
		}
	}
}

/*
 * Maps DsnControle entities to BRIDATOEnrDsn_controle records and back, and defines that record
 * type for the DSN_CONTROLE table. The natural key is the pair Segment and Phase. EntiteToEnr uses
 * that pair to create a row, update one or reject the entity. The save methods map entities to
 * records, save them through the BRIDATOTable base and map the saved records back. Lookups either
 * query by the pair or search rows already loaded. The record's setters turn null strings into
 * empty ones, cut strings to their column length and log each real change through
 * AjouteHistoriqueModification.
 */
using BRIDATO.SQL;
using System;
using System.Collections.Generic;
using System.Linq;
using SoltaZa.Entites.Standard;

namespace SoltaZa.Contexte.Commun.Standard
{
	public class BRIDATOTableDsn_controle : BRIDATOTable<BRIDATOEnrDsn_controle>
	{
		public BRIDATOTableDsn_controle( BRIDATOBddCnx bddcnx ): base( bddcnx, false ) {}
		/// <summary>
		/// A call with only a connection binds to the one-argument constructor, and both pass false
		/// for barchive.
		/// </summary>
		public BRIDATOTableDsn_controle( BRIDATOBddCnx bddcnx, bool barchive = false ): base( bddcnx, barchive ) {}
		protected override Type getTypeEnregistrement() { return typeof( BRIDATOEnrDsn_controle ); }

		/// <summary>
		/// Returns a new array sorted ascending by idId on every read, so two reads in a row sort
		/// twice.
		/// </summary>
		public new BRIDATOEnrDsn_controle[] enregistrements { get { return base.enregistrements.OrderBy( enr => enr.idId ).ToArray(); } }
		/// <summary>
		/// Keeps saved records in idId order; the IEnumerable&lt;DsnControle&gt; save overload
		/// reaches this one with its array argument.
		/// </summary>
		public virtual BRIDATOEnrDsn_controle[] SauvegardeEnregistrements( BRIDATOEnrDsn_controle[] enrs ) { return base.SauvegardeEnregistrements( enrs ).OrderBy( enr => enr.idId ).ToArray(); }
		/// <summary>
		/// recupAll loads the whole table before the sorted list is read.
		/// </summary>
		private BRIDATOEnrDsn_controle[] RecupererTous() { recupAll(); return enregistrements; }
		public DsnControle[] RecupererToutesEntites() { return EnrsToEntites( RecupererTous() ); }
		public DsnControle[] Entites { get { return EnrsToEntites( enregistrements ); } }

		/// <summary>
		/// The Id is copied only when it is not negative, so a negative Id leaves the found row's
		/// id, or 0, in place. All nine other fields are overwritten, including the Segment and
		/// Phase key.
		/// </summary>
		private void CopieEntiteToEnr( DsnControle entite, ref BRIDATOEnrDsn_controle enr )
		{
			if( entite.Id >= 0 )
				enr.idId = entite.Id;
			enr.sLib	= entite.Lib ;
			enr.iLgMax	= entite.LgMax ;
			enr.iLgMin	= entite.LgMin ;
			enr.sUsage	= entite.Usage ;
			enr.sNature	= entite.Nature ;
			enr.iPageCdc	= entite.PageCdc ;
			enr.sDatatype	= entite.Datatype ;
			enr.sSegment	= entite.Segment ;
			enr.iPhase	= entite.Phase ;
		}

		private static void CopieEnrToEntite( BRIDATOEnrDsn_controle enr, ref DsnControle entite )
		{
			entite.Id	= enr.idId ;
			entite.Lib	= enr.sLib ;
			entite.LgMax	= enr.iLgMax ;
			entite.LgMin	= enr.iLgMin ;
			entite.Usage	= enr.sUsage ;
			entite.Nature	= enr.sNature ;
			entite.PageCdc	= enr.iPageCdc ;
			entite.Datatype	= enr.sDatatype ;
			entite.Segment	= enr.sSegment ;
			entite.Phase	= enr.iPhase ;
		}

		/// <summary>
		/// The sign of the Id chooses the mode, and each mode runs a fresh query on Segment and
		/// Phase. A negative Id updates the row with that pair or starts a new record. Zero creates
		/// a record and throws if the pair exists. A positive Id updates a row and throws if
		/// another id holds the pair or no row has this id.
		/// </summary>
		public BRIDATOEnrDsn_controle EntiteToEnr( DsnControle entite )
		{
			if( entite == null )
				return null;

			BRIDATOEnrDsn_controle enr;
			if( entite.Id < 0 )
			{
				enr = SelectUnEnregistrementParIndex( entite, false );
				if( enr == null )
					enr = new BRIDATOEnrDsn_controle() { idId = 0, };
			} else if( entite.Id == 0 ) {
				enr = SelectUnEnregistrementParIndex( entite, false );
				if( enr != null )
					throw new Exception( string.Format( "DsnControle déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) DsnControle avec ces valeurs", GetDetailsEnr( enr ) ) );
				enr = new BRIDATOEnrDsn_controle() { idId = 0, };
			} else {
				enr = SelectUnEnregistrementParIndex( entite, false );
				if( enr != null )
				{
					if( enr.idId != entite.Id )
						throw new Exception( string.Format( "DsnControle déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) DsnControle avec ces valeurs", GetDetailsEnr( enr ) ) );
				} else {
					// The pair is free, so the row is loaded by primary key and then takes the
					// entity's values, key included.
					enr = SelectUnEnregistrement( entite.Id );
					if( enr == null )
						throw new Exception( string.Format( "DsnControle inexistant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) DsnControle avec ces valeurs", GetDetailsEntite( entite ) ) );
				}
			}
			CopieEntiteToEnr( entite, ref enr );

			return enr;
		}

		/// <summary>
		/// Uses the same modes as the single overload, but searches the table loaded once by
		/// recupAll rather than querying for each entity. Null entities are skipped.
		/// </summary>
		public BRIDATOEnrDsn_controle[] EntiteToEnr( IEnumerable<DsnControle> entites )
		{
			base.recupAll();
			List<BRIDATOEnrDsn_controle> enrs = new List<BRIDATOEnrDsn_controle>();
			foreach( DsnControle entite in entites )
			{
				if(	entite != null )
				{
					BRIDATOEnrDsn_controle enr;
					if( entite.Id < 0 )
					{
						// Records built earlier in this batch are also searched, so two new
						// entities with the same segment and phase become one record carrying the
						// later entity's values.
						enr = SelectUnEnregistrementParIndex( entite, true ) ?? enrs.FirstOrDefault( e => entite.Segment == e.sSegment && entite.Phase == e.iPhase );
						if( enr == null )
							enr = new BRIDATOEnrDsn_controle() { idId = 0, };
					} else if( entite.Id == 0 ) {
						// A match in the batch throws here, so one batch cannot create a pair
						// twice.
						enr = SelectUnEnregistrementParIndex( entite, true ) ?? enrs.FirstOrDefault( e => entite.Segment == e.sSegment && entite.Phase == e.iPhase );
						if( enr != null )
							throw new Exception( string.Format( "DsnControle déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) DsnControle avec ces valeurs", GetDetailsEnr( enr ) ) );
						enr = new BRIDATOEnrDsn_controle() { idId = 0, };
					} else {
						enr = SelectUnEnregistrementParIndex( entite, true );
						if( enr != null )
						{
							if( enr.idId != entite.Id )
								throw new Exception( string.Format( "DsnControle déjà existant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) DsnControle avec ces valeurs", GetDetailsEnr( enr ) ) );
						} else {
							// The id is looked up among the loaded rows; if it is missing, the
							// entity is rejected.
							enr = enregistrements.FirstOrDefault( e => e.idId == entite.Id );
							if( enr == null )
								throw new Exception( string.Format( "DsnControle inexistant(e) {0}" + Environment.NewLine + "Impossible de créer un(e) DsnControle avec ces valeurs", GetDetailsEntite( entite ) ) );
						}
					}
					CopieEntiteToEnr( entite, ref enr );

					// Stops one record from entering the batch twice when two entities resolve to
					// it.
					if( !enrs.Contains( enr ) )
						enrs.Add( enr );
				}
			}
			return enrs.ToArray();
		}

		public static DsnControle EnrToEntite( BRIDATOEnrDsn_controle enr )
		{
			if( enr == null )
				return null;

			DsnControle entite = new DsnControle();
			CopieEnrToEntite( enr, ref entite );

			return entite;
		}

		public static DsnControle[] EnrsToEntites( IEnumerable<BRIDATOEnrDsn_controle> enrs )
		{
			List<DsnControle> entites = new List<DsnControle>();
			// A null record gives a null entity, so the output keeps the input's positions.
			foreach( BRIDATOEnrDsn_controle enr in enrs )
				entites.Add( enr == null ? null : new DsnControle() { Id = enr.idId, Lib = enr.sLib, LgMax = enr.iLgMax, LgMin = enr.iLgMin, Usage = enr.sUsage, Nature = enr.sNature, PageCdc = enr.iPageCdc, Datatype = enr.sDatatype, Segment = enr.sSegment, Phase = enr.iPhase, } );

			return entites.ToArray();
		}

		public DsnControle SauvegardeEnregistrement( DsnControle entite )
		{
			if( entite == null )
				throw new Exception( "Impossible de sauvegarder une entité nulle." );

			// A null entity throws here before any mapping; the record argument selects the base
			// single-record save.
			return	EnrToEntite( this.SauvegardeEnregistrement( EntiteToEnr( entite) ) );
		}

		public DsnControle[] SauvegardeEnregistrements( IEnumerable<DsnControle> entites )
		{
			BRIDATOEnrDsn_controle[] enrs = EntiteToEnr( entites );
			return EnrsToEntites( SauvegardeEnregistrements(enrs) );
		}

		public DsnControle SelectUneEntite( object clePrimaire )
		{
			return	EnrToEntite( SelectUnEnregistrement( clePrimaire ) );
		}

		public BRIDATOEnrDsn_controle SelectUnEnregistrement(string segment,int phase)
		{
			// Segment is quoted and escaped, and phase is written as a bare integer. For example,
			// segment a"b with phase 3 gives (col="a""b") AND (col=3).
			SQLSelectEnregistrements( string.Format("({0}=\"{1}\") AND ({2}={3})",BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDsn_controle),"sSegment"),EchappeTexte(segment),BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDsn_controle),"iPhase"),phase) );
			// Several rows for one segment and phase throw, and no rows returns null.
			if( enregistrements.Count() > 1 )
				throw new Exception( "plusieurs DsnControle trouvé(e)s." );
			return enregistrements.FirstOrDefault();
		}

		public DsnControle SelectUneEntite(string segment,int phase)
		{
			return EnrToEntite( SelectUnEnregistrement( segment,phase ) );
		}

		private BRIDATOEnrDsn_controle SelectUnEnregistrementParIndex( DsnControle entite, bool enCache )
		{
			if( !enCache )
				return	SelectUnEnregistrement( entite.Segment,entite.Phase ) ;
			// With enCache, only rows already loaded are searched, by exact segment and phase
			// equality, and no query runs.
			return	enregistrements.FirstOrDefault( enr => entite.Segment == enr.sSegment && entite.Phase == enr.iPhase )  ;
		}

		private static string EchappeTexte( string valeur )
		{
			// Doubles each double quote so the value cannot end the quoted literal early; null
			// stays null.
			return valeur == null ? null : valeur.Replace( "\"", "\"\"" );
		}

		public override bool DeleteEnregistrement( BRIDATOEnrDsn_controle enregistrement ) { return base.DeleteEnregistrement( enregistrement ); }
		/// <summary>
		/// A key that is not a long is first passed to a select by that key; a long key goes
		/// straight to the base delete.
		/// </summary>
		public override bool DeleteEnregistrement( object clePrimaire ) { if( !( clePrimaire is long ) ) SelectUnEnregistrement( clePrimaire ); return base.DeleteEnregistrement( clePrimaire ); }
		/// <summary>
		/// Runs a select with the condition, then deletes with the same condition.
		/// </summary>
		public override bool DeleteEnregistrements( string condition ) { SQLSelectEnregistrements( condition ); return base.DeleteEnregistrements(condition); }
		/// <summary>
		/// A null or empty array returns true and deletes nothing.
		/// </summary>
		public override bool DeleteEnregistrements( BRIDATOEnrDsn_controle[] enregistrements ) { if( enregistrements == null || enregistrements.Count() == 0 ) return true; return base.DeleteEnregistrements(enregistrements); }
		/// <summary>
		/// Only the entity's Id is used, through the long overload; a null entity throws
		/// NullReferenceException.
		/// </summary>
		public bool DeleteEnregistrement( DsnControle entite ) { return DeleteEnregistrement( entite.Id ); }
		/// <summary>
		/// Turns the id into a condition such as (col=5) and deletes through the condition
		/// overload.
		/// </summary>
		public bool DeleteEnregistrement( long id) { return DeleteEnregistrements( string.Format( "({0}={1})", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDsn_controle),"idId"), id ) ); }

		/// <summary>
		/// Returns an empty string, so EntiteToEnr's duplicate and missing-row exceptions carry no
		/// field values.
		/// </summary>
		public string GetDetailsEntite( DsnControle entite )
		{
			return "";
		}

		public string GetDetailsEnr( BRIDATOEnrDsn_controle enr )
		{
			return "";
		}
	}

	/// <summary>
	/// Maps this record to DSN_CONTROLE. getTypeBRIDATOTable points back to
	/// BRIDATOTableDsn_controle, whose getTypeEnregistrement points here, which links the two types
	/// both ways.
	/// </summary>
	[BRIDATOAttributTableBdd( "DSN_CONTROLE", false, false)]
	public class BRIDATOEnrDsn_controle : BRIDATOEnr
	{
		public BRIDATOEnrDsn_controle():base(){}

		public override Type getTypeBRIDATOTable(){ return typeof( BRIDATOTableDsn_controle ); }
		/// <summary>
		/// Shows only the id, so a record with idId 42 prints as 42.
		/// </summary>
		public override string ToString() { return private_idId.ToString(); }

		/// <summary>
		/// DC_ID backs idId and is the only rubric in this record whose second attribute argument
		/// is true.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("DC_ID", true, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
		private Int64 private_idId;
		public Int64 idId
		{
			get	{ return private_idId ; }
			// Each setter logs a change only when the new value differs, passing the private
			// field's name to AjouteHistoriqueModification; assigning the current value leaves the
			// history untouched.
			set	{ if( value != private_idId ){ private_idId = value; AjouteHistoriqueModification("private_idId");	}}
		}

		[BRIDATOAttributRubriqueBdd("DC_SEGMENT", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 14)]
		private string private_sSegment="";
		public string sSegment
		{
			get	{ return private_sSegment ; }
			// Null becomes an empty string, so the field is never null. A value longer than 14
			// characters keeps its first 14, the same length as the attribute's last argument, so
			// a 20-character segment is stored as its first 14 characters.
			set	{ if( string.IsNullOrEmpty(value) ) value = ""; if( value != private_sSegment ){ if(!string.IsNullOrEmpty(value) && value.Length > 14 ) value = value.Substring(0,14); private_sSegment = value; AjouteHistoriqueModification("private_sSegment");	}}
		}

		[BRIDATOAttributRubriqueBdd("DC_LIB", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 200)]
		private string private_sLib="";
		public string sLib
		{
			get	{ return private_sLib ; }
			// Strings longer than 200 characters are cut to 200, matching the rubric's last
			// argument; null is stored as empty.
			set	{ if( string.IsNullOrEmpty(value) ) value = ""; if( value != private_sLib ){ if(!string.IsNullOrEmpty(value) && value.Length > 200 ) value = value.Substring(0,200); private_sLib = value; AjouteHistoriqueModification("private_sLib");	}}
		}

		[BRIDATOAttributRubriqueBdd("DC_I_LG_MAX", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
		private Int32 private_iLgMax;
		public Int32 iLgMax
		{
			get	{ return private_iLgMax ; }
			// Integer fields are stored exactly as assigned, with no range limit in the setter;
			// their rubrics give 0 as the last argument.
			set	{ if( value != private_iLgMax ){ private_iLgMax = value; AjouteHistoriqueModification("private_iLgMax");	}}
		}

		[BRIDATOAttributRubriqueBdd("DC_I_LG_MIN", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
		private Int32 private_iLgMin;
		public Int32 iLgMin
		{
			get	{ return private_iLgMin ; }
			set	{ if( value != private_iLgMin ){ private_iLgMin = value; AjouteHistoriqueModification("private_iLgMin");	}}
		}

		[BRIDATOAttributRubriqueBdd("DC_USAGE", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 6)]
		private string private_sUsage="";
		public string sUsage
		{
			get	{ return private_sUsage ; }
			// Usage keeps at most 6 characters, so a 9-character value loses its last 3; null
			// becomes empty.
			set	{ if( string.IsNullOrEmpty(value) ) value = ""; if( value != private_sUsage ){ if(!string.IsNullOrEmpty(value) && value.Length > 6 ) value = value.Substring(0,6); private_sUsage = value; AjouteHistoriqueModification("private_sUsage");	}}
		}

		[BRIDATOAttributRubriqueBdd("DC_NATURE", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 1)]
		private string private_sNature="";
		public string sNature
		{
			get	{ return private_sNature ; }
			// Nature holds at most one character: AB is stored as A, and null or empty as an empty
			// string.
			set	{ if( string.IsNullOrEmpty(value) ) value = ""; if( value != private_sNature ){ if(!string.IsNullOrEmpty(value) && value.Length > 1 ) value = value.Substring(0,1); private_sNature = value; AjouteHistoriqueModification("private_sNature");	}}
		}

		[BRIDATOAttributRubriqueBdd("DC_I_PAGE_CDC", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
		private Int32 private_iPageCdc;
		public Int32 iPageCdc
		{
			get	{ return private_iPageCdc ; }
			set	{ if( value != private_iPageCdc ){ private_iPageCdc = value; AjouteHistoriqueModification("private_iPageCdc");	}}
		}

		[BRIDATOAttributRubriqueBdd("DC_DATATYPE", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 50)]
		private string private_sDatatype="";
		public string sDatatype
		{
			get	{ return private_sDatatype ; }
			// Datatype is cut to 50 characters, matching its rubric; assigning null when the field
			// is already empty logs nothing.
			set	{ if( string.IsNullOrEmpty(value) ) value = ""; if( value != private_sDatatype ){ if(!string.IsNullOrEmpty(value) && value.Length > 50 ) value = value.Substring(0,50); private_sDatatype = value; AjouteHistoriqueModification("private_sDatatype");	}}
		}

		[BRIDATOAttributRubriqueBdd("DC_I_PHASE", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
		private Int32 private_iPhase;
		public Int32 iPhase
		{
			get	{ return private_iPhase ; }
			// Phase is half of the Segment and Phase key that the table class uses to find a row,
			// so changing it moves the record to another key.
			set	{ if( value != private_iPhase ){ private_iPhase = value; AjouteHistoriqueModification("private_iPhase");	}}
		}
	}
}

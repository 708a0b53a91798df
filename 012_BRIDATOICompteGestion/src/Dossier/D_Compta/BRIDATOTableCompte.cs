/*
 * Maps the 'compte' table between its record type BRIDATOEnrCompte and the Compte entity, and adds
 * selects and deletes keyed on the sCrCode, sTvaCode and sBsCode columns. The conversions copy the
 * same 46 fields one by one in each direction. Entity-to-record conversion first loads the stored
 * row with the same Id, so a save can start from that instance. The select helpers build a WHERE
 * string, passing values through EchapperValeurSql, run it with SQLSelectEnregistrements and then
 * return the inherited enregistrements array, so each query replaces what that array held. The
 * delete overrides first clear rows tied to the account id in ten linked tables, each reached
 * through a lazily created table object bound to the current connection, and then hand the delete
 * to the base class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BRIDATO.ICompte.Gestion.Extension;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
/// <summary>
/// Classe générée automatiquement. Ne pas modifier.
/// Table 'compte'
/// </summary>
public class BRIDATOTableCompte:SQL.BRIDATOTable<BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrCompte>
{
	/// <summary>
	/// A call with only a connection binds to this overload rather than the next one; both paths
	/// leave archive mode off.
	/// </summary>
	public BRIDATOTableCompte(SQL.BRIDATOBddCnx bddcnx):base(bddcnx,false)
	{
	}
	/// <summary>
	/// barchive is forwarded to the base table, and its default matches the one-argument
	/// constructor, so both build a non-archive table unless true is passed.
	/// </summary>
	public BRIDATOTableCompte(SQL.BRIDATOBddCnx bddcnx, bool barchive = false)
		:base(bddcnx, barchive)
	{
	}
	/// <summary>
	/// Returns the record class; it is the same type as the base class's generic argument.
	/// </summary>
	protected override Type getTypeEnregistrement()
	{
		return typeof(BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrCompte);
	}
	
	/// <summary>
	/// Sélection de la liste des enregistrements répondant à la condition
	/// </summary>
	/// <param name="psCondition">Expression de la condition. Si vide, pas de condition.</param>
	/// <param name="psOrderBy">Expression de l'ordre. Si vide, pas d'ordre défini.</param>
	/// <param name="psLimit">Nombre max d'enregistrements retournés. Si vide, pas de limite.</param>
	/// <returns>Nombre d'enregistrements retournés par la requête</returns>
	/// <remarks>
		///	Les enregistrements peuvent être récupérés dans le tableau "enregistrements" de la classe SQL.ACDtable
	/// </remarks>
	public int SelectEnrsParCondition(string psCondition="", string psOrderBy="", string psLimit="")
	{
		// All three strings are passed on unchanged, so psCondition is raw SQL and nothing in it
		// is escaped here; any value a caller embeds must already have its quotes doubled, as
		// EchapperValeurSql does for the helpers below.
		return this.SQLSelectEnregistrements(psCondition,psOrderBy,psLimit);
	}
	/// <summary>
	/// Cached linked table, kept in a field so repeated deletes reuse one instance while the
	/// connection stays the same.
	/// </summary>
	private BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOTableArchivage tableArchivageLiee;
	private BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOTableArchivage TableArchivageLiee
	{
		get
		{
			// The instance is rebuilt when it is missing or was created on a connection other than
			// the current cnx, so linked deletes run on the same connection as this table even
			// after cnx changes.
			if (tableArchivageLiee == null || (tableArchivageLiee.getCnx() != this.cnx))
			{
				tableArchivageLiee = new BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOTableArchivage(this.cnx);
			}

			return tableArchivageLiee;
		}
	}

	/// <summary>
	/// Same lazy, connection-checked cache as TableArchivageLiee.
	/// </summary>
	private BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOTableArchivage_notes tableArchivage_notesLiee;
	private BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOTableArchivage_notes TableArchivage_notesLiee
	{
		get
		{
			if (tableArchivage_notesLiee == null || (tableArchivage_notesLiee.getCnx() != this.cnx))
			{
				tableArchivage_notesLiee = new BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOTableArchivage_notes(this.cnx);
			}

			return tableArchivage_notesLiee;
		}
	}

	/// <summary>
	/// Same cache pattern; SupprimerEnregistrementsLies calls this table twice.
	/// </summary>
	private BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOTableAutre_compte_ht tableAutre_compte_htLiee;
	private BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOTableAutre_compte_ht TableAutre_compte_htLiee
	{
		get
		{
			if (tableAutre_compte_htLiee == null || (tableAutre_compte_htLiee.getCnx() != this.cnx))
			{
				tableAutre_compte_htLiee = new BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOTableAutre_compte_ht(this.cnx);
			}

			return tableAutre_compte_htLiee;
		}
	}

	/// <summary>
	/// Same lazy, connection-checked cache.
	/// </summary>
	private BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOTableBalance tableBalanceLiee;
	private BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOTableBalance TableBalanceLiee
	{
		get
		{
			if (tableBalanceLiee == null || (tableBalanceLiee.getCnx() != this.cnx))
			{
				tableBalanceLiee = new BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOTableBalance(this.cnx);
			}

			return tableBalanceLiee;
		}
	}

	/// <summary>
	/// Same lazy, connection-checked cache.
	/// </summary>
	private BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOTableHisto_ligne_ecriture tableHistoLigneEcritureLiee;
	private BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOTableHisto_ligne_ecriture TableHistoLigneEcritureLiee
	{
		get
		{
			if (tableHistoLigneEcritureLiee == null || (tableHistoLigneEcritureLiee.getCnx() != this.cnx))
			{
				tableHistoLigneEcritureLiee = new BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOTableHisto_ligne_ecriture(this.cnx);
			}

			return tableHistoLigneEcritureLiee;
		}
	}

	/// <summary>
	/// Same lazy, connection-checked cache.
	/// </summary>
	private BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOTableLigne_ecriture tableLigneEcritureLiee;
	private BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOTableLigne_ecriture TableLigneEcritureLiee
	{
		get
		{
			if (tableLigneEcritureLiee == null || (tableLigneEcritureLiee.getCnx() != this.cnx))
			{
				tableLigneEcritureLiee = new BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOTableLigne_ecriture(this.cnx);
			}

			return tableLigneEcritureLiee;
		}
	}

	/// <summary>
	/// Same lazy, connection-checked cache.
	/// </summary>
	private BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOTableLigne_bordereau tableLigneBordereauLiee;
	private BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOTableLigne_bordereau TableLigneBordereauLiee
	{
		get
		{
			if (tableLigneBordereauLiee == null || (tableLigneBordereauLiee.getCnx() != this.cnx))
			{
				tableLigneBordereauLiee = new BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOTableLigne_bordereau(this.cnx);
			}

			return tableLigneBordereauLiee;
		}
	}

	/// <summary>
	/// Same lazy, connection-checked cache.
	/// </summary>
	private BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOTableTiers tableTiersLiee;
	private BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOTableTiers TableTiersLiee
	{
		get
		{
			if (tableTiersLiee == null || (tableTiersLiee.getCnx() != this.cnx))
			{
				tableTiersLiee = new BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOTableTiers(this.cnx);
			}

			return tableTiersLiee;
		}
	}

	/// <summary>
	/// Same lazy, connection-checked cache.
	/// </summary>
	private BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOTableParam_feuille_saisie tableParamFeuilleSaisieLiee;
	private BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOTableParam_feuille_saisie TableParamFeuilleSaisieLiee
	{
		get
		{
			if (tableParamFeuilleSaisieLiee == null || (tableParamFeuilleSaisieLiee.getCnx() != this.cnx))
			{
				tableParamFeuilleSaisieLiee = new BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOTableParam_feuille_saisie(this.cnx);
			}

			return tableParamFeuilleSaisieLiee;
		}
	}

	/// <summary>
	/// Same lazy, connection-checked cache.
	/// </summary>
	private BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOTableDocument_compte tableDocumentCompteLiee;
	private BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOTableDocument_compte TableDocumentCompteLiee
	{
		get
		{
			if (tableDocumentCompteLiee == null || (tableDocumentCompteLiee.getCnx() != this.cnx))
			{
				tableDocumentCompteLiee = new BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOTableDocument_compte(this.cnx);
			}

			return tableDocumentCompteLiee;
		}
	}




/// <summary>
/// The current enregistrements are converted on every read, so each access yields new Compte
/// objects that reflect the last select; edits to them reach the records only through a save.
/// </summary>
public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Compte[] Entites
{
	get
	{
		return EnrsToEntites(this.enregistrements);
	}
}
	/// <summary>
	/// Every one of the 46 record fields is overwritten from the entity. A field added to one side
	/// must also be added here and in CopieEnrToEntite, or it will not round-trip.
	/// </summary>
	private void CopieEntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Compte entite, ref BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrCompte enr)
	{
		enr.sId=entite.Id;
		enr.sCateg=entite.Categ;
		enr.sLib=entite.Lib;
		enr.sLettrable=entite.Lettrable;
		enr.sJnlCentr=entite.JnlCentr;
		enr.sRegroupEc=entite.RegroupEc;
		enr.sQte=entite.Qte;
		enr.sNota=entite.Nota;
		enr.bCol=entite.Col;
		enr.sAct=entite.Act;
		enr.sCptcol=entite.Cptcol;
		enr.sDerLet=entite.DerLet;
		enr.iNivRel=entite.NivRel;
		enr.sCalcul=entite.Calcul;
		enr.sCrCode=entite.CrCode;
		enr.sCompteRef=entite.CompteRef;
		enr.bIntraComm=entite.IntraComm;
		enr.sTypeTva=entite.TypeTva;
		enr.sCa3=entite.Ca3;
		enr.sCa12=entite.Ca12;
		enr.sTvaCode=entite.TvaCode;
		enr.sBsCode=entite.BsCode;
		enr.sNoteTiers=entite.NoteTiers;
		enr.sLib1=entite.Lib1;
		enr.sLib2=entite.Lib2;
		enr.sEcrType=entite.EcrType;
		enr.iDerEcr=entite.DerEcr;
		enr.bHtAuto=entite.HtAuto;
		enr.bInterditSaisie=entite.InterditSaisie;
		enr.sPosteLib=entite.PosteLib;
		enr.sPosteNote=entite.PosteNote;
		enr.sPecCode=entite.PecCode;
		enr.sAssimile=entite.Assimile;
		enr.bPtSuspens=entite.PtSuspens;
		enr.bPtRegle=entite.PtRegle;
		enr.sMon=entite.Mon;
		enr.rSeuilRel=entite.SeuilRel;
		enr.sNotaNp1=entite.NotaNp1;
		enr.sCalculNp1=entite.CalculNp1;
		enr.bPtSuspensNp1=entite.PtSuspensNp1;
		enr.bPtRegleNp1=entite.PtRegleNp1;
		enr.bNoteImpgl=entite.NoteImpgl;
		enr.bPerm=entite.Perm;
		enr.bPermNp1=entite.PermNp1;
		enr.bNoteLet=entite.NoteLet;
		enr.sAna=entite.Ana;
	}
	
	/// <summary>
	/// Mirror of CopieEntiteToEnr. It is static because it uses no table state, which lets
	/// EnrToEntite and EnrsToEntites be static too.
	/// </summary>
	private static void CopieEnrToEntite(BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrCompte enr, ref BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Compte entite )
	{
		entite.Id= enr.sId;
		entite.Categ= enr.sCateg;
		entite.Lib= enr.sLib;
		entite.Lettrable= enr.sLettrable;
		entite.JnlCentr= enr.sJnlCentr;
		entite.RegroupEc= enr.sRegroupEc;
		entite.Qte= enr.sQte;
		entite.Nota= enr.sNota;
		entite.Col= enr.bCol;
		entite.Act= enr.sAct;
		entite.Cptcol= enr.sCptcol;
		entite.DerLet= enr.sDerLet;
		entite.NivRel= enr.iNivRel;
		entite.Calcul= enr.sCalcul;
		entite.CrCode= enr.sCrCode;
		entite.CompteRef= enr.sCompteRef;
		entite.IntraComm= enr.bIntraComm;
		entite.TypeTva= enr.sTypeTva;
		entite.Ca3= enr.sCa3;
		entite.Ca12= enr.sCa12;
		entite.TvaCode= enr.sTvaCode;
		entite.BsCode= enr.sBsCode;
		entite.NoteTiers= enr.sNoteTiers;
		entite.Lib1= enr.sLib1;
		entite.Lib2= enr.sLib2;
		entite.EcrType= enr.sEcrType;
		entite.DerEcr= enr.iDerEcr;
		entite.HtAuto= enr.bHtAuto;
		entite.InterditSaisie= enr.bInterditSaisie;
		entite.PosteLib= enr.sPosteLib;
		entite.PosteNote= enr.sPosteNote;
		entite.PecCode= enr.sPecCode;
		entite.Assimile= enr.sAssimile;
		entite.PtSuspens= enr.bPtSuspens;
		entite.PtRegle= enr.bPtRegle;
		entite.Mon= enr.sMon;
		entite.SeuilRel= enr.rSeuilRel;
		entite.NotaNp1= enr.sNotaNp1;
		entite.CalculNp1= enr.sCalculNp1;
		entite.PtSuspensNp1= enr.bPtSuspensNp1;
		entite.PtRegleNp1= enr.bPtRegleNp1;
		entite.NoteImpgl= enr.bNoteImpgl;
		entite.Perm= enr.bPerm;
		entite.PermNp1= enr.bPermNp1;
		entite.NoteLet= enr.bNoteLet;
		entite.Ana= enr.sAna;
	}

	/// <summary>
	/// Echappe une valeur avant de l'insérer dans une condition SQL.
	/// </summary>
	/// <param name="valeur">Valeur à échapper.</param>
	/// <returns>La valeur échappée, ou null si la valeur est null.</returns>
	private static string EchapperValeurSql(string valeur)
	{
		// Backslashes are doubled and single quotes are doubled, so the text a\b'c becomes
		// a\\b''c. A null input stays null, and String.Format or string concatenation then put
		// nothing between the surrounding quotes.
		return valeur?.Replace("\\", "\\\\").Replace("'", "''");
	}

	/// <summary>
	/// Recoit une entité, qui peut être null.
	/// si l'entité est null, le renvoi null
	/// sinon, renvoi un objet de type BRIDATOEnrCompte
	/// </summary>
	/// <param name="entite">L'entité à convertir</param>
	/// <returns>L'enregistrement correspondant à l'entité.</returns>
	public BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrCompte EntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Compte entite)
	{
		// A null entity returns null before any database access.
		if (entite == null)
		{
			
			return null;
			
		}

		// The stored record for this Id is reused when one exists; otherwise a new
		// BRIDATOEnrCompte is created. In both cases all 46 fields are then overwritten from the
		// entity, so only the record instance survives, not its old values.
		var enr = SelectUnEnregistrement(entite.Id);

		if (enr == null)
			enr = new BRIDATOEnrCompte();

		CopieEntiteToEnr(entite, ref enr);

		return enr;
	}
	/// <summary>
	/// Convertit une liste d'entités en liste d'enregistrements.
	/// </summary>
	/// <param name="entites">Entites à convertir.</param>
	/// <returns>Tableau d'enregistrements</returns>
	public BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrCompte[] EntiteToEnr(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Compte> entites)
	{
		// recupAll runs once before the loop. Each entity is still converted by the single-entity
		// overload, which does its own SelectUnEnregistrement by Id.
		recupAll();

		var result = new List<BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrCompte>();

		// Null entities are skipped, so the result can be shorter than the input and positions
		// need not match: [a, null, b] gives two records.
		foreach (var entite in entites.Where(entite => entite != null))
		{
			result.Add(EntiteToEnr(entite));
		}

		return result.ToArray();
	}

	/// <summary>
	/// Recoit un enregistrement. 
	/// si l'enregistrement est null, le renvoi null
	/// sinon, renvoi un objet de type BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Compte
	/// </summary>
	/// <param name="enr">L'enregistrement à convertir</param>
	/// <returns>l'entité correspondant à l'enregistrement</returns>
	public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Compte EnrToEntite(BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrCompte enr)
	{
		// A null record maps to null, which is how SelectUneEntite reports a missing key.
		if (enr == null)
		{
			return null;
		}

		// A fresh Compte is always built, with no lookup, so this works without a connection.
		var entite = new BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Compte();

		CopieEnrToEntite(enr, ref entite);

		return entite;
	}


	/// <summary>
	/// Convertion d'une liste d'enregistrements en liste d'entités
	/// </summary>
	/// <param name="enrs">Enregistrements à convertir</param>
	/// <returns>Tableau de Compte</returns>
	public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Compte[] EnrsToEntites(IEnumerable<BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrCompte> enrs)
	{
		var result = new List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Compte>();

		foreach (var enr in enrs)
		{
			// Unlike EntiteToEnr, null records stay as null entries, so output index i always
			// matches input index i.
			result.Add(enr == null ? null : EnrToEntite(enr));
		}
		return result.ToArray();
	}


	/// <summary>
	/// Sauvegarde un enregistrement
	/// </summary>
	/// <param name="entite">enregistrement à sauvegarder</param>
	/// <returns>L'entité sauvegardée</returns>
	public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Compte SauvegardeEnregistrement(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Compte entite)
	{
		// A null entity is rejected up front, since EntiteToEnr would turn it into a null record.
		if (entite == null)
			throw new Exception("Impossible de sauvegarder une entité nulle.");

		// Conversion goes through EntiteToEnr, so an entity whose Id already exists is applied
		// onto the stored record. The record returned by the base save is converted back, and a
		// null result gives null.
		var result = base.SauvegardeEnregistrement(EntiteToEnr(entite));

		return EnrToEntite(result);
	}
	
	/// <summary>
	/// Sauvegarde une liste d'entités à la fois.
	/// </summary>
	/// <param name="entites">Entités à sauvegarder</param>
	public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Compte[] SauvegardeEnregistrements(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Compte> entites)
	{
		// Null entities are dropped during conversion, so the returned array can hold fewer items
		// than were passed in.
		var enrs = EntiteToEnr(entites);

		var result = base.SauvegardeEnregistrements(enrs);

		return EnrsToEntites(result);
	}
	
	/// <summary>
	/// Renvoie la première entité de la collection en fonction de sa clé primaire.
	/// </summary>
	/// <param name="clePrimaire">Objet pour le where de la sélection.</param>
	/// <returns></returns>
	public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Compte SelectUneEntite(object clePrimaire )
	{
		// Returns null when no row matches the key, because EnrToEntite maps a null record to
		// null.
		return (EnrToEntite(this.SelectUnEnregistrement(clePrimaire)));
	}
	
	
		
public BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrCompte[] SelectEnrsParCrCode(string idLie)
{
	// Builds (column='value') with the column name that ChampPourRequete gives for sCrCode. The
	// returned array is the table's own enregistrements as this query left it.
	var condition = String.Format("({0}='{1}')", typeof(BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrCompte).ChampPourRequete("sCrCode"), EchapperValeurSql(idLie));
	this.SQLSelectEnregistrements(condition);
	return this.enregistrements;
}
public BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrCompte[] SelectEnrsParCrCode(IEnumerable<string> idsLies)
{
	// A null or empty list returns an empty array without querying. Count() and the later foreach
	// each enumerate idsLies, so a lazy sequence runs twice.
	if (idsLies == null || idsLies.Count() == 0)
		return new BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrCompte[] { };

	var ids = "";
	foreach (var v in idsLies)
		ids += ", '" + EchapperValeurSql(v) + "'";
	// Each value adds ", 'v'", and Substring(1) removes only the first comma. For A and B the text
	// is ", 'A', 'B'" and the condition becomes (column IN ( 'A', 'B')).
	var cond = $"({typeof(BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrCompte).ChampPourRequete("sCrCode")} IN ({ids.Substring(1)}))";

	this.SQLSelectEnregistrements(cond);
	return this.enregistrements;
}
/// <summary>
/// Converts the rows matched by the list overload; an empty or null list gives an empty array.
/// </summary>
public  BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Compte[] SelectEntitesParCrCode(IEnumerable<string> idLies)
{
	return EnrsToEntites(SelectEnrsParCrCode(idLies));
}
/// <summary>
/// Converts the rows matched by the single-value overload. The entities are new objects, separate
/// from enregistrements.
/// </summary>
public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Compte[] SelectEntitesParCrCode(string idLie)
{
	return EnrsToEntites(SelectEnrsParCrCode(idLie));
}
/// <summary>
/// Same shape as the sCrCode select, against the sTvaCode column.
/// </summary>
public BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrCompte[] SelectEnrsParTvaCode(string idLie)
{
	var condition = String.Format("({0}='{1}')", typeof(BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrCompte).ChampPourRequete("sTvaCode"), EchapperValeurSql(idLie));
	this.SQLSelectEnregistrements(condition);
	return this.enregistrements;
}
/// <summary>
/// Same empty-list short cut and IN-list building as the sCrCode list select.
/// </summary>
public BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrCompte[] SelectEnrsParTvaCode(IEnumerable<string> idsLies)
{
	if (idsLies == null || idsLies.Count() == 0)
		return new BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrCompte[] { };

	var ids = "";
	foreach (var v in idsLies)
		ids += ", '" + EchapperValeurSql(v) + "'";
	var cond = $"({typeof(BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrCompte).ChampPourRequete("sTvaCode")} IN ({ids.Substring(1)}))";

	this.SQLSelectEnregistrements(cond);
	return this.enregistrements;
}
public  BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Compte[] SelectEntitesParTvaCode(IEnumerable<string> idLies)
{
	return EnrsToEntites(SelectEnrsParTvaCode(idLies));
}
public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Compte[] SelectEntitesParTvaCode(string idLie)
{
	return EnrsToEntites(SelectEnrsParTvaCode(idLie));
}
/// <summary>
/// Same shape as the sCrCode select, against the sBsCode column.
/// </summary>
public BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrCompte[] SelectEnrsParBsCode(string idLie)
{
	var condition = String.Format("({0}='{1}')", typeof(BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrCompte).ChampPourRequete("sBsCode"), EchapperValeurSql(idLie));
	this.SQLSelectEnregistrements(condition);
	return this.enregistrements;
}
/// <summary>
/// Same empty-list short cut and IN-list building as the sCrCode list select.
/// </summary>
public BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrCompte[] SelectEnrsParBsCode(IEnumerable<string> idsLies)
{
	if (idsLies == null || idsLies.Count() == 0)
		return new BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrCompte[] { };

	var ids = "";
	foreach (var v in idsLies)
		ids += ", '" + EchapperValeurSql(v) + "'";
	var cond = $"({typeof(BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrCompte).ChampPourRequete("sBsCode")} IN ({ids.Substring(1)}))";

	this.SQLSelectEnregistrements(cond);
	return this.enregistrements;
}
public  BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Compte[] SelectEntitesParBsCode(IEnumerable<string> idLies)
{
	return EnrsToEntites(SelectEnrsParBsCode(idLies));
}
public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Compte[] SelectEntitesParBsCode(string idLie)
{
	return EnrsToEntites(SelectEnrsParBsCode(idLie));
}
	
	/// <summary>
	/// Clears rows that refer to this account id in ten linked tables through eleven calls.
	/// Autre_compte_ht is cleared twice, by DeleteParCptCode and by DeleteParCptCodeHt. The calls
	/// run in order, so an exception in one stops the rest and the account row is not deleted.
	/// </summary>
	private void SupprimerEnregistrementsLies(string id)
	{
		TableArchivageLiee.DeleteParCptCode(id);
		TableArchivage_notesLiee.DeleteParId(id);
		TableAutre_compte_htLiee.DeleteParCptCode(id);
		TableAutre_compte_htLiee.DeleteParCptCodeHt(id);
		TableBalanceLiee.DeleteParId(id);
		TableHistoLigneEcritureLiee.DeleteParCptCode(id);
		TableLigneEcritureLiee.DeleteParCptCode(id);
		TableLigneBordereauLiee.DeleteParCptCode(id);
		TableTiersLiee.DeleteParCptCode(id);
		TableParamFeuilleSaisieLiee.DeleteParCptCode(id);
		TableDocumentCompteLiee.DeleteParCptCode(id);
	}
	
	/// <summary>
	/// Batch form with the same tables and order; each call receives the whole id sequence.
	/// </summary>
	private void SupprimerEnregistrementsLies(IEnumerable<string> ids)
	{
		TableArchivageLiee.DeleteParCptCode(ids);
		TableArchivage_notesLiee.DeleteParId(ids);
		TableAutre_compte_htLiee.DeleteParCptCode(ids);
		TableAutre_compte_htLiee.DeleteParCptCodeHt(ids);
		TableBalanceLiee.DeleteParId(ids);
		TableHistoLigneEcritureLiee.DeleteParCptCode(ids);
		TableLigneEcritureLiee.DeleteParCptCode(ids);
		TableLigneBordereauLiee.DeleteParCptCode(ids);
		TableTiersLiee.DeleteParCptCode(ids);
		TableParamFeuilleSaisieLiee.DeleteParCptCode(ids);
		TableDocumentCompteLiee.DeleteParCptCode(ids);
	}

	public override bool DeleteEnregistrement(BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrCompte enregistrement)
	{
		// Linked rows are removed first using the record's sId, then the account row itself.
		SupprimerEnregistrementsLies(enregistrement.sId);
		return base.DeleteEnregistrement(enregistrement);
	}

	public override bool DeleteEnregistrement(object clePrimaire)
	{
		// A string key is used directly as the account id. Other key types need a lookup to learn
		// sId; when no row is found, no linked rows are removed, but the base delete is still
		// called.
		if (clePrimaire is string)
		{
			SupprimerEnregistrementsLies(((string)clePrimaire));
		}
		else
		{
			var enr = SelectUnEnregistrement(clePrimaire);
			if (enr != null)
				SupprimerEnregistrementsLies(enr.sId);
		}
		
		return base.DeleteEnregistrement(clePrimaire);
	}

	public override bool DeleteEnregistrements(string condition)
	{
		// A select with the same condition first learns which ids are about to go, and this
		// replaces enregistrements. With zero matches, only the base delete runs.
		if (this.SQLSelectEnregistrements(condition)>0)
		{
			SupprimerEnregistrementsLies(enregistrements.Select(e=>e.sId));
		}
		return base.DeleteEnregistrements(condition);
	}

	public override bool DeleteEnregistrements(BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrCompte[] enregistrements)
	{
		// Null or empty input returns true at once without calling the base class.
		if (enregistrements==null || enregistrements.Count()==0)
			return true;

		SupprimerEnregistrementsLies(enregistrements.Select(e=>e.sId));
		return base.DeleteEnregistrements(enregistrements);
	}

	public bool DeleteEnregistrement(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Compte entite)
	{
		
		// entite must not be null, since its Id is read directly before forwarding.
		return DeleteEnregistrement(entite.Id);
	}
	public bool DeleteEnregistrement(string id)
	{
		// Deletes by a condition on sId rather than by key, so the cascade runs through
		// DeleteEnregistrements(string), which selects the matching rows first.
		var condition = String.Format("({0}='{1}')", typeof(BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrCompte).ChampPourRequete("sId"), EchapperValeurSql(id));
		return DeleteEnregistrements(condition);
	}
	public bool DeleteParCrCode(string idLie)
	{
		// Deleting by sCrCode goes through DeleteEnregistrements(string), so the linked rows of
		// every matched account are removed first.
		var condition = String.Format("({0}='{1}')", typeof(BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrCompte).ChampPourRequete("sCrCode"), EchapperValeurSql(idLie));
		return DeleteEnregistrements(condition);
	}
	public bool DeleteParCrCode(IEnumerable<string> idsLies)
	{
		// Null or empty input returns true with nothing deleted. Otherwise the IN list is built as
		// in SelectEnrsParCrCode.
		if (idsLies == null || idsLies.Count() == 0)
			return true;

		var idsPourCondition = "";
		foreach (var v in idsLies)
			idsPourCondition += ", '" + EchapperValeurSql(v) + "'";
		var condition = $"({typeof(BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrCompte).ChampPourRequete("sCrCode")} IN ({idsPourCondition.Substring(1)}))";

		return DeleteEnregistrements(condition);
	}
	public bool DeleteParTvaCode(string idLie)
	{
		// Same as DeleteParCrCode, against sTvaCode.
		var condition = String.Format("({0}='{1}')", typeof(BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrCompte).ChampPourRequete("sTvaCode"), EchapperValeurSql(idLie));
		return DeleteEnregistrements(condition);
	}
	public bool DeleteParTvaCode(IEnumerable<string> idsLies)
	{
		// Same empty-input result and IN-list building as DeleteParCrCode.
		if (idsLies == null || idsLies.Count() == 0)
			return true;

		var idsPourCondition = "";
		foreach (var v in idsLies)
			idsPourCondition += ", '" + EchapperValeurSql(v) + "'";
		var condition = $"({typeof(BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrCompte).ChampPourRequete("sTvaCode")} IN ({idsPourCondition.Substring(1)}))";

		return DeleteEnregistrements(condition);
	}
	public bool DeleteParBsCode(string idLie)
	{
		// Same as DeleteParCrCode, against sBsCode.
		var condition = String.Format("({0}='{1}')", typeof(BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrCompte).ChampPourRequete("sBsCode"), EchapperValeurSql(idLie));
		return DeleteEnregistrements(condition);
	}
	public bool DeleteParBsCode(IEnumerable<string> idsLies)
	{
		// Same empty-input result and IN-list building as DeleteParCrCode; the linked rows of the
		// matched accounts go first.
		if (idsLies == null || idsLies.Count() == 0)
			return true;

		var idsPourCondition = "";
		foreach (var v in idsLies)
			idsPourCondition += ", '" + EchapperValeurSql(v) + "'";
		var condition = $"({typeof(BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrCompte).ChampPourRequete("sBsCode")} IN ({idsPourCondition.Substring(1)}))";

		return DeleteEnregistrements(condition);
	}
}
}

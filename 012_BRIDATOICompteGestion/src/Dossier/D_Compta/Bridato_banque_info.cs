/*
 * Maps bank information entities to and from records of the BRIDATO_BANQUE_INFO table and saves or
 * deletes them. The table class copies each BridatoBanqueInfo field by field into a
 * BRIDATOEnrBridato_banque_info record. When the entity already has an id, it loads the stored
 * record first. It then hands the record to the base table for saving and maps the saved record
 * back into a new entity. Deleting by entity or id becomes a SQL condition on the id column. The
 * record class holds the column values, cuts strings to their column lengths and reports each real
 * change to AjouteHistoriqueModification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Extension;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	#region TableBridato_banque_info

	/// <summary>
	/// Table mapping BridatoBanqueInfo entities to and from BRIDATO_BANQUE_INFO records.
	/// </summary>
	public class BRIDATOTableBridato_banque_info : BRIDATOTable<BRIDATOEnrBridato_banque_info>
	{
		/// <summary>
		/// A call with only a connection binds to this constructor rather than the one with the
		/// optional parameter; both give the base an archive flag of false.
		/// </summary>
		public BRIDATOTableBridato_banque_info(BRIDATOBddCnx bddcnx) :
		base(bddcnx, false)
		{
		}
		
		public BRIDATOTableBridato_banque_info(BRIDATOBddCnx bddcnx, bool barchive = false) :
		base(bddcnx, barchive)
		{
		}		

		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrBridato_banque_info);
		}

		public BridatoBanqueInfo[] Entites
		{
			// Each read builds a new array of new entity objects from the base table's
			// enregistrements, so changes to a returned entity do not reach the loaded records.
			get { return EnrsToEntites(enregistrements); }
		}

		/// <summary>
		/// The record setters log a change only when the incoming value differs from the stored
		/// one. Copying onto a loaded record therefore logs only the columns whose values actually
		/// differ.
		/// </summary>
		private void CopieEntiteToEnr(BridatoBanqueInfo entite, ref BRIDATOEnrBridato_banque_info enr)
		{
			enr.iId = entite.Id;
			enr.iCode = entite.Code;
			enr.iLiCode = entite.LiCode;
			enr.sLib = entite.Lib;
			enr.dDate = entite.Date;
			enr.sLibcplt = entite.Libcplt;
			enr.rReleve = entite.Releve;
			enr.sPiece = entite.Piece;
			enr.sCpt = entite.Cpt;
			enr.sNote = entite.Note;
			enr.rDeb = entite.Deb;
			enr.rCre = entite.Cre;
			enr.sLiOpe = entite.LiOpe;
			enr.sLiGed = entite.LiGed;
		}

		/// <summary>
		/// Assigns the entity properties directly, with no change tracking. Strings arrive already
		/// normalised to empty by the record setters.
		/// </summary>
		private static void CopieEnrToEntite(BRIDATOEnrBridato_banque_info enr, ref BridatoBanqueInfo entite)
		{
			entite.Id = enr.iId;
			entite.Code = enr.iCode;
			entite.LiCode = enr.iLiCode;
			entite.Lib = enr.sLib;
			entite.Date = enr.dDate;
			entite.Libcplt = enr.sLibcplt;
			entite.Releve = enr.rReleve;
			entite.Piece = enr.sPiece;
			entite.Cpt = enr.sCpt;
			entite.Note = enr.sNote;
			entite.Deb = enr.rDeb;
			entite.Cre = enr.rCre;
			entite.LiOpe = enr.sLiOpe;
			entite.LiGed = enr.sLiGed;
		}

		/// <summary>
		/// Chooses the target record by id. Id 0 gives a fresh record. Any other id loads the
		/// stored record, so the copy overwrites a record that already exists. For Id 7 with no
		/// stored row an exception is thrown. For a negative id with no row, a fresh record is
		/// used. A null entity returns null.
		/// </summary>
		public BRIDATOEnrBridato_banque_info EntiteToEnr(BridatoBanqueInfo entite)
		{
			if (entite == null)
			{
				return null;
			}
			
			var enr = entite.Id == 0 ? new BRIDATOEnrBridato_banque_info() : SelectUnEnregistrement(entite.Id);
			
			if (enr == null)
			{
				if (entite.Id > 0)
				{
					throw new Exception(string.Format("Impossible de trouver de BridatoBanqueInfo avec l'id : {0}", entite.Id));
				}
				enr = new BRIDATOEnrBridato_banque_info();
			}
			
			CopieEntiteToEnr(entite, ref enr);

			return enr;
		}

		/// <summary>
		/// recupAll runs once, before any lookup for a single entity. Null entities are skipped, so
		/// the result can be shorter than the input and its positions need not match the input.
		/// </summary>
		public BRIDATOEnrBridato_banque_info[] EntiteToEnr(IEnumerable<BridatoBanqueInfo> entites)
		{
			this.recupAll();
			List<BRIDATOEnrBridato_banque_info> result = new List<BRIDATOEnrBridato_banque_info>();
			foreach (var entite in entites)
			{
				if (entite == null)
				{
					continue;
				}
				result.Add(EntiteToEnr(entite));
			}

			return result.ToArray();
		}

		/// <summary>
		/// Returns null for null, otherwise a new entity filled from the record.
		/// </summary>
		public static BridatoBanqueInfo EnrToEntite(BRIDATOEnrBridato_banque_info enr)
		{
			if (enr == null)
			{
				return null;
			}

			var entite = new BridatoBanqueInfo();

			CopieEnrToEntite(enr, ref entite);

			return entite;
		}

		/// <summary>
		/// Unlike the sequence form of EntiteToEnr, this keeps null inputs as null entries, so
		/// output index i matches input index i. A null enrs throws in the foreach.
		/// </summary>
		public static BridatoBanqueInfo[] EnrsToEntites(IEnumerable<BRIDATOEnrBridato_banque_info> enrs)
		{
			List<BridatoBanqueInfo> entites = new List<BridatoBanqueInfo>();
			foreach (var enr in enrs)
			{
				BridatoBanqueInfo entite;

				if (enr == null)
				{
					entite = null;
				}
				else
				{
					entite = new BridatoBanqueInfo();
					CopieEnrToEntite(enr, ref entite);
				}
				entites.Add(entite);
			}

			return entites.ToArray();
		}

		/// <summary>
		/// Rejects null explicitly, maps the entity to a record, saves through the base table and
		/// maps the returned record into a new entity. The argument itself is not updated, so
		/// callers should use the returned entity.
		/// </summary>
		public BridatoBanqueInfo SauvegardeEnregistrement(BridatoBanqueInfo entite)
		{
			if (entite == null)
			{
				throw new Exception("Impossible de sauvegarder une entité nulle.");
			}

			return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
		}

		/// <summary>
		/// Null entities in the input are dropped before saving. An id that is positive but not
		/// stored raises the same exception as the single form.
		/// </summary>
		public BridatoBanqueInfo[] SauvegardeEnregistrements(IEnumerable<BridatoBanqueInfo> entites)
		{
			var enrs = EntiteToEnr(entites);

			return EnrsToEntites(base.SauvegardeEnregistrements(enrs));
		}

		public BridatoBanqueInfo SelectUneEntite(object clePrimaire)
		{
			// When the lookup yields null, EnrToEntite passes that null through.
			return EnrToEntite(SelectUnEnregistrement(clePrimaire));
		}

		public override bool DeleteEnregistrement(BRIDATOEnrBridato_banque_info enregistrement)
		{
			return base.DeleteEnregistrement(enregistrement);
		}

		public override bool DeleteEnregistrement(object clePrimaire)
		{
			if (!(clePrimaire is int))
			{
				base.SelectUnEnregistrement(clePrimaire);
			}
			
			return base.DeleteEnregistrement(clePrimaire);
		}

		public override bool DeleteEnregistrements(string condition)
		{
			base.SQLSelectEnregistrements(condition, "", "");
			return base.DeleteEnregistrements(condition);
		}

		public override bool DeleteEnregistrements(BRIDATOEnrBridato_banque_info[] enregistrements)
		{
			// Null or empty input counts as success and never reaches the base table.
			if (enregistrements == null || enregistrements.Count() == 0)
			{
				return true;
			}
			
			return base.DeleteEnregistrements(enregistrements);
		}

		/// <summary>
		/// entite.Id is an int, so this call binds to the int overload below, which deletes by
		/// condition, and not to the object-key override. A null entity throws
		/// NullReferenceException.
		/// </summary>
		public bool DeleteEnregistrement(BridatoBanqueInfo entite)
		{
			return DeleteEnregistrement(entite.Id);
		}

		public bool DeleteEnregistrement(int id)
		{
			// Builds a condition from the mapped name of the iId column: for id 12 it reads
			// (name=12), with the name supplied by ChampPourRequete. The condition then goes
			// through the delete by condition.
			return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrBridato_banque_info).ChampPourRequete("iId"), id));
		}
	}

	/// <summary>
	/// Enregistrement d'un info operation
	/// </summary>
	[BRIDATOAttributTableBdd("BRIDATO_BANQUE_INFO", false, false)]
	public class BRIDATOEnrBridato_banque_info : BRIDATOEnr
	{
		/// <summary>
		/// Backs iId, the value SelectUnEnregistrement is given and the delete condition filters
		/// on. It is the only field whose second attribute argument is true.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("BRIDATO_BQE_INFO_CODE", true, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
		private int private_iId;

		[BRIDATOAttributRubriqueBdd("BRIDATO_CODE", false, "0", true, false, 1, 0)]
		private int private_iCode;

		[BRIDATOAttributRubriqueBdd("BRIDATO_LI_CODE", false, "0", true, false, 1, 0)]
		private int private_iLiCode;

		[BRIDATOAttributRubriqueBdd("BRIDATO_DATE", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 8)]
		private DateTime private_dDate;

		[BRIDATOAttributRubriqueBdd("BRIDATO_RELEVE", false, "0", true, false, 1, 0)]
		private double private_rReleve;

		[BRIDATOAttributRubriqueBdd("BRIDATO_DEB", false, "0", true, false, 1, 0)]
		private double private_rDeb;

		[BRIDATOAttributRubriqueBdd("BRIDATO_CRE", false, "0", true, false, 1, 0)]
		private double private_rCre;

		/// <summary>
		/// For string fields, the last attribute argument equals the length the matching setter
		/// cuts to: 50 here, 250 for Libcplt and Note, 100 for Piece, 13 for Cpt, 2 for LiOpe and
		/// 32 for LiGed. Each starts as empty, and the setters turn null into empty, so the getters
		/// never return null.
		/// </summary>
		[BRIDATOAttributRubriqueBdd("BRIDATO_LIB", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 50)]
		private string private_sLib = "";

		[BRIDATOAttributRubriqueBdd("BRIDATO_LIBCPLT", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 250)]
		private string private_sLibcplt = "";

		[BRIDATOAttributRubriqueBdd("BRIDATO_PIECE", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 100)]
		private string private_sPiece = "";

		[BRIDATOAttributRubriqueBdd("BRIDATO_CPT", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 13)]
		private string private_sCpt = "";

		[BRIDATOAttributRubriqueBdd("BRIDATO_NOTE", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 250)]
		private string private_sNote = "";

		[BRIDATOAttributRubriqueBdd("BRIDATO_LI_OPE", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 2)]
		private string private_sLiOpe = "";

		[BRIDATOAttributRubriqueBdd("BRIDATO_LI_GED", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 32)]
		private string private_sLiGed = "";

		public BRIDATOEnrBridato_banque_info() { }
		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATOTableBridato_banque_info);
		}
		
		public override string ToString()
		{
			return private_iId.ToString();
		}

		
		/// <summary>
		/// Each property setter writes and logs a change only when the value differs, so assigning
		/// the current value again leaves the modification history untouched.
		/// </summary>
		public int iId
		{
			get { return private_iId; }
			set
			{
				if (value != private_iId)
				{
					private_iId = value;
					AjouteHistoriqueModification("private_iId");
				}
			}
		}

		public int iCode
		{
			get { return private_iCode; }
			set
			{
				if (value != private_iCode)
				{
					private_iCode = value;
					AjouteHistoriqueModification("private_iCode");
				}
			}
		}

		public int iLiCode
		{
			get { return private_iLiCode; }
			set
			{
				if (value != private_iLiCode)
				{
					private_iLiCode = value;
					AjouteHistoriqueModification("private_iLiCode");
				}
			}
		}

		/// <summary>
		/// Null becomes empty before the comparison. Values over 50 characters are then cut, so a
		/// 60-character text is stored as its first 50.
		/// </summary>
		public string sLib
		{
			get { return private_sLib; }
			set
			{
				if (String.IsNullOrEmpty(value))
				{
					value = "";
				}
				if (value != private_sLib)
				{
					if (!String.IsNullOrEmpty(value) && value.Length > 50)
					{
						value = value.Substring(0, 50);
					}
					private_sLib = value;
					AjouteHistoriqueModification("private_sLib");
				}
			}
		}

		public DateTime dDate
		{
			get { return private_dDate; }
			set
			{
				if (value != private_dDate)
				{
					private_dDate = value;
					AjouteHistoriqueModification("private_dDate");
				}
			}
		}

		/// <summary>
		/// Same rule, with a limit of 250 characters.
		/// </summary>
		public string sLibcplt
		{
			get { return private_sLibcplt; }
			set
			{
				if (String.IsNullOrEmpty(value))
				{
					value = "";
				}
				if (value != private_sLibcplt)
				{
					if (!String.IsNullOrEmpty(value) && value.Length > 250)
					{
						value = value.Substring(0, 250);
					}
					private_sLibcplt = value;
					AjouteHistoriqueModification("private_sLibcplt");
				}
			}
		}

		public double rReleve
		{
			get { return private_rReleve; }
			set
			{
				if (value != private_rReleve)
				{
					private_rReleve = value;
					AjouteHistoriqueModification("private_rReleve");
				}
			}
		}

		/// <summary>
		/// Same rule, with a limit of 100 characters.
		/// </summary>
		public string sPiece
		{
			get { return private_sPiece; }
			set
			{
				if (String.IsNullOrEmpty(value))
				{
					value = "";
				}
				if (value != private_sPiece)
				{
					if (!String.IsNullOrEmpty(value) && value.Length > 100)
					{
						value = value.Substring(0, 100);
					}
					private_sPiece = value;
					AjouteHistoriqueModification("private_sPiece");
				}
			}
		}

		/// <summary>
		/// Limit of 13 characters. Assigning null to a value that is already empty logs nothing,
		/// since both compare as empty.
		/// </summary>
		public string sCpt
		{
			get { return private_sCpt; }
			set
			{
				if (String.IsNullOrEmpty(value))
				{
					value = "";
				}
				if (value != private_sCpt)
				{
					if (!String.IsNullOrEmpty(value) && value.Length > 13)
					{
						value = value.Substring(0, 13);
					}
					private_sCpt = value;
					AjouteHistoriqueModification("private_sCpt");
				}
			}
		}

		public string sNote
		{
			get { return private_sNote; }
			set
			{
				if (String.IsNullOrEmpty(value))
				{
					value = "";
				}
				if (value != private_sNote)
				{
					if (!String.IsNullOrEmpty(value) && value.Length > 250)
					{
						value = value.Substring(0, 250);
					}
					private_sNote = value;
					AjouteHistoriqueModification("private_sNote");
				}
			}
		}

		public double rDeb
		{
			get { return private_rDeb; }
			set
			{
				if (value != private_rDeb)
				{
					private_rDeb = value;
					AjouteHistoriqueModification("private_rDeb");
				}
			}
		}

		public double rCre
		{
			get { return private_rCre; }
			set
			{
				if (value != private_rCre)
				{
					private_rCre = value;
					AjouteHistoriqueModification("private_rCre");
				}
			}
		}

		/// <summary>
		/// Keeps at most 2 characters: "ABC" is stored as "AB".
		/// </summary>
		public string sLiOpe
		{
			get { return private_sLiOpe; }
			set
			{
				if (String.IsNullOrEmpty(value))
				{
					value = "";
				}
				if (value != private_sLiOpe)
				{
					if (!String.IsNullOrEmpty(value) && value.Length > 2)
					{
						value = value.Substring(0, 2);
					}
					private_sLiOpe = value;
					AjouteHistoriqueModification("private_sLiOpe");
				}
			}
		}

		/// <summary>
		/// Limit of 32 characters. The longest text UtilsBridatoBanque produces, "PANIERE;"
		/// followed by a long of up to 20 characters, is at most 28 characters long and fits.
		/// </summary>
		public string sLiGed
		{
			get { return private_sLiGed; }
			set
			{
				if (String.IsNullOrEmpty(value))
				{
					value = "";
				}
				if (value != private_sLiGed)
				{
					if (!String.IsNullOrEmpty(value) && value.Length > 32)
					{
						value = value.Substring(0, 32);
					}
					private_sLiGed = value;
					AjouteHistoriqueModification("private_sLiGed");
				}
			}
		}

		
	}
	#endregion
}

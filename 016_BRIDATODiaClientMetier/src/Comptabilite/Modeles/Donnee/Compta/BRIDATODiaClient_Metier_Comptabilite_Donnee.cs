/*
 * Holds flat accounting records and the constructors that copy API entity objects into them:
 * supplier and general accounts, journals, entries with their lines, due dates, periods and
 * analytic sections. An entry's entity constructor builds each line, and each line in turn builds
 * its optional analytic, due-date and period children, so one call converts a whole entry tree.
 * DonneesBase is a single flat row carrying both entry-level and line-level fields, from which
 * Ecriture and LigneEcriture can each rebuild their own part. The remaining classes are plain
 * property bags for filters, parameters, FEC export rows, balances and small lookup tables.
 */
#pragma warning disable CA1707
#pragma warning disable IDE1006
#pragma warning disable CS8618

using BRIDATO.DiaClient.Metier.Comptabilite.Attributs;
using BRIDATO.DiaClient.Metier.Comptabilite.Entites.API;
using BRIDATO.DiaClient.Metier.Comptabilite.Modeles.API;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta
{
	/// <summary>
	/// Supplier account whose category is fixed to "F" and activity flag to "N" through get-only
	/// properties, so neither can be changed after construction. The only constructor takes the
	/// entity, so the LETTRABLE and TYPE_TVA initializers are always overwritten there.
	/// </summary>
	public class CompteFournisseur
	{
		public string CPT_CODE { get; set; }
		public string CPT_LIB { get; set; }
		public string CPT_LETTRABLE { get; set; } = "N";
		public string CPT_COMPTE_REF { get; set; }
		public string CPT_CATEG { get; } = "F";
		public string CPT_ACT { get; } = "N";
		public string CPT_CPT_COL { get; set; }
		public string CPT_ANA { get; set; }
		public string CPT_TYPE_TVA { get; set; } = "D";

		public Tiers Tiers { get; set; }

		public CompteFournisseur(BRIDATOEntiteCompteFournisseur compte)
		{
			// The code is upper-cased, so "401abc" is stored as "401ABC". A null Code throws
			// NullReferenceException here before any other field is set.
			CPT_CODE = compte.Code.ToUpper();
			CPT_LIB = compte.Lib;
			// A null or empty letter flag falls back to "N", while any other value such as "O" is
			// kept as given.
			CPT_LETTRABLE = string.IsNullOrEmpty(compte.Let) ? "N" : compte.Let;
			CPT_COMPTE_REF = compte.CptHTAssocie;
			CPT_CPT_COL = compte.CptCptCol;
			// This replaces the "D" default even when the entity's TypeTVA is null, which leaves
			// the property null.
			CPT_TYPE_TVA = compte.TypeTVA;

			// When there is no associated third party, Tiers stays null and CPT_ANA is never set
			// by this constructor.
			if (compte.TiersAssocie != null)
			{
				// This writes the upper-cased code back onto the caller's entity before Tiers is
				// built, so the Tiers receives "401ABC" rather than the raw input. It must stay
				// after the CPT_CODE assignment.
				compte.TiersAssocie.CompteCode = CPT_CODE;
				// The explicit cast throws InvalidCastException when the associated object is not
				// a BRIDATOEntiteTiers.
				Tiers = new Tiers((BRIDATOEntiteTiers)compte.TiersAssocie);
			}
		}
	}
	/// <summary>
	/// General account with its category fixed to "G". The parameterless constructor keeps the "N"
	/// and "D" defaults. The entity constructor overwrites both, even with null.
	/// </summary>
	public class CompteGeneral
	{
		public string CPT_CODE { get; set; }
		public string CPT_LIB { get; set; }
		public string CPT_LETTRABLE { get; set; } = "N";
		public string CPT_CATEG { get; } = "G";
		public string CPT_ACT { get; } = "N";
		public string TVA_CODE { get; set; }
		public string CPT_CPT_COL { get; set; }
		public string CPT_ANA { get; set; }
		public string CPT_TYPE_TVA { get; set; } = "D";

		public CompteGeneral() { }

		public CompteGeneral(BRIDATOEntiteCompteGeneral compte)
		{
			// A null Code throws NullReferenceException. Otherwise the code is upper-cased the
			// same way as a supplier account code.
			CPT_CODE = compte.Code.ToUpper();
			CPT_LIB = compte.Lib;
			// An empty or null letter flag becomes "N", mirroring the supplier account rule.
			CPT_LETTRABLE = string.IsNullOrEmpty(compte.Let) ? "N" : compte.Let;
			TVA_CODE = compte.CodeTva;
			CPT_CPT_COL = compte.CptCptCol;
			CPT_TYPE_TVA = compte.TypeTVA;
		}
	}
	public class ComptePeriodique
	{
		[DataMember(Name = "Code")]
		public string CPT_CODE { get; set; }
		[DataMember(Name = "Lib")]
		public string CPT_LIB { get; set; }
		[DataMember(Name = "ORI")]
		public string CPT_ORI { get; set; }
	}
	public class Cycle
	{
		public string CYC_CODE { get; set; }
		public string CYC_LIB { get; set; }
		public bool CYC_AUTRES { get; set; }
	}
	/// <summary>
	/// Pairs a lettering code with a maximum validation date. The parameterless constructor leaves
	/// Lettrage null and DateMax at DateTime.MinValue.
	/// </summary>
	public class DateValidationMaximumLettrage
	{
		public string Lettrage { get; set; }
		public DateTime DateMax { get; set; }

		public DateValidationMaximumLettrage(string lettrage, DateTime dateMax)
		{
			Lettrage = lettrage;
			DateMax = dateMax;
		}

		public DateValidationMaximumLettrage() { }
	}
	/// <summary>
	/// One flat row that mixes entry header fields (ECR_ prefix) with line fields (LE_ prefix).
	/// Ecriture(DonneesBase) reads only the header part and LigneEcriture(DonneesBase) reads only a
	/// subset of the line part.
	/// </summary>
	public class DonneesBase
	{
		public string JNL_CODE { get; set; }
		public int ECR_MOIS { get; set; }
		public int ECR_ANNEE { get; set; }
		public string ECR_GED { get; set; }
		public string ECR_NOTE { get; set; }
		public string ECR_MON { get; set; }
		public int ECR_STATUT { get; set; }
		public string ECR_COL_ORG { get; set; }
		public string ECR_COL_SAI { get; set; }
		public DateTime ECR_DATE_SAI { get; set; }
		public DateTime ECR_DATE_ORG { get; set; }
		public int ECR_CODE { get; set; }
		public int LE_JOUR { get; set; }				
		public string LE_PIECE { get; set; }
		public string LE_FACTURE { get; set; }
		public string CPT_CODE { get; set; }
		public string TVA_CODE { get; set; }
		public string LE_LIB { get; set; }
		public decimal LE_CRE_PIV { get; set; }
		public decimal LE_DEB_PIV { get; set; }
		public string LE_REGL { get; set; }
		public string LE_GED { get; set; }
		public int LE_ORDRE { get; set; }
		public decimal LE_CRE_ORG { get; set; }
		public decimal LE_DEB_ORG { get; set; }
		public int LE_CODE { get; set; }
		public decimal LE_QTE { get; set; }
		public decimal LE_QTE2 { get; set; }
		public string UN_CODE { get; set; }
		public string UN_CODE2 { get; set; }
		public DateTime LE_DATE_LET { get; set; }
		public string LE_LET { get; set; }
		public bool LE_LET_PARTIEL { get; set; }
		public DateTime LE_DATE_REGL_EXTERNE { get; set; }
		/// <summary>
		/// This is the only nullable date in the row, so a missing deletion date is null here
		/// rather than DateTime.MinValue.
		/// </summary>
		public DateTime? ES_DATE_SUPPR { get; set; }
	}
    /// <summary>
    /// FEC row keyed by journal and entry number. Unlike DonneesBase, its amounts are double rather
    /// than decimal.
    /// </summary>
    [DataContract]
    public class DonneesFEC
    {
        public string JNL_CODE{ get; set; }
        public string JNL_LIB { get; set; }
        public int JNL_NATURE { get; set;}
        public int NUMECR { get; set; }
        public int ANN { get; set; }
        public int MOIS { get; set; }
        public int JOUR { get; set;}
        public string MON { get; set; }
        public string CPT_CODE { get; set; }
        public string CPT_LIB { get; set; }
        public string CPT_CPT_COL { get; set; }
        public string CPT_CPT_COL_LIB { get; set; }
        public string PIECE { get; set; }
        public string LIB { get; set; }
        public double DEB_PIV { get; set; }
        public double CRE_PIV { get; set; }
        public string LET { get; set; }
        public bool LETP1 { get; set; }
        public bool LET_PARTIEL { get; set; }
        public DateTime DATEVAL { get; set; }
        public double DEB_ORG { get; set; }
        public double CRE_ORG { get; set; }
        public string REGL { get; set; }
        public int EC_CODE { get; set; }
        public DateTime DATE_LET { get; set; }
    }
	[Serializable]
	public class EnrDossierCompta
	{
		public string CAB_CODE { get; set; }
		public string DOS_CODE { get; set; }
		public DateTime DOS_DEB_EX0 { get; set; }
		public DateTime DOS_FIN_EX0 { get; set; }
		public string DOS_MON_EX0 { get; set; }
		public string DOS_SIREN { get; set; }
		public bool DOS_MIGRE { get; set; }
		public bool DOS_PUBLI_WEB { get; set; }
		public int BQE_CODE { get; set; }
		public string PR_CODE { get; set; }
		public string DOS_REG { get; set; }
		public string DOS_NAF { get; set; }
	}
	/// <summary>
	/// Due date attached to an entry line. ECH_CODE and LE_CODE are internal and are never set by
	/// either constructor, so they stay 0 until assembly code assigns them.
	/// </summary>
	public class Echeance
	{
		[BRIDATOSqlIgnoreAttribut]
		internal int ECH_CODE { get; set; }
		public DateTime ECH_DATE { get; set; }
		public decimal ECH_MONTANT { get; set; }
		public string ECH_REGL { get; set; }
		internal int LE_CODE { get; set; }

		public Echeance(BRIDATOEntiteEcheance entiteEcheance)
		{
			// Only date, amount and payment mode are copied from the entity.
			ECH_DATE = entiteEcheance.Date;
			ECH_MONTANT = entiteEcheance.Montant;
			ECH_REGL = entiteEcheance.Reglement;
		}

		public Echeance() { }
	}
	/// <summary>
	/// Entry header owning its list of lines. Which collections exist depends on the constructor
	/// used: lignesEcriture is null after the parameterless one, and erreursEcriture is null after
	/// the other two.
	/// </summary>
	public class Ecriture
	{
		[Key]
		internal int ECR_CODE { get; set; }
		public string JNL_CODE { get; set; }
		public int ECR_MOIS { get; set; }
        public int ECR_ANNEE { get; set; }
        public string ECR_GED { get; set; }
        public List<LigneEcriture> lignesEcriture { get; set; }
        public string ECR_NOTE { get; set; }
        internal string ECR_MON { get; set; }
        internal int ECR_STATUT { get; set; }
		internal string ECR_COL_ORG { get; set; }
		internal string ECR_COL_SAI { get; set; }
        internal DateTime ECR_DATE_SAI { get; set; }
        internal DateTime ECR_DATE_ORG { get; set; }
        public DateTime ECR_TRANS { get; set; }
        public DateTime ECR_ICOMPTA { get; set; }
        public DateTime ECR_DATE_VAL { get; set; }
        public DateTime ECR_DATE_VALEUR_ICOMPTE { get; set; }
        /// <summary>
        /// Internal field, not a property, so it is reachable only inside this assembly. Only the
        /// parameterless constructor creates it.
        /// </summary>
        internal List<ErreurEcriture> erreursEcriture;
		
		public Ecriture()
		{
			erreursEcriture = new List<ErreurEcriture>();
		}
		/// <summary>
		/// ECR_CODE, status, collaborator and date fields are left at their defaults. Each entity
		/// line becomes one LigneEcriture in the same order.
		/// </summary>
		public Ecriture(BRIDATOEntiteEcriture entiteEcriture)
        {
            JNL_CODE = entiteEcriture.Journal;
            ECR_MOIS = entiteEcriture.Mois;
            ECR_ANNEE = entiteEcriture.Annee;
            ECR_GED = entiteEcriture.ReferenceGed;
            ECR_NOTE = entiteEcriture.Note;
            ECR_MON = entiteEcriture.Devise;
			lignesEcriture = new List<LigneEcriture>();

			// A null LignesEcriture on the entity throws NullReferenceException. An empty one
			// gives an entry with an empty line list.
			foreach (BRIDATOEntiteLigneEcriture entiteLigneEcriture in entiteEcriture.LignesEcriture)
            {
                LigneEcriture ligneEcriture = new LigneEcriture(entiteLigneEcriture);
                lignesEcriture.Add(ligneEcriture);
            }
		}

        /// <summary>
        /// Takes only the header part of the row and starts with an empty line list. The caller
        /// adds lines, for example one LigneEcriture(DonneesBase) per row sharing the same
        /// ECR_CODE.
        /// </summary>
        public Ecriture(DonneesBase donnees)
        {
            ECR_CODE = donnees.ECR_CODE;
            ECR_ANNEE = donnees.ECR_ANNEE;
            ECR_GED = donnees.ECR_GED;
            JNL_CODE = donnees.JNL_CODE;
            ECR_MOIS = donnees.ECR_MOIS;
            ECR_NOTE = donnees.ECR_NOTE;
            lignesEcriture = new List<LigneEcriture>();
        }

        /// <summary>
        /// Public accessor pair for the internal ECR_CODE, letting code outside the assembly read
        /// or set it.
        /// </summary>
        public void setECR_CODE(int value)
        {
            ECR_CODE = value;
        }

        public int getECR_CODE()
        {
            return ECR_CODE;
        }
    }
	public class EcritureSupprimee
	{
		[Key]
		public int ES_CODE { get; set; }
		public DateTime? ES_DATE_SUPPR { get; set; }
		public string ES_COL_SUPPR { get; set; }
		public string JNL_CODE { get; set; }
		public int ECR_ANNEE { get; set; }
		public int ECR_MOIS { get; set; }
		public int LE_JOUR { get; set; }
		public string CPT_CODE { get; set; }
		public string CPT_LIB { get; set; }
		public string LE_PIECE { get; set; }
		public string LE_LIB { get; set; }
		public string LE_FACTURE { get; set; }
		public string LE_REGL { get; set; }
		public double LE_QTE { get; set; }
		public string UN_CODE { get; set; }
		public decimal LE_DEB_PIV { get; set; }
		public decimal LE_CRE_PIV { get; set; }
		public string ECR_GED { get; set; }
		public int ECR_CODE { get; set; }
		public int LE_CODE { get; set; }
	}
	/// <summary>
	/// FEC export row in which the lettering and validation dates are already strings and the
	/// amounts are double.
	/// </summary>
	public class Fec
	{
		public string JnlCode { get; set; }
		public string JnlLib { get; set; }
		public string EcrNum { get; set; }
		public int Annee { get; set; }
		public int Mois { get; set; }
		public int Jour { get; set; }
		public string CptCode { get; set; }
		public string CptLib { get; set; }
		public string CptCodeAux { get; set; }
		public string CptLibAux { get; set; }
		public string PieceRef { get; set; }
		public string EcrLib { get; set; }
		public double Debit { get; set; }
		public double Credit { get; set; }
		public string EcrLet { get; set; }
		public string LetDate { get; set; }
		public string DateValide { get; set; }
		public double MontantDevise { get; set; }
		public string ISODevise { get; set; }
	}
	/// <summary>
	/// Uses public fields rather than properties. CodeJournaux is null until assigned.
	/// </summary>
	public class FiltreFEC
	{
		public DateTime DateDebut;
		public DateTime DateFin;
		public List<string> CodeJournaux;
    }
	/// <summary>
	/// Both suppression bounds are nullable, so either end of the range can be left open as null.
	/// </summary>
	public class FiltreRecupEcrSupprimees
	{
        public string CodeJournal { get; set; }
        public DateTime? DateDebutSuppressionEcriture { get; set; }
        public DateTime? DateFinSuppressionEcriture { get; set; }
    }
	public class FonctionDesactiverProduction
	{
		public string Code { get; set; }

		public FonctionDesactiverProduction(string code)
		{
			Code = code;
		}

		public FonctionDesactiverProduction() { }
	}
	public class FonctionProduction
	{
		public string Code { get; set; }
		public string Libelle { get; set; }

		public FonctionProduction(string code, string libelle)
		{
			Code = code;
			Libelle = libelle;
		}

		public FonctionProduction() { }
	}
	public class FonctionSecuriteProduction
	{
		public string FONC_CODE { get; set; }
		public string SECU_CODE { get; set; }
	}
	/// <summary>
	/// Journal settings. ARBOGED_ID starts at -1 with either constructor, because the entity
	/// constructor does not set it.
	/// </summary>
	public class Journal
	{
		public string JNL_CODE { get; set; }
		public string JNL_LIB { get; set; }		
		public int JNL_NATURE { get; set; }		
		public string JNL_NUM_FACT { get; set; }
		public DateTime JNL_DATE_BLOQ { get; set; }
        public string JNL_TYPE { get; set; }		
		public int JNL_DER_MOIS { get; set; }		
		public int JNL_DER_ANNEE { get; set; }		
		public string JNL_ECH { get; set; }		
		public string JNL_CF0 { get; set; }		
		public int ARBOGED_ID { get; set; } = -1;

		public Journal(BRIDATOEntiteJournal entiteJournal)
		{
			JNL_CODE = entiteJournal.Code;
			JNL_LIB = entiteJournal.Libelle;
			// Nature is stored as its integer value.
			JNL_NATURE = (int)entiteJournal.Nature;
			JNL_TYPE = entiteJournal.TypeDeSaisie;
			JNL_CF0 = entiteJournal.CompteDeTresorerie;
		}

		public Journal() { }
	}
	/// <summary>
	/// Entry line. Unlike Ecriture, its key LE_CODE is public and settable, and it is also exposed
	/// through setLE_CODE/getLE_CODE.
	/// </summary>
	public class LigneEcriture
	{
		[Key]
		public int LE_CODE { get; set; }
		public int LE_JOUR { get; set; }
		public string LE_PIECE { get; set; }
		public string LE_FACTURE { get; set; }
		public string CPT_CODE { get; set; }
		public string TVA_CODE { get; set; }
		public string LE_LIB { get; set; }
		public decimal LE_CRE_PIV { get; set; }
		public decimal LE_DEB_PIV { get; set; }
		public string LE_REGL { get; set; }
		public string LE_GED { get; set; }
		public List<Analytique> analytiques { get; set; }
		public List<Echeance> echeances { get; set; }
		internal int LE_ORDRE { get; set; }
		public decimal LE_CRE_ORG { get; set; }
		public decimal LE_DEB_ORG { get; set; }
		public int ECR_CODE { get; set; }
		public Periode periode { get; set; }
		public decimal LE_QTE { get; set; }
        public decimal LE_QTE2 { get; set; }
        public string UN_CODE { get; set; }
        public string UN_CODE2 { get; set; }
        public string LE_LET { get; set; }
        public bool LE_LET_PARTIEL { get; set; }
        public decimal LE_TAUX { get; set; }
        public DateTime LE_ANC { get; set; }
        public DateTime LE_RAPP { get; set; }
        public DateTime LE_DATE_TVA { get; set; }
        public DateTime LE_DATE_LET { get; set; }
        public DateTime? LE_DATE_REGL_EXTERNE { get; set; }
		public void setLE_CODE(int value)
        {
            LE_CODE = value;
        }

        public int getLE_CODE()
        {
            return LE_CODE;
        }

        /// <summary>
        /// The entity's debit and credit go into the _ORG amounts. LE_DEB_PIV and LE_CRE_PIV stay
        /// 0, and so do LE_CODE and ECR_CODE.
        /// </summary>
        public LigneEcriture(BRIDATOEntiteLigneEcriture entiteLigneEcriture)
        {
            LE_JOUR = entiteLigneEcriture.Jour;
            LE_PIECE = entiteLigneEcriture.NumeroPiece;
            LE_FACTURE = entiteLigneEcriture.NumeroFacture;
            // The account is upper-cased the same way as account codes. A null Compte throws
            // NullReferenceException.
            CPT_CODE = entiteLigneEcriture.Compte.ToUpper();
            TVA_CODE = entiteLigneEcriture.CodeTVA;
            LE_LIB = entiteLigneEcriture.Libelle;
            LE_CRE_ORG = entiteLigneEcriture.Credit;
            LE_DEB_ORG = entiteLigneEcriture.Debit;
            LE_REGL = entiteLigneEcriture.ModeReglement;
            LE_GED = entiteLigneEcriture.ReferenceGed;
            LE_DATE_REGL_EXTERNE = entiteLigneEcriture.DateReglement;

			// Without a quantity object, LE_QTE and LE_QTE2 stay 0 and both unit codes stay null.
			if (entiteLigneEcriture.Quantite != null)
			{
				LE_QTE = entiteLigneEcriture.Quantite.Quantite1;
				LE_QTE2 = entiteLigneEcriture.Quantite.Quantite2;
				UN_CODE = entiteLigneEcriture.Quantite.CodeUnite1;
				UN_CODE2 = entiteLigneEcriture.Quantite.CodeUnite2;
			}
			
			// Each child collection is created only when the entity supplies one. A null source
			// leaves the property null rather than an empty list, while an empty source gives an
			// empty list.
			if (entiteLigneEcriture.Analytiques != null)
			{
				analytiques = new List<Analytique>();

				foreach (BRIDATOEntiteAnalytique entiteAnalytique in entiteLigneEcriture.Analytiques)
				{
					analytiques.Add(new Analytique(entiteAnalytique));
				}
			}

			if (entiteLigneEcriture.Echeances != null)
			{
				echeances = new List<Echeance>();
				
				foreach (BRIDATOEntiteEcheance entiteEcheance in entiteLigneEcriture.Echeances)
				{
					echeances.Add(new Echeance(entiteEcheance));
				}
			}

			// Only the period's start and end dates are carried over, through the Periode
			// constructor.
			if (entiteLigneEcriture.Periode != null)
            {
                periode = new Periode(entiteLigneEcriture.Periode);
            }
        }

        /// <summary>
        /// Copies the line fields of a flat row, but not the _PIV amounts, quantities, due dates,
        /// analytics or period.
        /// </summary>
        public LigneEcriture(DonneesBase donneesBase)
        {
            LE_CODE = donneesBase.LE_CODE;
            LE_PIECE = donneesBase.LE_PIECE;
            TVA_CODE = donneesBase.TVA_CODE;
            CPT_CODE = donneesBase.CPT_CODE;
            LE_CRE_ORG = donneesBase.LE_CRE_ORG;
            LE_DEB_ORG = donneesBase.LE_DEB_ORG;
            LE_LIB = donneesBase.LE_LIB;
            LE_JOUR = donneesBase.LE_JOUR;
            LE_FACTURE = donneesBase.LE_FACTURE;
            LE_LET = donneesBase.LE_LET;
            LE_LET_PARTIEL = donneesBase.LE_LET_PARTIEL;
            // The source date is non-nullable, so after this constructor the value is never null.
            // An unset row gives DateTime.MinValue rather than null.
            LE_DATE_REGL_EXTERNE = donneesBase.LE_DATE_REGL_EXTERNE;
        }

        public LigneEcriture() { }
    }
	/// <summary>
	/// Allocation line carrying a percentage-like amount, an order, and three level codes.
	/// </summary>
	public class LigneRepartition
	{
		public int LR_CODE { get; set; }
		public decimal LR_REPARTITION { get; set; }
		public int LR_ORDRE { get; set; }
		public string CR_CODE { get; set; }
		public string LR_N1 { get; set; }
		public string LR_N2 { get; set; }
		public string LR_N3 { get; set; }
	}
	/// <summary>
	/// Accounting parameters holding nine start and end date pairs, EX1 through EX9, plus feature
	/// switches and numeric settings.
	/// </summary>
	public class ParametreCompta
	{
		public int PAR_CODE { get; set; }
		public DateTime PAR_DEB_EX1 { get; set; }
		public DateTime PAR_DEB_EX2 { get; set; }
		public DateTime PAR_DEB_EX3 { get; set; }
		public DateTime PAR_DEB_EX4 { get; set; }
		public DateTime PAR_DEB_EX5 { get; set; }
		public DateTime PAR_DEB_EX6 { get; set; }
		public DateTime PAR_DEB_EX7 { get; set; }
		public DateTime PAR_DEB_EX8 { get; set; }
		public DateTime PAR_DEB_EX9 { get; set; }
		public DateTime PAR_FIN_EX1 { get; set; }
		public DateTime PAR_FIN_EX2 { get; set; }
		public DateTime PAR_FIN_EX3 { get; set; }
		public DateTime PAR_FIN_EX4 { get; set; }
		public DateTime PAR_FIN_EX5 { get; set; }
		public DateTime PAR_FIN_EX6 { get; set; }
		public DateTime PAR_FIN_EX7 { get; set; }
		public DateTime PAR_FIN_EX8 { get; set; }
		public DateTime PAR_FIN_EX9 { get; set; }
		public string PAR_NUM_FACT { get; set; }
		public bool PAR_GESTION_MULTI_HT { get; set; }
		public int PAR_NIV_ANA { get; set; }
		public string PAR_CABDOS { get; set; }
		public string PAR_ECH { get; set; }
		public bool PAR_QTE { get; set; }
		public int PAR_LONG_CPT { get; set; }
		public bool PAR_ANA_NON_HIERARCHIQUE { get; set; }
		public bool PAR_ANA6 { get; set; }
		public bool PAR_ANA7 { get; set; }
		public bool PAR_ANA12345 { get; set; }
		public string PAR_LET_PARTIEL { get; set; }
		public string PAR_CONTR_DATE { get; set; }
		public bool PAR_UTIL_NPC { get; set; }
		public bool PAR_MULTI_DEVISE { get; set; }
		public bool PAR_MULTI_DEVISE_DIV { get; set; }
		public bool PAR_GESTION_BAP_BAE { get; set; }
		public int PAR_SEUIL_VALIDATEURS_BAP_BAE { get; set; }
		public DateTime PAR_REV_DATE { get; set; }
	}
	[DataContract]
	public class Parites
	{
		public string PARITES_CODE { get; set; }
		public string PARITES_LIB { get; set; }
		public string PARITES_ISO { get; set; }
	}
	/// <summary>
	/// Accrual period attached to an entry line. With no parameterless constructor, an entity is
	/// required. Only the two dates are filled, and CPT_CODE, LE_CODE and the other fields keep
	/// their defaults.
	/// </summary>
	public class Periode
	{
        public DateTime CPER_DATE_DEB { get; set; }
        public DateTime CPER_DATE_FIN { get; set; }
        public string CPT_CODE { get; set; }
        public int LE_CODE { get; set; }
        public string CPER_LIB { get; set; }
        public string CPER_CPT_REGUL { get; set; }
        public decimal CPER_MT_SAISIE { get; set; }
        public int CPER_TYPE_CHARGE { get; set; }
        
        public Periode(BRIDATOEntitePeriode periode)
        {
            CPER_DATE_DEB = periode.DateDebut;
            CPER_DATE_FIN = periode.DateFin;
        }
	}
	[DataContract]
	public class PlanClassement
	{
		public string FONC_CODE { get; set; }
		public int ARBOGED_ID { get; set; }
    }
	/// <summary>
	/// DataMember names give the serialized names, for example UN_MINQTE is written as
	/// "QuantiteMin".
	/// </summary>
	[DataContract]
	public class Quantite
	{
		[DataMember(Name = "Code")]
		public string UN_CODE { get; set; }
		[DataMember(Name = "Libelle")]
		public string UN_LIB { get; set; }
		[DataMember(Name = "PrixUnitMin")]
		public double UN_MINPRIXUNI{ get; set; }
		[DataMember(Name = "PrixUnitMax")]
		public double UN_MAXPRIXUNI{ get; set; }
		[DataMember(Name = "QuantiteMin")]
		public double UN_MINQTE { get; set; }
		[DataMember(Name = "QuantiteMax")]
		public double UN_MAXQTE{ get; set; }
		[DataMember(Name = "NbreDecimale")]
		public int UN_DEC { get; set; }
	}
	/// <summary>
	/// Balance line keeping total debit/credit, the carried-forward amount and period movements as
	/// separate double values.
	/// </summary>
	public class MouvementBalance
    {
        public string Code { get; set; }
        public string Libelle { get; set; }
        public string Categorie { get; set; }
        public string CptCptCol { get; set; }
        public string RegEc { get; set; }
        public double Debit { get; set; }
        public double Credit { get; set; }
        public double MontantANouveau { get; set; }
        public double DebitMouvement { get; set; }
        public double CreditMouvement { get; set; }
    }
    public class RacineCycle
	{
		public int RC_CODE { get; set; }
		public string RC_RACINE { get; set; }
		public string RC_LIB { get; set; }
		public string CYC_CODE { get; set; }
	}
	public class UniteCompte
	{
		public string CPT_CODE { get; set; }
		public int UC_NUM_QTE { get; set; }
		public string UN_CODE { get; set; }
	}

	/// <summary>
	/// Analytic section whose Sections list forms a tree. The initializer runs before either
	/// constructor body, so Sections is never null after construction. The entity constructor does
	/// not fill it.
	/// </summary>
	public class SectionAnalytique
	{
		public string SEC_LIB { get; set; }
		public string SEC_N1 { get; set; }
		public string SEC_N2 { get; set; }
		public string SEC_N3 { get; set; }
		
		public List<SectionAnalytique> Sections { get; set; } = new List<SectionAnalytique>();

		public SectionAnalytique(BRIDATOEntiteSectionAnalytique entiteSectionAnalytique)
		{
			SEC_LIB = entiteSectionAnalytique.Libelle;
			SEC_N1 = entiteSectionAnalytique.n1;
			SEC_N2 = entiteSectionAnalytique.n2;
			SEC_N3 = entiteSectionAnalytique.n3;
		}

		public SectionAnalytique() { }
	}
	/// <summary>
	/// Code/value pair.
	/// </summary>
	public class Semaphore
	{
		public string SE_CODE { get; set; }
		public string SE_VAL { get; set; }
	}
}

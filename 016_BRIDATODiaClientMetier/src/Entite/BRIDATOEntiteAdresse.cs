/*
 * Wraps a client address record (BRIDATOEnrAdresse) as an entity with typed properties and
 * converts raw fields on the way in and out. Most properties read or write one field of _adresse
 * directly. Dates stored as text go through BRIDATODate, and their getters return null when
 * parsing fails. Integer or text codes map to enums, with a fallback member for unknown values.
 * Linked entities are wrapped on first read and cached, their setters look records up by code
 * through MetierCabinet or MetierAdresse when a connection exists, and RecupererTablesLiees
 * rebinds the entity to another connection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Linq;
using System.Text;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.Dossier.Enum;
using BRIDATO.DiaClient.Metier.DiaClient.Entite;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Metier.Entite
{
	/// <summary>
	/// Entity view of one address row whose state lives in the record held in _adresse, so every
	/// property change goes straight into that record.
	/// </summary>
	public class BRIDATOEntiteAdresse : BRIDATOEntiteDia
	{
		/// <summary>
		/// Typed reference to the wrapped record, and the target of every property setter below;
		/// GetCorrespondants can replace it with a reloaded record.
		/// </summary>
		protected BRIDATOEnrAdresse _adresse;

		/// <summary>
		/// Builds an entity with no connection around a fresh empty record, so the linked-entity
		/// setters take their detached branch.
		/// </summary>
		public BRIDATOEntiteAdresse() :
			base (new BRIDATO.DiaClient.Gestion.BRIDATOEnrAdresse()) {
			// Filled from the base's RecupererEnregistrement rather than from the constructor
			// argument, so the setters have a record to write to after parameterless construction.
			_adresse = RecupererEnregistrement<BRIDATOEnrAdresse>();
		}

		/// <summary>
		/// Wraps an existing record and keeps the same instance in _adresse, so edits through this
		/// entity land in the caller's record.
		/// </summary>
		public BRIDATOEntiteAdresse(BRIDATOBddDiaClientCnx cnxDia, BRIDATOEnrAdresse adresse) : base (cnxDia, adresse) {
			_adresse = adresse;
		}

		#region Proprietes

		/// <summary>
		/// The getter reads through the base's enr cast to BRIDATOEnrAdresse, while the setter
		/// writes _adresse; the two agree only while they refer to the same record.
		/// </summary>
		[Required]
		public string Code { get { return ((BRIDATOEnrAdresse)enr).sCode; } set { _adresse.sCode = value; } }
		public long Id { get { return _adresse.idId; } set { _adresse.idId = value; } }
		public string CodePaie { get { return _adresse.sDosspaie; } set { _adresse.sDosspaie = value; } }
		public string CodeCompta { get { return _adresse.sDosscpta; } set { _adresse.sDosscpta = value; } }
		public bool Morale { get { return _adresse.bMorale; } set { _adresse.bMorale = value; } }
		public string CodeGesCom { get { return _adresse.sClicodeGescom; } set { _adresse.sClicodeGescom = value; } }

		private BRIDATOEntiteSociete _societe;
		/// <summary>
		/// Wrapped once, on first read, and only if the record has a company; with no company it
		/// returns null and builds nothing.
		/// </summary>
		public BRIDATOEntiteSociete Societe { get {
				if (null == _societe && null != _adresse.oSociete)
					_societe = new BRIDATOEntiteSociete (cnxDia, _adresse.oSociete);
				// With no connection the setter stores a new record holding only the code and
				// name; with a connection it loads the full cabinet record by code. The cached
				// _societe is left untouched.
				return _societe;
			} set { _adresse.oSociete = (null == cnxDia) ? new BRIDATO.DiaClient.Gestion.BRIDATOEnrSociete { sCode = value.Code, sNom = value.Nom } : MetierCabinet.RecupererCabinet (value.Code); } }

		private BRIDATOEntiteTitre _titre;
		/// <summary>
		/// Same lazy wrap and setter pattern as Societe, except that the detached record keeps only
		/// the code and the lookup goes through MetierAdresse.RecupererTitre.
		/// </summary>
		public BRIDATOEntiteTitre Titre { get { if (null == _titre && null != _adresse.oTitre) _titre = new BRIDATOEntiteTitre (cnxDia, _adresse.oTitre); return _titre; } set { _adresse.oTitre = (null == cnxDia) ? new BRIDATO.DiaClient.Gestion.BRIDATOEnrTitre { sCode = value.Code } : MetierAdresse.RecupererTitre (value.Code); } }

		private BRIDATOEntiteGenre _genre;
		/// <summary>
		/// Same pattern as Titre, resolved through MetierAdresse.RecupererGenre when connected.
		/// </summary>
		public BRIDATOEntiteGenre Genre { get { if (null == _genre && null != _adresse.oGenre) _genre = new BRIDATOEntiteGenre (cnxDia, _adresse.oGenre); return _genre; } set { _adresse.oGenre = (null == cnxDia) ? new BRIDATO.DiaClient.Gestion.BRIDATOEnrGenre { sCode = value.Code } : MetierAdresse.RecupererGenre (value.Code); } }

		[Required]
		public string Nom { get { return _adresse.sNom; } set { _adresse.sNom = value; } }
		public string Prenom { get { return _adresse.sPrenom; } set { _adresse.sPrenom = value; } }
		public string Adresse1 { get { return _adresse.sAdr1; } set { _adresse.sAdr1 = value; } }
		public string Adresse2 { get { return _adresse.sAdr2; } set { _adresse.sAdr2 = value; } }
		public string Adresse3 { get { return _adresse.sAdr3; } set { _adresse.sAdr3 = value; } }
		public string Ville { get { return _adresse.sVille; } set { _adresse.sVille = value; } }
		public string CodePostal { get { return _adresse.sPostalCode; } set { _adresse.sPostalCode = value; } }
		public string CodePays { get { return _adresse.sPaysCode; } set { _adresse.sPaysCode = value; } }
		public string CodeRegion { get { return _adresse.sRegionCode; } set { _adresse.sRegionCode = value; } }
		public string Telephone1 { get { return _adresse.sTel1; } set { _adresse.sTel1 = value; } }
		public string Mobile { get { return _adresse.sTel2; } set { _adresse.sTel2 = value; } }
		public string Fax { get { return _adresse.sFax; } set { _adresse.sFax = value; } }
		public string Email { get { return _adresse.sEmail; } set { _adresse.sEmail = value; } }
		public string Web { get { return _adresse.sWeb; } set { _adresse.sWeb = value; } }
		public string Memo1 { get { return _adresse.s1; } set { _adresse.s1 = value; } }
		public string Memo2 { get { return _adresse.s2; } set { _adresse.s2 = value; } }
		public string Memo3 { get { return _adresse.s3; } set { _adresse.s3 = value; } }

		private BRIDATOEntiteAdresseFacturation _adresseFacturation;
		/// <summary>
		/// Built on first read from getInfoFacturation; if MetierAdresse is null, the ?. operator
		/// passes null to the constructor instead of calling it.
		/// </summary>
		public BRIDATOEntiteAdresseFacturation AdresseFacturation { get {
				if (null == _adresseFacturation)
					_adresseFacturation = new BRIDATOEntiteAdresseFacturation (cnxDia, MetierAdresse?.getInfoFacturation (_adresse));
				return _adresseFacturation;
			} set {
				// The setter copies the billing fields of the given entity into the record's *fact
				// fields one by one and does not replace the cached _adresseFacturation.
				_adresse.sNomfact = value.Nom;
				// A billing entity with no title stores a null title code instead of throwing.
				_adresse.sCodeTitrefact = value.Titre?.Code;
				_adresse.sNumtvaFact = value.NumeroTVAIntracom;
				_adresse.sCodePaysfact = value.CodePays;
				_adresse.sCpostalfact = value.CodePostal;
				_adresse.sVillefact = value.Ville;
				_adresse.sAd1fact = value.Adresse1;
				_adresse.sAd2fact = value.Adresse2;
				_adresse.sAd3fact = value.Adresse3;
			} }

		/// <summary>
		/// Private auto-property that caches the activity wrapper.
		/// </summary>
		private BRIDATOEntiteActivite _activite { get; set; }
		public BRIDATOEntiteActivite Activite { get {
				if (null == _activite)
					_activite = new BRIDATOEntiteActivite { Code = _adresse.sActCode, Libelle = _adresse.sProfession };
				return _activite;
			} set { _activite = value; } }

		public string CodeNAF { get { return _adresse.sNafCode; } set { _adresse.sNafCode = value; } }
		public string CodeFormeJuridique { get { return _adresse.sJurCodeInsee; } set { _adresse.sJurCodeInsee = value; } }
		public string SIRET { get { return _adresse.sSiret; } set { _adresse.sSiret = value; } }
		public string NUMRC { get { return _adresse.sNumrc; } set { _adresse.sNumrc = value; } }
		public string NumeroTVAIntracom { get { return _adresse.sNumtva; } set { _adresse.sNumtva = value; } }
		public string NumeroCompteTiers { get { return _adresse.sNumcompte; } set { _adresse.sNumcompte = value; } }
		public string CodeTarif { get { return _adresse.sTarifCode; } set { _adresse.sTarifCode = value; } }
		public string CodeTvaClient { get { return _adresse.sTvacliCode; } set { _adresse.sTvacliCode = value; } }
		/// <summary>
		/// Integers the enum does not define read as BASIQUE, and undefined enum values are stored
		/// as 0; for example, a stored 99 reads back as BASIQUE.
		/// </summary>
		public BRIDATOEnumPeriodiciteReglement PeriodiciteReglement { get { return Enum.IsDefined (typeof (BRIDATOEnumPeriodiciteReglement), _adresse.iPeriodeReg) ? (BRIDATOEnumPeriodiciteReglement)_adresse.iPeriodeReg : BRIDATOEnumPeriodiciteReglement.BASIQUE; } set { _adresse.iPeriodeReg = Enum.IsDefined (typeof (BRIDATOEnumPeriodiciteReglement), value) ? (int)value : 0; } }
		public int DelaiReglement { get { return _adresse.iDelareg; } set { _adresse.iDelareg = value; } }
		public bool ReglementFindemois { get { return _adresse.bFinmoisReg; } set { _adresse.bFinmoisReg = value; } }
		public string JourFindemois { get { return _adresse.sJoursReg; } set { _adresse.sJoursReg = value; } }
		public int NombreEcheanceReglement { get { return _adresse.iNbechReg; } set { _adresse.iNbechReg = value; } }
		public bool ReglementDecadaire { get { return _adresse.bDecadReg; } set { _adresse.bDecadReg = value; } }
		public string JourFacturationAuto { get { return _adresse.sJFactauto; } set { _adresse.sJFactauto = value; } }
		public string CodeReglement { get { return _adresse.sRegCode; } set { _adresse.sRegCode = value; } }
		public string Collectif { get { return _adresse.sCollectif; } set { _adresse.sCollectif = value; } }
		/// <summary>
		/// Any parse failure, such as an empty or malformed string, makes the getter return null.
		/// The setter casts to DateTime, so assigning null throws InvalidOperationException.
		/// DateSortie, DateModif, DateOGA and DateNaissance follow the same pattern.
		/// </summary>
		public DateTime? DateEntree { get { try { return BRIDATODate.DateChaineVersDateTime (_adresse.dDateEntree); } catch (Exception) { return null; } } set { _adresse.dDateEntree = BRIDATODate.DateTimeVersDateChaine ((DateTime)value); } }
		public DateTime? DateSortie { get { try { return BRIDATODate.DateChaineVersDateTime (_adresse.dDateSortie); } catch (Exception) { return null; } } set { _adresse.dDateSortie = BRIDATODate.DateTimeVersDateChaine ((DateTime)value); } }
		public string MotifSortie { get { return _adresse.sMotifSortie; } set { _adresse.sMotifSortie = value; } }
		public string CodeVentilationClient { get { return _adresse.sVentcliCode; } set { _adresse.sVentcliCode = value; } }
		public string CodeGroupe { get { return _adresse.sGrpCode; } set { _adresse.sGrpCode = value; } }
		public string CodeCollaborateurCreateur { get { return _adresse.sColCodeCreat; } set { _adresse.sColCodeCreat = value; } }
		public string CodeCollaborateurModifie { get { return _adresse.sColCodeModif; } set { _adresse.sColCodeModif = value; } }
		/// <summary>
		/// When dDateCreat is not empty, hHeureCreation is appended and the string is parsed as
		/// YYYYMMDDHHMMSS; for example, 8 date digits plus 6 time digits give 14 characters. An
		/// empty date is parsed as YYYYMMDD, and any exception yields null. Assignments are
		/// ignored.
		/// </summary>
		public DateTime? DateCreat { get { try { StringBuilder date = new StringBuilder (_adresse.dDateCreat); BRIDATODate.Format format = BRIDATODate.Format.YYYYMMDD; if (!string.IsNullOrEmpty (_adresse.dDateCreat)) { date.Append (_adresse.hHeureCreation); format = BRIDATODate.Format.YYYYMMDDHHMMSS; } return BRIDATODate.DateChaineVersDateTime (date.ToString (), format); } catch (Exception) { return null; } } set { } }
		public DateTime? DateModif { get { try { return BRIDATODate.DateChaineVersDateTime (_adresse.dDateModif); } catch (Exception) { return null; } } set { _adresse.dDateModif = BRIDATODate.DateTimeVersDateChaine ((DateTime)value); } }
		public string RegimeImposition { get { return _adresse.sImposition; } set { _adresse.sImposition = value; } }
		public string RegimeFiscal { get { return _adresse.sRegFiscal; } set { _adresse.sRegFiscal = value; } }
		public string TypeRegimeFiscal { get { return _adresse.sTypReg; } set { _adresse.sTypReg = value; } }
		public string NumeroFRP { get { return _adresse.sFrp; } set { _adresse.sFrp = value; } }
		public string CodeCDI { get { return _adresse.sCdi; } set { _adresse.sCdi = value; } }
		public string INSP { get { return _adresse.sInsp; } set { _adresse.sInsp = value; } }
		public bool SortieScissionFusion { get { return _adresse.bSsf; } set { _adresse.bSsf = value; } }
		public string NumeroAdherentOGA { get { return _adresse.sOgaNumadhr; } set { _adresse.sOgaNumadhr = value; } }
		public DateTime? DateOGA { get { try { return BRIDATODate.DateChaineVersDateTime (_adresse.dOga); } catch (Exception) { return null; } } set { _adresse.dOga = BRIDATODate.DateTimeVersDateChaine ((DateTime)value); } }
		public string NumeroAgrementOGA { get { return _adresse.sOgaNumagrement; } set { _adresse.sOgaNumagrement = value; } }
		public string RegimeTva { get { return _adresse.sTvaReg; } set { _adresse.sTvaReg = value; } }
		public string Qualite { get { return _adresse.sQualite; } set { _adresse.sQualite = value; } }
		/// <summary>
		/// Parsed with minutes and no seconds (YYYYMMDDHHMM). The setter is private and empty, so
		/// the value can't be changed through this entity.
		/// </summary>
		public DateTime? DateHeureModif { get { try { return BRIDATODate.DateChaineVersDateTime (_adresse.dhDateheureModif, BRIDATODate.Format.YYYYMMDDHHMM); } catch (Exception) { return null; } } private set { } }
		public double NombrePart { get { return _adresse.rMNbpart; } set { _adresse.rMNbpart = value; } }
		public string CodeINSEE { get { return _adresse.sInseeCommune; } set { _adresse.sInseeCommune = value; } }
		public string NomMarital { get { return _adresse.sNomMarital; } set { _adresse.sNomMarital = value; } }
		public string DepartementNaissance { get { return _adresse.sDeptnaiss; } set { _adresse.sDeptnaiss = value; } }
		public string CommuneNaissance { get { return _adresse.sCommunenaiss; } set { _adresse.sCommunenaiss = value; } }
		public string CodeINSEENaissance { get { return _adresse.sInseeCommunenaiss; } set { _adresse.sInseeCommunenaiss = value; } }
		public DateTime? DateNaissance { get { try { return BRIDATODate.DateChaineVersDateTime (_adresse.dDatenaiss); } catch (Exception) { return null; } } set { _adresse.dDatenaiss = BRIDATODate.DateTimeVersDateChaine ((DateTime)value); } }
		public string CodePaysNaissance { get { return _adresse.sPaysnaiss; } set { _adresse.sPaysnaiss = value; } }
		public int ArretActivite { get { return _adresse.iArretActivite; } set { _adresse.iArretActivite = value; } }
		/// <summary>
		/// Only INTEGREE and SOCIETE_MERE are stored as themselves; every other value, undefined
		/// ones included, is stored as NON_SIGNIFICATIF, which is also what undefined stored
		/// integers read as.
		/// </summary>
		public BRIDATOEnumTypeIntegrationFiscale TypeIntegrationFiscale { get { return Enum.IsDefined (typeof (BRIDATOEnumTypeIntegrationFiscale), _adresse.iTypeintFisc) ? (BRIDATOEnumTypeIntegrationFiscale)_adresse.iTypeintFisc : BRIDATOEnumTypeIntegrationFiscale.NON_SIGNIFICATIF; } set { switch (value) { case BRIDATOEnumTypeIntegrationFiscale.INTEGREE: _adresse.iTypeintFisc = (int)BRIDATOEnumTypeIntegrationFiscale.INTEGREE; break; case BRIDATOEnumTypeIntegrationFiscale.SOCIETE_MERE: _adresse.iTypeintFisc = (int)BRIDATOEnumTypeIntegrationFiscale.SOCIETE_MERE; break; default: _adresse.iTypeintFisc = (int)BRIDATOEnumTypeIntegrationFiscale.NON_SIGNIFICATIF; break; } } }
		/// <summary>
		/// Reads the text "0" as SURVEILLE and "1" as BALANCE. The setter writes the members'
		/// numeric values as text, so a value round-trips only while those values are 0 and 1. Any
		/// other member stores an empty string, which reads back as NON_DEFINI.
		/// </summary>
		public BRIDATOEnumEtatTenue Tenue { get { switch (_adresse.sTenue) { case "0": return BRIDATOEnumEtatTenue.SURVEILLE; case "1": return BRIDATOEnumEtatTenue.BALANCE; default: return BRIDATOEnumEtatTenue.NON_DEFINI; } } set { switch (value) { case BRIDATOEnumEtatTenue.SURVEILLE: _adresse.sTenue = ((int)BRIDATOEnumEtatTenue.SURVEILLE).ToString (); break; case BRIDATOEnumEtatTenue.BALANCE: _adresse.sTenue = ((int)BRIDATOEnumEtatTenue.BALANCE).ToString (); break; default: _adresse.sTenue = string.Empty; break; } } }
		/// <summary>
		/// Unlike Tenue, the setter writes the literals "0" and "1", so the stored text doesn't
		/// depend on the enum's numeric values.
		/// </summary>
		public BRIDATOEnumEtatDepenseRecette DepenseRecette { get { switch (_adresse.sTresorerie) { case "0": return BRIDATOEnumEtatDepenseRecette.DEPENSE; case "1": return BRIDATOEnumEtatDepenseRecette.RECETTE; default: return BRIDATOEnumEtatDepenseRecette.NON_DEFINI; } } set { switch (value) { case BRIDATOEnumEtatDepenseRecette.DEPENSE: _adresse.sTresorerie = "0"; break; case BRIDATOEnumEtatDepenseRecette.RECETTE: _adresse.sTresorerie = "1"; break; default: _adresse.sTresorerie = string.Empty; break; } } }
		/// <summary>
		/// Same text encoding as DepenseRecette: "0" and "1" for the two defined states, and an
		/// empty string for anything else.
		/// </summary>
		public BRIDATOEnumEtatIntegrationFiscale IntegrationFiscale { get { switch (_adresse.sIntFiscale) { case "0": return BRIDATOEnumEtatIntegrationFiscale.NON_INTEGREE; case "1": return BRIDATOEnumEtatIntegrationFiscale.INTEGREE; default: return BRIDATOEnumEtatIntegrationFiscale.NON_DEFINI; } } set { switch (value) { case BRIDATOEnumEtatIntegrationFiscale.NON_INTEGREE: _adresse.sIntFiscale = "0"; break; case BRIDATOEnumEtatIntegrationFiscale.INTEGREE: _adresse.sIntFiscale = "1"; break; default: _adresse.sIntFiscale = string.Empty; break; } } }
		public long AdrIdPrescripteur { get { return _adresse.idPresc; } set { _adresse.idPresc = value; } }
		public long AdrIdSocieteMere { get { return _adresse.idTypeint; } set { _adresse.idTypeint = value; } }
		public long AdrIdSIE { get { return _adresse.idSie; } set { _adresse.idSie = value; } }
		public long AdrIdConseil { get { return _adresse.idConseil; } set { _adresse.idConseil = value; } }
		public long AdrIdOGA { get { return _adresse.idOga; } set { _adresse.idOga = value; } }
		/// <summary>
		/// Undefined stored integers read as NON_DEFINI, and undefined assigned values are stored
		/// as 0.
		/// </summary>
		public BRIDATOEnumTypeOrigine Origine { get { return Enum.IsDefined (typeof (BRIDATOEnumTypeOrigine), _adresse.iOrigine) ? (BRIDATOEnumTypeOrigine)_adresse.iOrigine : BRIDATOEnumTypeOrigine.NON_DEFINI; } set { _adresse.iOrigine = Enum.IsDefined (typeof (BRIDATOEnumTypeOrigine), value) ? (int)value : 0; } }

		/// <summary>
		/// Returns null, not an empty list, when the record has no correspondents. Each read builds
		/// new wrappers, so changes to the returned list are not kept, and assignments are ignored.
		/// </summary>
		public List<BRIDATOEntiteCorrespondant> Correspondants { get { if (_adresse.hasCorresps ()) return _adresse.adr_corresp.Select (C => new BRIDATOEntiteCorrespondant (cnxDia, C.oCorresp)).ToList (); return null; } set { } }

		/// <summary>
		/// Delegates to the licence object of the connection; it needs cnxDia to be set.
		/// </summary>
		public Dictionary<int, string> GetOptionsWeb () => cnxDia.Licence.RecupererOptionsWebDossier (_adresse);
		/// <summary>
		/// If the record has no loaded correspondents, it reloads the dossier by id and replaces
		/// _adresse. From then on every _adresse-backed property uses the reloaded record, while
		/// Code still reads through enr.
		/// </summary>
		public BRIDATOEntiteCorrespondant[] GetCorrespondants (BRIDATOEnumTypeCorrespondant casquette) { if (! _adresse.hasCorresps ()) { _adresse = MetierAdresse.getDossier (_adresse.idId, true); } return _adresse.getCorresps (casquette).Select (T => new BRIDATOEntiteCorrespondant (cnxDia, T.Correspondant)).ToArray (); }

		/// <summary>
		/// A level with no assigned collaborator code, null or empty, returns null without querying
		/// MetierCollab.
		/// </summary>
		public BRIDATOEntiteCollaborateur GetCollaborateur (int niveau) { string collaborateur = _adresse.RecupererCollaborateurAffecteParNiveau (niveau); return string.IsNullOrEmpty (collaborateur) ? null : new BRIDATOEntiteCollaborateur (cnxDia, MetierCollab.RecupererCollaborateur (collaborateur, true)); }
		/// <summary>
		/// Builds a new wrapper for each bank row returned for this record's id, so the array is a
		/// fresh copy on every call.
		/// </summary>
		public BRIDATOEntiteBanqueClient[] GetBanquesClient () => MetierAdresse.getBanquesClient (_adresse.idId).Select (T => new BRIDATOEntiteBanqueClient (cnxDia, T)).ToArray ();
		/// <summary>
		/// Looks up the exercise by the connection's current address id (adresseEnCours), not by
		/// _adresse.idId, and returns null when none is found.
		/// </summary>
		public BRIDATOEntiteExercice GetExerciceCourant () { var exo = MetierAdresse.RecupererExerciceCourant (cnxDia.adresseEnCours.idId); return exo == null ? null : new BRIDATOEntiteExercice (cnxDia, exo); }
		#endregion

		/// <summary>
		/// Récupérer les tables autre que ATADRESSE dont les jointures serait rompue dû aux de connexion différente
		/// </summary>
		/// <param name="cnxDia">Nouvelle connexion a utiliser pour les tables liées</param>
		public void RecupererTablesLiees (BRIDATOBddDiaClientCnx cnxDia)
		{
			// Assigned before the lookups, so any Societe, Genre or Titre wrapper built by the
			// getters below carries the new connection; wrappers cached earlier keep the one they
			// were built with.
			this.cnxDia = cnxDia;
			// Each line reads the code through the getter, so the linked record must exist or
			// already be cached; otherwise the getter returns null and reading .Code throws
			// NullReferenceException.
			_adresse.oSociete = MetierCabinet.RecupererCabinet (Societe.Code);
			_adresse.oGenre = MetierAdresse.RecupererGenre (Genre.Code);
			_adresse.oTitre = MetierAdresse.RecupererTitre (Titre.Code);
		}
	}
}

/*
 * Enumerates 44 sub-indicator identifiers and attaches a description attribute to most of them,
 * holding a singular-form phrase and then a plural-form phrase. Members without the attribute get
 * no text here, so code that reads the attribute must handle its absence for them. The numeric
 * values are implicit and follow declaration order from zero.
 */
using BRIDATO.DiaClient.Metier.AccueilCollaborateur.Attribut;

namespace BRIDATO.DiaClient.Metier.AccueilCollaborateur.Enum
{
	/// <summary>
	/// No member has an explicit value, so inserting or reordering one renumbers every member after
	/// it; EnAttentePaniere is 0 and DSNMensuellesNonValidees is 43, so a number kept elsewhere
	/// would then name a different identifier.
	/// </summary>
	public enum BRIDATOEnumIdentifiantSousIndicateur
	{
		/// <summary>
		/// The first argument is the singular text and the second the plural, as in "document"
		/// versus "documents".
		/// </summary>
		[BRIDATOAttributIdentifiantSousIndicateurDescription("document en attente dans la panière", "documents en attente dans la panière")]
		EnAttentePaniere,
		[BRIDATOAttributIdentifiantSousIndicateurDescription("document envoyé en signature", "documents envoyés en signature")]
		EnAttenteSignature,
		[BRIDATOAttributIdentifiantSousIndicateurDescription("document envoyé en scellement", "documents envoyés en scellement")]
		EnAttenteScellement,
		[BRIDATOAttributIdentifiantSousIndicateurDescription("évènement à traiter", "évènements à traiter")]
		EvenementATraiter,
		[BRIDATOAttributIdentifiantSousIndicateurDescription("en achat", "en achats")]
		Achats,
		[BRIDATOAttributIdentifiantSousIndicateurDescription("en vente", "en ventes")]
		Ventes,
		/// <summary>
		/// Retard and Echeance give the same text for both forms and, unlike the phrases above,
		/// start with a capital letter.
		/// </summary>
		[BRIDATOAttributIdentifiantSousIndicateurDescription("En retard", "En retard")]
		Retard,
		[BRIDATOAttributIdentifiantSousIndicateurDescription("A échéance", "A échéance")]
		Echeance,
		[BRIDATOAttributIdentifiantSousIndicateurDescription("relevé bancaire en attente", "relevés bancaires en attente")]
		RelevesBancaires,
		/// <summary>
		/// AssistantVirtuel and Validation carry no attribute, so they have no labels here; the
		/// "Assistant virtuel" text belongs to NombreEcrituresAV below.
		/// </summary>
		AssistantVirtuel,
		Validation,
		/// <summary>
		/// The labels here are used as written: NombreEcrituresDiaclient is labelled "ACDGI" while
		/// NombreEcrituresACDGI is labelled "BRIDATO GI".
		/// </summary>
		[BRIDATOAttributIdentifiantSousIndicateurDescription("ACDGI", "ACDGI")]
		NombreEcrituresDiaclient,
		/// <summary>
		/// From here to BRIDATOFact the labels are short names rather than phrases, and several,
		/// such as "MEG", are the same in both forms.
		/// </summary>
		[BRIDATOAttributIdentifiantSousIndicateurDescription("Relevé bancaire", "Relevés bancaires")]
		NombreEcrituresRB,
		[BRIDATOAttributIdentifiantSousIndicateurDescription("Assistant virtuel", "Assistant virtuel")]
		NombreEcrituresAV,
		[BRIDATOAttributIdentifiantSousIndicateurDescription("i-Suite", "i-Suite")]
		NombreEcrituresISuite,
		[BRIDATOAttributIdentifiantSousIndicateurDescription("Panière", "Panières")]
		NombreEcrituresPaniere,
		[BRIDATOAttributIdentifiantSousIndicateurDescription("MEG", "MEG")]
		NombreEcrituresMEG,
		[BRIDATOAttributIdentifiantSousIndicateurDescription("BRIDATO GI", "BRIDATO GI")]
		NombreEcrituresACDGI,
		[BRIDATOAttributIdentifiantSousIndicateurDescription("Importation", "Importations")]
		NombreEcrituresImportation,
		[BRIDATOAttributIdentifiantSousIndicateurDescription("Manuelle", "Manuelles")]
		NombreEcrituresManuelle,
		[BRIDATOAttributIdentifiantSousIndicateurDescription("Facture PA", "Factures PA")]
		NombreEcrituresFacturesPA,
		[BRIDATOAttributIdentifiantSousIndicateurDescription("BRIDATO Fact", "BRIDATO Fact")]
		BRIDATOFact,
		[BRIDATOAttributIdentifiantSousIndicateurDescription("dossier avec points en suspens non réglés", "dossiers avec points en suspens non réglés")]
		PointsSuspens,
		[BRIDATOAttributIdentifiantSousIndicateurDescription("dossier avec comptes d'attente non soldés", "dossiers avec comptes d'attente non soldés")]
		ComptesAttente,
		/// <summary>
		/// The eleven members from GuideRevision to BeneficesPertes have no attribute; SeuilCVAE1
		/// to SeuilCVAE3 have the values 31 to 33, not 1 to 3.
		/// </summary>
		GuideRevision,
		RevisionCycles,
		RevisionComptes,
		SupervisionCycles,
		SupervisionComptes,
		SeuilIS,
		SeuilIR,
		SeuilCVAE1,
		SeuilCVAE2,
		SeuilCVAE3,
		BeneficesPertes,
		/// <summary>
		/// The remaining members, EntreeEnAttente (35) through DSNMensuellesNonValidees (43), all
		/// carry singular and plural phrases again.
		/// </summary>
		[BRIDATOAttributIdentifiantSousIndicateurDescription("entrée en attente", "entrées en attente")]
		EntreeEnAttente,
		[BRIDATOAttributIdentifiantSousIndicateurDescription("fin de période d'essai", "fins de période d'essai")]
		FinPeriodeEssai,
		[BRIDATOAttributIdentifiantSousIndicateurDescription("sortie à valider", "sorties à valider")]
		SortieAValider,
		[BRIDATOAttributIdentifiantSousIndicateurDescription("fin de contrat à envoyer", "fins de contrat à envoyer")]
		FinContratAEnvoyer,
		[BRIDATOAttributIdentifiantSousIndicateurDescription("arrêt de travail à envoyer", "arrêts de travail à envoyer")]
		ArretTravailAEnvoyer,
		[BRIDATOAttributIdentifiantSousIndicateurDescription("contrat avec des variables non validées", "contrats avec des variables non validées")]
		VariablesNonValidees,
		[BRIDATOAttributIdentifiantSousIndicateurDescription("événement non validé sur la période en cours", "événements non validés sur la période en cours")]
		EvenementsNonValides,
		[BRIDATOAttributIdentifiantSousIndicateurDescription("bulletin non validé", "bulletins non validés")]
		BulletinsNonValides,
		[BRIDATOAttributIdentifiantSousIndicateurDescription("DSN mensuelle non validée", "DSN mensuelles non validées")]
		DSNMensuellesNonValidees,
	}
}

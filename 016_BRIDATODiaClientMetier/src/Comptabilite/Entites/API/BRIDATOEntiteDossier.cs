/*
 * Builds the API view of an accounting file from two sources: the file record supplies web
 * publication and the NAF code, and the accounting parameters supply the rest. The nested classes
 * describe the analytic setup, whose details exist only when at least one analytic level is
 * configured.
 */
using BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta;
using System;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Entites.API
{
	public class BRIDATOEntiteDossier
	{
		public bool PublieSurISuite { get; set; }
		public int LongueurComptes { get; set; }
		public char GestionNumeroFacture { get; set; }
		public bool GestionQuantites { get; set; }
		public char GestionEcheancier { get; set; }
		public AnalytiqueConfiguration Analytique { get; set; }
		public DateTime DateModification { get; set; }
		public string TypeRegimeTVA { get; set; } //Valeurs possibles : R, S, M, I, N
		public string CodeNAF { get; set; }
		public DateTime DateRevision { get; set; }
		public class AnalytiqueConfiguration
		{
			public bool Active { get; set; } //Active si au moins un niveau analytique est paramétré.
			public AnalytiqueDetails Parametrage { get; set; }//Null si aucun niveau analytique n'est applicable.
		}
		public class AnalytiqueDetails
		{
			public bool NonHierarchise { get; set; }
			public int NombreNiveaux { get; set; }
			public bool CompteCharges { get; set; }
			public bool CompteProduits { get; set; }
			public bool CompteBilan { get; set; }

		}

		public BRIDATOEntiteDossier(EnrDossierCompta dossierCompta, ParametreCompta parametreCompta)
		{
			PublieSurISuite = dossierCompta.DOS_PUBLI_WEB;
			LongueurComptes = parametreCompta.PAR_LONG_CPT;
			// Keeps only the first character of PAR_NUM_FACT, so "AB" gives 'A'; a null or empty
			// value falls back to 'N'.
			GestionNumeroFacture = !string.IsNullOrEmpty(parametreCompta.PAR_NUM_FACT) ? parametreCompta.PAR_NUM_FACT[0] : 'N';
			GestionQuantites = parametreCompta.PAR_QTE;
			// Same rule for PAR_ECH: the first character, or 'N' when it is null or empty.
			GestionEcheancier = !string.IsNullOrEmpty(parametreCompta.PAR_ECH) ? parametreCompta.PAR_ECH[0] : 'N';
			// Active and Parametrage both depend on PAR_NIV_ANA. A value of 0 or below gives
			// Active false and Parametrage null, while 2 gives Active true with NombreNiveaux 2.
			Analytique = new AnalytiqueConfiguration
			{
				Active = parametreCompta.PAR_NIV_ANA > 0,
				Parametrage = parametreCompta.PAR_NIV_ANA <= 0 ? null : new AnalytiqueDetails
				{
					NonHierarchise = parametreCompta.PAR_ANA_NON_HIERARCHIQUE,
					NombreNiveaux = parametreCompta.PAR_NIV_ANA,
					CompteCharges = parametreCompta.PAR_ANA6,
					CompteProduits = parametreCompta.PAR_ANA7,
					CompteBilan = parametreCompta.PAR_ANA12345
				}
			};
			// An empty NAF code is normalised to null, so callers see a single value for "absent".
			CodeNAF = !string.IsNullOrEmpty(dossierCompta.DOS_NAF) ? dossierCompta.DOS_NAF : null;
			DateRevision = parametreCompta.PAR_REV_DATE;
		}
	}
}

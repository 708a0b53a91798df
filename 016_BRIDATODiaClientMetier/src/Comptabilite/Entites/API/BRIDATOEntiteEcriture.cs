/*
 * API form of an accounting entry with its lines, in which Journal (at most 4 characters), Mois,
 * Annee and LignesEcriture are required. The mapping constructor copies the header fields from a
 * stored Ecriture and converts each stored line, in order, into a BRIDATOEntiteLigneEcriture.
 */
using BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Entites.API
{
	public class BRIDATOEntiteEcriture
	{
		[Required]
		[MaxLength(4)]
		public string Journal { get; set; }
		[Required]
		public int Mois { get; set; }
		[Required]
		public int Annee { get; set; }
		public string ReferenceGed { get; set; }
		public string Note { get; set; }
		public string IdDocumentPIC { get; set; }
		[DefaultValue("E")]
		[MaxLength(1)]
		public string Devise { get; set; }
		[Required]
		public List<BRIDATOEntiteLigneEcriture> LignesEcriture { get; set; }
        public BRIDATOEntiteEcriture()
        {

        }
		public BRIDATOEntiteEcriture(Modeles.Donnee.Compta.Ecriture ecriture)
		{
			this.Journal = ecriture.JNL_CODE;
			this.LignesEcriture = new List<BRIDATOEntiteLigneEcriture>();
			this.Mois = ecriture.ECR_MOIS;
			this.Annee = ecriture.ECR_ANNEE;
			this.ReferenceGed = ecriture.ECR_GED;
			this.Note = ecriture.ECR_NOTE;
			// Produces one output line per stored line. The list is created beforehand, so an
			// entry with no lines yields an empty list rather than null.
			foreach (LigneEcriture le in ecriture.lignesEcriture)
			{
				BRIDATOEntiteLigneEcriture lignEcriture = new BRIDATOEntiteLigneEcriture
				{
					NumeroFacture = le.LE_FACTURE,
					Jour = le.LE_JOUR,
					ReferenceGed = le.LE_GED,
					CodeTVA = le.TVA_CODE,
					Compte = le.CPT_CODE,
					Credit = le.LE_CRE_ORG,
					Debit = le.LE_DEB_ORG,
					Libelle = le.LE_LIB,
					DateReglement = le.LE_DATE_REGL_EXTERNE,
				};
				this.LignesEcriture.Add(lignEcriture);
			}
		}
	}
}

/*
 * Carries one dated amount on an account: the account's code, label and flags, the line label, the
 * journal nature and an ExerciceRelatif value. Clone produces a copy of the instance.
 */
using BRIDATO.ICompte.Gestion.Entites.Enums;
using Newtonsoft.Json;
using System;

namespace BRIDATO.ICompte.Gestion.Entites.Comptes
{ 
    public class EncoursJournalier
    {
        /// <summary>
        /// Builds a new instance and copies the ten properties one by one. A property added to the
        /// class later stays at its default in the copy unless it is also listed here.
        /// </summary>
        public EncoursJournalier Clone()
        {
            return new EncoursJournalier()
                   {
                       CategorieCompte = this.CategorieCompte,
                       CompteLettrable = this.CompteLettrable,
                       CodeCompte = this.CodeCompte,
                       LibelleCompte = this.LibelleCompte,
                       Regroupement = this.Regroupement,
                       DateLigneEcriture = this.DateLigneEcriture,
                       Solde = this.Solde,
                       ExerciceRelatif = this.ExerciceRelatif,
                       LibelleLigneEcriture = this.LibelleLigneEcriture,
                       NatureJournal = this.NatureJournal
                   };
        }

        /// <summary>
        /// A single char; it reads '\0' until set.
        /// </summary>
        public char CategorieCompte { get; set; }

        public bool CompteLettrable { get; set; }

        public string CodeCompte { get; set; }

        public string LibelleCompte { get; set; }

        public string Regroupement { get; set; }

        public DateTime DateLigneEcriture { get; set; }

        public decimal Solde { get; set; }

        public BRIDATOEnumExerciceRelatif ExerciceRelatif { get; set; }

        public string LibelleLigneEcriture { get; set; }

        public int NatureJournal { get; set; }
    }
}

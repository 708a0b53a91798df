/*
 * Collects the errors and warnings raised while saving access data and derives an overall status
 * from them. Callers add entries through AjouterErreur and AjouterAvertissement, each of which
 * wraps its arguments in a DetailSauvegardeAcces, and then read Statut or its three boolean
 * shortcuts. The lists can only grow, so the status can only move toward failure as entries are
 * added.
 */
using BRIDATO.DiaClient.Metier.GestionAcces.Enums;
using System.Collections.Generic;

namespace BRIDATO.DiaClient.Metier.GestionAcces.Modeles
{
    public sealed class ResultatSauvegardeAcces
    {
        private readonly List<DetailSauvegardeAcces> _erreurs = new List<DetailSauvegardeAcces>();
        private readonly List<DetailSauvegardeAcces> _avertissements = new List<DetailSauvegardeAcces>();

        public IReadOnlyList<DetailSauvegardeAcces> Erreurs => _erreurs;
        public IReadOnlyList<DetailSauvegardeAcces> Avertissements => _avertissements;

        /// <summary>
        /// Errors outrank warnings: one error and three warnings give Echec, zero errors and one
        /// warning give SuccesPartiel, and two empty lists give Succes.
        /// </summary>
        public BRIDATOEnumGestionAccesStatutSauvegarde Statut
        {
            get
            {
                if (_erreurs.Count > 0)
                {
                    return BRIDATOEnumGestionAccesStatutSauvegarde.Echec;
                }

                if (_avertissements.Count > 0)
                {
                    return BRIDATOEnumGestionAccesStatutSauvegarde.SuccesPartiel;
                }

                return BRIDATOEnumGestionAccesStatutSauvegarde.Succes;
            }
        }

        /// <summary>
        /// Exactly one of these three flags is true at any time, because each compares against the
        /// same computed Statut.
        /// </summary>
        public bool Succes => Statut == BRIDATOEnumGestionAccesStatutSauvegarde.Succes;
        public bool SuccesPartiel => Statut == BRIDATOEnumGestionAccesStatutSauvegarde.SuccesPartiel;
        public bool Echec => Statut == BRIDATOEnumGestionAccesStatutSauvegarde.Echec;

        public void AjouterErreur(
            BRIDATOEnumGestionAccesErreurSauvegarde contexte,
            string message = null,
            System.Exception exception = null)
        {
            _erreurs.Add(new DetailSauvegardeAcces(contexte, message, exception));
        }

        public void AjouterAvertissement(
            BRIDATOEnumGestionAccesErreurSauvegarde contexte,
            string message = null,
            System.Exception exception = null)
        {
            _avertissements.Add(new DetailSauvegardeAcces(contexte, message, exception));
        }
    }

}

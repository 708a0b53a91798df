/*
 * Holds threshold settings split into four lists by production. InitialiserSeuilsParDefaut fills
 * them with one default entry per BRIDATOEnumSeuil value, AffecterSeuilsSurcharges then pushes
 * matching entries from a second instance onto them, and RecupererSeuilConfiguration finds one
 * entry by identifier across the four lists. Both of the latter reach the lists by reflection over
 * their property names.
 */
using BRIDATO.DiaClient.Metier.Hyperviseur.Attribut;
using BRIDATO.DiaClient.Metier.Hyperviseur.Objet.Seuil.Enum;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace BRIDATO.DiaClient.Metier.Hyperviseur.Objet.Seuil
{
    /// <summary>
    /// Objet manipulé par le Javascript côté client pour l'affichage des seuils et par le métier pour les sauvegardes.
    /// </summary>
    public class BRIDATOObjetSeuils
    {
        #region Propriétés

        /// <summary>
        /// Each list starts empty, so a lookup made before initialization returns null instead of
        /// throwing.
        /// </summary>
        public List<BRIDATOObjetSeuilDetails> GedGrc { get; set; } = new List<BRIDATOObjetSeuilDetails>();

        public List<BRIDATOObjetSeuilDetails> Comptabilite { get; set; } = new List<BRIDATOObjetSeuilDetails>();

        public List<BRIDATOObjetSeuilDetails> Paie { get; set; } = new List<BRIDATOObjetSeuilDetails>();

        public List<BRIDATOObjetSeuilDetails> GestionInterne { get; set; } = new List<BRIDATOObjetSeuilDetails>();
        #endregion

        #region Méthodes

        /// <summary>
        /// Générer une configuration des seuils par défaut.
        /// </summary>
        public void InitialiserSeuilsParDefaut()
        {
            // Every BRIDATOEnumSeuil member must carry a seuil attribute; one missing attribute
            // aborts the whole initialization with an exception.
            foreach (BRIDATOEnumSeuil identifiant in System.Enum.GetValues(typeof(BRIDATOEnumSeuil)))
            {
                // The attribute supplies the production that decides which of the four lists
                // receives the new entry.
                BRIDATOAttributSeuil attribut = BRIDATOAttributSeuil.RecupererAttribut(identifiant);

                if (attribut == null)
                    throw new BRIDATO.Util.BRIDATOException(string.Format("Le seuil {0} ne dispose pas d'attribut de production", identifiant));

                BRIDATOObjetSeuilDetails seuil = new BRIDATOObjetSeuilDetails(attribut.Production, identifiant);

                // The lists are not cleared beforehand, so calling this method twice appends a
                // second entry for each identifier.
                switch (attribut.Production)
                {
                    case Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.GedGrc:
                        GedGrc.Add(seuil);
                        break;
                    case Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.Comptabilite:
                        Comptabilite.Add(seuil);
                        break;
                    case Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.Paie:
                        Paie.Add(seuil);
                        break;
                    case Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.GestionInterne:
                        GestionInterne.Add(seuil);
                        break;
                    default:
                        // A production other than these four drops the entry: it is built but
                        // added to no list.
                        continue;
                }
            }
        }

        /// <summary>
        /// Editer la liste des seuils par défaut en appliquant les modifications effectuées par l'utilisateur.
        /// </summary>
        /// <param name="seuilsEnBase">Les seuils en base.</param>
        public void AffecterSeuilsSurcharges(BRIDATOObjetSeuils seuilsEnBase)
        {
            // A null argument leaves the current entries unchanged.
            if (seuilsEnBase == null)
                return;

            List<BRIDATOObjetSeuilDetails> tousCeuxDeBase = new List<BRIDATOObjetSeuilDetails>();
            List<BRIDATOObjetSeuilDetails> tousCeuxParDefaut = new List<BRIDATOObjetSeuilDetails>();

            // These names must match the four list properties; a list left out here is skipped by
            // both the gathering and the matching.
            List<string> listeProprietes = new List<string>() { "GedGrc", "Comptabilite", "Paie", "GestionInterne" };
            foreach (PropertyInfo pInfo in GetType().GetProperties())
            {
                if (listeProprietes.Contains(pInfo.Name))
                {
                    // The gathered lists hold references to the same entries, so updating items of
                    // tousCeuxDeBase changes this instance's own lists. A null list on either side
                    // makes AddRange throw ArgumentNullException.
                    tousCeuxDeBase.AddRange((List<BRIDATOObjetSeuilDetails>)pInfo.GetValue(this, null));
                    tousCeuxParDefaut.AddRange((List<BRIDATOObjetSeuilDetails>)pInfo.GetValue(seuilsEnBase, null));
                }
            }

            foreach (BRIDATOObjetSeuilDetails seuil in tousCeuxDeBase)
            {
                // Matching is by Identifiant across all four lists, so an entry can match one
                // stored under a different production; if several share an identifier, the first
                // one gathered wins. Entries with no match are left untouched.
                BRIDATOObjetSeuilDetails seuilEnBase = tousCeuxParDefaut.FirstOrDefault(T => T.Identifiant == seuil.Identifiant);

                if (seuilEnBase != null)
                    seuil.Actualiser(seuilEnBase);
            }
        }

        public BRIDATOObjetSeuilDetails RecupererSeuilConfiguration(BRIDATOEnumSeuil identifiant)
        {
            List<string> listeProprietes = new List<string>() { "GedGrc", "Comptabilite", "Paie", "GestionInterne" };
            List<BRIDATOObjetSeuilDetails> listeSeuils = new List<BRIDATOObjetSeuilDetails>();

            foreach (PropertyInfo pInfo in GetType().GetProperties())
            {
                if (listeProprietes.Contains(pInfo.Name))
                    listeSeuils.AddRange((List<BRIDATOObjetSeuilDetails>)pInfo.GetValue(this, null));
            }

            // Returns null when no entry has this identifier, for example on an instance that was
            // never initialized.
            return listeSeuils.FirstOrDefault(T => T.Identifiant == identifiant);
        }
        #endregion

    }
}

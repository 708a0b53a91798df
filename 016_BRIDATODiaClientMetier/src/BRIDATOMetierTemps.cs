#region using
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.Securite;
using BRIDATO.DiaClient.Metier;
using BRIDATO.SQL;
using BRIDATO.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
#endregion


namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Gestion de l'historique des temps saisi par les collaborateurs.<br />
    /// </summary>
    public class BRIDATOMetierTemps : BRIDATOMetierDia
    {
        /// <summary>
        /// Constructeur de classe.
        /// </summary>
        /// <param name="cnx">Informations de connexion à Dia.</param>
        public BRIDATOMetierTemps(BRIDATOBddDiaClientCnx cnx) : base(cnx)
        {
            // Impossible d'instantier si on n'est pas collaborateur
            if (!cnxDia.estUnCollaborateur)
                throw new BRIDATOException("Profil de connexion non autorisé.");
        }

        #region Récupération des temps

        /// <summary>
        /// Récupère un tableau de temps.
        /// </summary>
        /// <param name="filtre">Filtre.</param>
        /// <returns>Tableau de temps.</returns>
        public BRIDATOEnrTemps[] Recuperer(BRIDATOFiltreTemps filtre)
        {
            return new BRIDATOTableTemps(cnx).RecupererTempsCollaborateur(filtre);
        }

        /// <summary>
        /// Récupère un temps.
        /// </summary>
        /// <param name="tempsId">Identifiant du temps.</param>
        /// <returns>Temps complété.</returns>
        public BRIDATOEnrTemps Recuperer(long tempsId)
        {
            return new BRIDATOTableTemps(cnx).RecupererTemps(tempsId);
        }

        #endregion

        #region Ajout/modification d'un temps

        /// <summary>
        /// Ajoute un temps.
        /// </summary>
        /// <param name="temps">Temps.</param>
        /// <returns>Temps sauvegardé.</returns>
        public BRIDATOEnrTemps Ajouter(BRIDATOEnrTemps temps)
        {
            // On vérifie qu'on a les droits de création
            if (cnxDia.Securite.isSecuriseTable(BRIDATOEnumSecuriteTable.Temps, BRIDATOEnumSecuriteTableType.Creer))
                throw new BRIDATOException("Votre sécurité ne vous permet pas de créer une ligne de temps.");

            // On vérifie qu'on a les droits de création pour le collaborateur associé
            if (cnxDia.Securite.recupSecuriteRubrique(TEMPS.COL_CODE) == BRIDATOEnumSecuriteRubrique.Lecture
                    && temps.oCollab.sCode != cnxDia.collabEnCours.sCode)
                throw new BRIDATOException("Vous ne pouvez pas créer de temps pour un autre collaborateur.");

            // On sauvegarde le temps
            new BRIDATOTableTemps(cnx).SauvegardeEnregistrement(temps);

            // The result of SauvegardeEnregistrement is ignored, and the caller's own instance is
            // returned.
            return temps;
        }

        /// <summary>
        /// Met à jour un temps.
        /// </summary>
        /// <param name="temps">Temps.</param>
        /// <returns>Temps sauvegardé.</returns>
        public BRIDATOEnrTemps Modifier(BRIDATOEnrTemps temps)
        {
            // On vérifie qu'on a les droits de modification
            if (cnxDia.Securite.isSecuriseTable(BRIDATOEnumSecuriteTable.Temps, BRIDATOEnumSecuriteTableType.Modifier))
                throw new BRIDATOException("Votre sécurité ne vous permet pas de modifier une ligne de temps.");

            // On vérifie qu'on a les droits de modification pour le collaborateur associé
            if (cnxDia.Securite.recupSecuriteRubrique(TEMPS.COL_CODE) == BRIDATOEnumSecuriteRubrique.Lecture
                && temps.oCollab.sCode != cnxDia.collabEnCours.sCode)
                throw new BRIDATOException("Vous ne pouvez pas créer de temps pour un autre collaborateur.");

            // On sauvegarde le temps
            new BRIDATOTableTemps(cnx).SauvegardeEnregistrement(temps);

            // The result of SauvegardeEnregistrement is ignored, and the caller's own instance is
            // returned.
            return temps;
        }

        #endregion

        #region Validation

        /// <summary>
        /// Valide tous les temps du collaborateur jusqu'à une date donnée. La date de dernière validité du collaborateur est mise à jour.<br />
        /// Les temps dont la date est inférieure ou égale à la date de validation sont validés, les autres sont dévalidés.
        /// </summary>
        /// <param name="enrCollab">Collaborateur.</param>
        /// <param name="dateValidation">Date de validation.</param>
        public void ValiderDate(BRIDATOEnrCollab enrCollab, DateTime dateValidation)
        {
            // On vérifie qu'il y a un collaborateur
            if (enrCollab == null)
                throw new BRIDATOException("Collaborateur introuvable");

            // La sécurité fonctionnelle est-elle requise?
            bool secFonctionOk = !cnxDia.Securite.isSecurise(BRIDATOEnumSecuriteFct.Temps_ValiderOuDevaliderTempsAnterieurs);

            // Si la date de validité du collaborateur existe
            if (!string.IsNullOrEmpty(enrCollab.dDateTempsval))
            {
                // On récupère la date de validité du collaborateur
                DateTime dateValiditeCol = BRIDATODate.DateChaineVersDateTime(enrCollab.dDateTempsval, BRIDATODate.Format.YYYYMMDD);

                // Si la sécurité fonctionnelle ne le permet pas et que la date entrée est inférieure à la
                // date de validité actuelle
                if (!secFonctionOk && dateValidation < dateValiditeCol)
                    throw new BRIDATOException("Votre niveau de sécurité fonctionnelle ne vous donne pas les droits " +
                        "pour donner une date de validité antérieure à celle actuellement en cours.");
            }

            // On prépare les filtrages temps pour la validation et la dévalidation
            var filtreValidation = new BRIDATOFiltreTemps { Debut = dateValidation.AddDays(1), Fin = DateTime.MaxValue,
                Collaborateur = enrCollab, EstValide = true };
            // filtreValidation selects only lines currently valid and dated from the day after
            // dateValidation onward; it is used to unvalidate them. filtreDevalidation selects
            // every line up to and including dateValidation; it is used to validate them. With
            // dateValidation on day D, lines of D stay valid and lines of D+1 are cleared.
            // AddDays(1) throws if dateValidation is on the last day DateTime can hold.
            var filtreDevalidation = new BRIDATOFiltreTemps { Debut = DateTime.MinValue, Fin = dateValidation, Collaborateur = enrCollab };

            // On dévalide (on les met d'abord à false car on a besoin de filtrer les lignes temps à true lors de la validation)
            ModifierValidation(filtreValidation, aValider: false);

            // On valide
            ModifierValidation(filtreDevalidation, aValider: true);

            // On met à jour la date de validité du collaborateur
            enrCollab.dDateTempsval = BRIDATODate.DateTimeVersDateChaine(dateValidation, BRIDATODate.Format.YYYYMMDD);
            // The collaborator's date, stored as a YYYYMMDD string, is written only after both
            // bulk updates have returned. If either one throws, the previous date is kept.
            BRIDATOMetierCollab oMetierCollab = new BRIDATOMetierCollab(cnxDia);
            oMetierCollab.sauvegardeCollab(enrCollab);
        }

        /// <summary>
        /// Valide les lignes temps selon un filtre donné.
        /// </summary>
        /// <param name="filtre">Filtre.</param>
        /// <param name="aValider">L'enregistrement est-il à valider?</param>

        public BRIDATOEnrTemps[] ModifierValidation(BRIDATOFiltreTemps filtre, bool aValider)
        {
            // On vérifie qu'on a les droits de modification
            if (cnxDia.Securite.isSecuriseTable(BRIDATOEnumSecuriteTable.Temps, BRIDATOEnumSecuriteTableType.Modifier))
                throw new BRIDATOException("Votre sécurité ne vous permet pas de modifier une ligne de temps.");

            // On récupère les enregistrements
            var temps = new BRIDATOTableTemps(cnx);
            // Lines are loaded before the rights check, so the check uses the stored collaborator
            // codes rather than values supplied by the caller. One line of another collaborator
            // aborts the whole batch before anything is saved. An empty result passes the check.
            var listeLigneTemps = temps.RecupererTempsCollaborateur(filtre);

            // On vérifie qu'on a les droits de modification pour les collaborateurs associés
            if (cnxDia.Securite.recupSecuriteRubrique(TEMPS.COL_CODE) == BRIDATOEnumSecuriteRubrique.Lecture)
                foreach (var enrTemps in listeLigneTemps)
                    if (enrTemps.oCollab.sCode != cnxDia.collabEnCours.sCode)
                        throw new BRIDATOException("Vous ne pouvez pas créer de temps pour un autre collaborateur.");

            // On prépare la modification en masse
            listeLigneTemps.Select(T => { T.bValide = aValider; return T; }).ToArray();

            // BRIDATOEnrTemps is a reference type (it is used with ??), so setting bValide inside
            // Select changes the elements of listeLigneTemps itself. ToArray only forces the lazy
            // Select to run, and its result is discarded.
            return temps.SauvegardeEnregistrements(listeLigneTemps);
        }

        #endregion

        #region Valorisation

        /// <summary>
        /// Valorise un temps donné selon un filtre.
        /// </summary>
        /// <param name="filtre">Filtre.</param>
        /// <param name="aValoriser">Indiqu si le temps doit être valorisé (true) ou non (false).</param>

        public BRIDATOEnrTemps[] ModifierValorisation(BRIDATOFiltreTemps filtre, bool aValoriser)
        {
            // On vérifie qu'on a les droits de modification
            if (cnxDia.Securite.isSecuriseTable(BRIDATOEnumSecuriteTable.Temps, BRIDATOEnumSecuriteTableType.Modifier))
                throw new BRIDATOException("Votre sécurité ne vous permet pas de modifier une ligne de temps.");

            // On récupère les enregistrements
            var temps = new BRIDATOTableTemps(cnx);
            // As in ModifierValidation, the check covers every loaded line, and one foreign line
            // stops the whole batch.
            var listeLigneTemps = temps.RecupererTempsCollaborateur(filtre);

            // On vérifie qu'on a les droits de modification pour les collaborateurs associés
            if (cnxDia.Securite.recupSecuriteRubrique(TEMPS.COL_CODE) == BRIDATOEnumSecuriteRubrique.Lecture)
                foreach (var enrTemps in listeLigneTemps)
                    if (enrTemps.oCollab.sCode != cnxDia.collabEnCours.sCode)
                        throw new BRIDATOException("Vous ne pouvez pas créer de temps pour un autre collaborateur.");

            // On prépare la modification en masse
            listeLigneTemps.Select(T => { T.bForce = aValoriser; return T; }).ToArray();

            // Same pattern as ModifierValidation: the discarded ToArray forces bForce to be set on
            // each element before the save.
            return temps.SauvegardeEnregistrements(listeLigneTemps);
        }

        /// <summary>
        /// Supprime une liste de temps en fonction d'un filtre.
        /// </summary>
        /// <param name="filtre">Filtre de recherche.</param>
        public void Supprimer(BRIDATOFiltreTemps filtre)
        {
            BRIDATOTableTemps table = new BRIDATOTableTemps(cnx);
            var temps = Recuperer(filtre);
            VerifierCollaborateursSuppression(temps);
            // The rights check runs even when nothing matches, and the table is not called for an
            // empty result.
            if(temps.Any())
                table.Supprimer(temps);
        }

        /// <summary>
        /// Vérifie qu'on a les droits de suppression pour les collaborateurs associés aux temps.
        /// </summary>
        /// <param name="temps">Temps à supprimer.</param>
        private void VerifierCollaborateursSuppression(IEnumerable<BRIDATOEnrTemps> temps)
        {
            // Restriction applies only when the COL_CODE rubrique is at Lecture level; any other
            // level lets lines of any collaborator through. An empty sequence always passes.
            if (cnxDia.Securite.recupSecuriteRubrique(TEMPS.COL_CODE) == BRIDATOEnumSecuriteRubrique.Lecture)
                foreach (var enrTemps in temps)
                    if (enrTemps.oCollab.sCode != cnxDia.collabEnCours.sCode)
                        throw new BRIDATOException("Vous ne pouvez pas supprimer de temps pour un autre collaborateur.");
        }

        /// <summary>
        /// Supprime une list de temps.
        /// </summary>
        /// <param name="idsTemps">Tableau des identifiants de temps.</param>
        /// <returns>Une chaîne vide en cas de succès, un message d'erreur en cas d'échec.</returns>
        public string Supprimer(long[] idsTemps)
        {
            BRIDATOTableTemps table = new BRIDATOTableTemps(cnx);
            var filtre = new BRIDATOFiltreTemps { Identifiants = idsTemps };
            var temps = Recuperer(filtre);
            VerifierCollaborateursSuppression(temps);
            // Unlike the filter overload, the result of the lookup is passed on even when no
            // identifier matched.
            return table.Supprimer(temps);
        }

        /// <summary>
        /// Supprime un temps.
        /// </summary>
        /// <param name="idTemps">Identifiant du temps à supprimer.</param>
        public bool Supprimer(long idTemps)
        {
            // On initialise les tables
            BRIDATOTableTemps table = new BRIDATOTableTemps(cnx);
            // A null result and a record whose idId is 0 are both treated as "not found".
            BRIDATOEnrTemps temps = Recuperer(idTemps);

            // On vérifie l'intégrité des données
            if (temps == null || temps.idId == 0)
                throw new BRIDATOException("Impossible de supprimer la ligne de temps.");

            // On vérifie qu'on a les droits de suppression pour le collaborateur associé
            VerifierCollaborateursSuppression(new[] { temps });

            // On supprime l'enregistrement donné
            return table.Supprimer(temps);
        }

        #endregion

        /// <summary>
        /// <para>
        /// Valorise un temps.
        /// </para>
        /// <para>
        /// ATTENTION : Cette valorisation n'est que temporaire et n'est pas sauvegardée.
        /// </para>
        /// </summary>
        /// <param name="enrTemps">Temps.</param>
        /// <returns>Temps valorisé.</returns>
        public BRIDATOEnrTemps Valoriser(BRIDATOEnrTemps enrTemps)
        {
            // On déclare les tables
            var tableTemps = new BRIDATOTableTemps(cnx);

            // on récupère les différents tarifs
            var tarifs = tableTemps.RecupererTarifs(enrTemps);

            // On crée le template C#
            string codeCSharp = @"using System;
                namespace IXDETEC.Eval {{
                    public class WDTemps {{
                        public static decimal Calculer(decimal PVC, decimal PRC, decimal COEF, decimal PVP, decimal PRP, 
                                                       decimal PV, decimal TVA, string DATE, string MISS_CODE, decimal NBH, 
                                                       decimal QTE, decimal THON) {{
                            {0}
                        }}
                    }}
                }}";

            // On remplace les .x par .xm car CSharp aime à être clair lors du calcul
            string formule = Regex.Replace(tarifs.formulePrixVente, @"(\d+[.]\d+)", "$1m");
            // A bare expression is wrapped as "renvoyer (...)" so it becomes the return statement
            // of Calculer. Text that already contains "renvoyer" plus whitespace, in any case, is
            // left as is. The m suffix added above makes literals such as 2.5 decimal; a double
            // literal mixed with the decimal parameters would not compile. Integer literals are
            // left alone because they convert to decimal implicitly.
            formule = Regex.IsMatch(formule, @"renvoyer\s+?", RegexOptions.IgnoreCase) ? formule : "renvoyer (" + formule + ")";

            // On évalue la formule pour calculer le prix de vente
            decimal prixVente = BRIDATOWindevEval.EvalWindev<decimal>(formule, codeCSharp, "IXDETEC.Eval.WDTemps", "Calculer", new object[] {
                tarifs.prixVenteCollab, tarifs.prixRevientCollab, tarifs.coeffCollab, tarifs.prixVentePrestation, tarifs.prixRevientPresta,
                0.0M, 0.0M, enrTemps.dDate, enrTemps.sMissCode, Convert.ToDecimal(enrTemps.r), enrTemps.rQte, 0.0M
            });

            // On calcul la TVA (si le taux est différent de zéro)
            decimal tva = 0;
            if ((enrTemps.iType == (long)BRIDATOEnumTempsType.Frais || enrTemps.iType == (long)BRIDATOEnumTempsType.Trajet) 
                && enrTemps.oPrestation.rFraisTauxTva != 0)
            {
                // The rate is stored as a percentage, so 20 becomes 0.20 here. oPrestation is only
                // read when the type is Frais or Trajet, so those lines must carry a prestation.
                decimal tauxTVA = enrTemps.oPrestation.rFraisTauxTva / 100;
                // The price from the selling formula is treated as VAT-inclusive, and only the VAT
                // share is extracted from it. For example, a price of 120 at a rate of 20 gives
                // 120 / 1.20 * 0.20 = 20. The result stays 0 unless the line is of type Frais or
                // Trajet and its rate is non-zero.
                tva = (prixVente / (1 + tauxTVA)) * tauxTVA;
            }

            // On évalue la formule pour calculer le prix de revient
            formule = Regex.Replace(tarifs.formulePrixRevient, @"(\d+[.]\d+)", "$1m");
            formule = Regex.IsMatch(formule, @"renvoyer\s+?", RegexOptions.IgnoreCase) ? formule : "renvoyer (" + formule + ")";
            // Evaluation order matters: the cost formula receives the unrounded selling price as
            // PV and the VAT just computed as TVA, while the selling formula got zero for both.
            // Arguments are positional and must follow the Calculer signature: PVC, PRC, COEF,
            // PVP, PRP, PV, TVA, DATE, MISS_CODE, NBH, QTE, THON. THON is always zero.
            decimal prixRevient = BRIDATOWindevEval.EvalWindev<decimal>(formule, codeCSharp, "IXDETEC.Eval.WDTemps", "Calculer", new object[] {
                tarifs.prixVenteCollab, tarifs.prixRevientCollab, tarifs.coeffCollab, tarifs.prixVentePrestation, tarifs.prixRevientPresta,
                prixVente, tva, enrTemps.dDate, enrTemps.sMissCode, Convert.ToDecimal(enrTemps.r), enrTemps.rQte, 0.0M
            });

            enrTemps.rPvu = tarifs.prixVentePrestation;
            enrTemps.rPvc = tarifs.prixVenteCollab;
            // Rounding is to two decimals, away from zero: 12.345 becomes 12.35, where banker's
            // rounding would give 12.34.
            enrTemps.rPv = Math.Round(prixVente, 2, MidpointRounding.AwayFromZero);
            enrTemps.rPr = Math.Round(prixRevient, 2, MidpointRounding.AwayFromZero);
            // The VAT is stored unrounded, unlike rPv and rPr.
            enrTemps.rTva = tva;
            enrTemps.bTvaForce = true;

            // The instance passed in is modified and returned; nothing is written to the database
            // here.
            return enrTemps;
        }

        /// <summary>
        /// <para>
        /// Valorise un temps et sauvegarde la valorisation.
        /// </para>
        /// </summary>
        /// <param name="tempsId">Identifiant du temps.</param>
        /// <returns>Temps valorisé.</returns>
        public BRIDATOEnrTemps Valoriser(long tempsId)
        {
            // On déclare les tables
            var tableTemps = new BRIDATOTableTemps(cnx);

            // On récupère le temps spécifié par l'id
            BRIDATOEnrTemps enrTemps = tableTemps.SelectUnEnregistrement(tempsId) ?? throw new BRIDATOException($"L'identifiant temps \"{tempsId}\" est inconnu.");

            // on récupère les différents tarifs
            var tarifs = tableTemps.RecupererTarifs(enrTemps);

            // On crée le template C#
            string templateCalculTarif = @"using System;
                namespace IXDETEC.Eval {{
                    public class WDTemps {{
                        public static decimal Calculer(decimal PVC, decimal PRC, decimal COEF, decimal PVP, decimal PRP, 
                                                       decimal PV, decimal TVA, string DATE, string MISS_CODE, decimal NBH, 
                                                       decimal QTE, decimal THON) {{
                            {0}
                        }}
                    }}
                }}";

            // On remplace les .x par .xm car CSharp aime à être clair lors du calcul
            string formule = Regex.Replace(tarifs.formulePrixVente, @"(\d+[.]\d+)", "$1m");
            // This block repeats Valoriser(BRIDATOEnrTemps) step for step, so any change to the
            // formula rewriting, the arguments or the VAT rule must be made in both.
            formule = Regex.IsMatch(formule, @"renvoyer\s+?", RegexOptions.IgnoreCase) ? formule : "renvoyer (" + formule + ")";

            // On évalue la formule pour calculer le prix de vente
            decimal prixVente = BRIDATOWindevEval.EvalWindev<decimal>(formule, templateCalculTarif, "IXDETEC.Eval.WDTemps", "Calculer", new object[] {
                tarifs.prixVenteCollab, tarifs.prixRevientCollab, tarifs.coeffCollab, tarifs.prixVentePrestation, tarifs.prixRevientPresta,
                0.0M, 0.0M, enrTemps.dDate, enrTemps.sMissCode, Convert.ToDecimal(enrTemps.r), enrTemps.rQte, 0.0M
            });

            // On calcul la TVA (si le taux est différent de zéro)
            decimal tva = 0;
            if ((enrTemps.iType == (long)BRIDATOEnumTempsType.Frais || enrTemps.iType == (long)BRIDATOEnumTempsType.Trajet)
                && enrTemps.oPrestation.rFraisTauxTva != 0)
            {
                decimal tauxTVA = enrTemps.oPrestation.rFraisTauxTva / 100;
                tva = (prixVente / (1 + tauxTVA)) * tauxTVA;
            }

            // On évalue la formule pour calculer le prix de revient
            formule = Regex.Replace(tarifs.formulePrixRevient, @"(\d+[.]\d+)", "$1m");
            formule = Regex.IsMatch(formule, @"renvoyer\s+?", RegexOptions.IgnoreCase) ? formule : "renvoyer (" + formule + ")";
            
            decimal prixRevient = BRIDATOWindevEval.EvalWindev<decimal>(formule, templateCalculTarif, "IXDETEC.Eval.WDTemps", "Calculer", new object[] {
                tarifs.prixVenteCollab, tarifs.prixRevientCollab, tarifs.coeffCollab, tarifs.prixVentePrestation, tarifs.prixRevientPresta,
                prixVente, tva, enrTemps.dDate, enrTemps.sMissCode, Convert.ToDecimal(enrTemps.r), enrTemps.rQte, 0.0M
            });

            enrTemps.rPvu = tarifs.prixVentePrestation;
            enrTemps.rPvc = tarifs.prixVenteCollab;
            enrTemps.rPv = Math.Round(prixVente, 2, MidpointRounding.AwayFromZero);
            enrTemps.rPr = Math.Round(prixRevient, 2, MidpointRounding.AwayFromZero);
            enrTemps.rTva = tva;
            enrTemps.bTvaForce = true;

            // The value returned is the one produced by the save call, not the local enrTemps.
            return tableTemps.SauvegardeEnregistrement(enrTemps);
        }


        #region Liste Windev

        /// <summary>
        /// Récupère une grille associée au collaborateur en cours.
        /// </summary>
        /// <param name="idGrille">Identifiant grille.</param>
        public BRIDATOListeTemps RecupererGrille(long idGrille)
        {
            // On récupère la liste de Temps
            var grille = new BRIDATOTableListe(cnx).RecupererListe(idGrille);

            // Récupération des sécurtités d'affichage à envoyer à la grille
            Dictionary<string, object> securites = RecupererSecuritesGrille();

            // On retourne la liste
            if (grille != null)
                return new BRIDATOListeTemps(grille, securites);
            else
                return RecupererGrilles()?.FirstOrDefault();
        }

        /// <summary>
        /// Récupère les grilles du collaborateur en cours.
        /// </summary>
        public List<BRIDATOListeTemps> RecupererGrilles()
        {
            // On déclare les tables de gestion
            var tableListe = new BRIDATOTableListe(cnx);

            // Récupération des sécurtités d'affichage à envoyer à la grille
            Dictionary<string, object> securites = RecupererSecuritesGrille();

            // On retourne la liste Temps si elle existe avec les sécurités associées
            var listesWL = tableListe.RecupererListes(BRIDATOEnumListesComposant.Temps);
            // A missing list set yields null rather than an empty list. RecupererGrille passes
            // this on through ?. when its own identifier is not found.
            if (listesWL == null)
                return null;

            // All grids share the same securites dictionary instance.
            return listesWL.Select(T => new BRIDATOListeTemps(T, securites)).ToList();
        }

        /// <summary>
        /// Retourne la grille associée au collaborateur courant.
        /// </summary>
        /// <returns>Grille du collaborateur.</returns>
        public long RecupererGrilleCollaborateur()
        {
            // On récupère la grille parametrée pour le collaborateur connecté
            var valeurWLIPaie = cnxDia.parametres.getParamCollab("SAISIE_TEMPS", "GRILLE");
            if (string.IsNullOrEmpty(valeurWLIPaie))
                valeurWLIPaie = cnxDia.parametres.getParamCollab("SAISIE_TEMPS", "GRILLE");
            // An empty parameter gives 0. A non-numeric value makes Convert.ToInt64 throw
            // FormatException, and a value out of range makes it throw OverflowException.
            if (!string.IsNullOrEmpty(valeurWLIPaie))
                return Convert.ToInt64(valeurWLIPaie);
            return 0;
        }

        /// <summary>
        /// Récupère les sécurités associées à la grille.
        /// </summary>
        /// <returns>Dictionnaire de sécurités.</returns>
        private Dictionary<string, object> RecupererSecuritesGrille()
        {
            // Keys are the column names the grid looks up. HEURE_DEBUTFIN holds a collaborator
            // parameter; every other entry is a rubrique security level. A new dictionary is built
            // on each call.
            return new Dictionary<string, object>()
            {
                ["HEURE_DEBUTFIN"] = cnxDia.parametres.getParamCollab("TEMPS", "HEURE_DEBUTFIN"),
                ["PREST_CODE"] = cnxDia.Securite.recupSecuriteRubrique(TEMPS.PREST_CODE),
                ["MISS_CODE"] = cnxDia.Securite.recupSecuriteRubrique(TEMPS.MISS_CODE),
                ["COL_CODE"] = cnxDia.Securite.recupSecuriteRubrique(TEMPS.COL_CODE),
                ["TEMPS_DATE"] = cnxDia.Securite.recupSecuriteRubrique(TEMPS.TEMPS_DATE),
                ["TEMPS_TIMESTP_PSYNC"] = cnxDia.Securite.recupSecuriteRubrique(TEMPS.TEMPS_TIMESTP_PSYNC),
                ["ADR_ID"] = cnxDia.Securite.recupSecuriteRubrique(TEMPS.ADR_ID),
                ["TEMPS_DUREE"] = cnxDia.Securite.recupSecuriteRubrique(TEMPS.TEMPS_DUREE),
                ["TEMPS_I_ETAT"] = cnxDia.Securite.recupSecuriteRubrique(TEMPS.TEMPS_I_ETAT),
                ["EXO_CODE"] = cnxDia.Securite.recupSecuriteRubrique(TEMPS.EXO_CODE),
                ["TEMPS_HEURE_DEBUT"] = cnxDia.Securite.recupSecuriteRubrique(TEMPS.TEMPS_HEURE_DEBUT),
                ["TEMPS_HEURE_FIN"] = cnxDia.Securite.recupSecuriteRubrique(TEMPS.TEMPS_HEURE_FIN),
                ["TEMPS_MEMO"] = cnxDia.Securite.recupSecuriteRubrique(TEMPS.TEMPS_MEMO),
                ["TEMPS_M_TVA"] = cnxDia.Securite.recupSecuriteRubrique(TEMPS.TEMPS_M_TVA),
                ["TEMPS_M_FACTURE"] = cnxDia.Securite.recupSecuriteRubrique(TEMPS.TEMPS_M_FACTURE),
                ["TEMPS_M_PVC"] = cnxDia.Securite.recupSecuriteRubrique(TEMPS.TEMPS_M_PVC),
                ["TEMPS_M_PVU"] = cnxDia.Securite.recupSecuriteRubrique(TEMPS.TEMPS_M_PVU),
                ["TEMPS_M_PR"] = cnxDia.Securite.recupSecuriteRubrique(TEMPS.TEMPS_M_PR),
                ["TEMPS_M_PV"] = cnxDia.Securite.recupSecuriteRubrique(TEMPS.TEMPS_M_PV),
                ["TEMPS_M_QTE"] = cnxDia.Securite.recupSecuriteRubrique(TEMPS.TEMPS_M_QTE),
                ["ADR_ID_STRAITANT"] = cnxDia.Securite.recupSecuriteRubrique(TEMPS.ADR_ID_STRAITANT),
                ["TEMPS_B_TRANSFERT"] = cnxDia.Securite.recupSecuriteRubrique(TEMPS.TEMPS_B_TRANSFERT),
                ["TEMPS_B_TVA_FORCE"] = cnxDia.Securite.recupSecuriteRubrique(TEMPS.TEMPS_B_TVA_FORCE),
                ["TEMPS_I_TYPE"] = cnxDia.Securite.recupSecuriteRubrique(TEMPS.TEMPS_I_TYPE),
                ["TEMPS_B_VALIDE"] = cnxDia.Securite.recupSecuriteRubrique(TEMPS.TEMPS_B_VALIDE),
                ["TEMPS_VILLE"] = cnxDia.Securite.recupSecuriteRubrique(TEMPS.TEMPS_VILLE),
                ["PLA_ID"] = cnxDia.Securite.recupSecuriteRubrique(TEMPS.PLA_ID)
            };
        }

        /// <summary>
        /// Applique la grille donnée au collaborateur connecté.
        /// </summary>
        /// <param name="idListe">Identifiant de liste.</param>
        public BRIDATOListeTemps AppliquerGrilleCollaborateur(int idListe)
        {
            // RecupererGrille falls back to the first available grid when idListe is not found, so
            // this branch runs whenever at least one grid exists.
            if (RecupererGrille(idListe) != null)
            {
                // The parameter is saved for the current collaborator's code, then the grid is
                // read again to build the result.
                cnxDia.parametres.setParamCollab("SAISIE_TEMPS", "GRILLE", cnxDia.collabEnCours.sCode, idListe.ToString());
                return RecupererGrille(idListe);
            }
            else
                return null;
        }

        #endregion
    }
}

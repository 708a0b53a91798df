/*
 * Reads third parties, fiscal years and chart-of-accounts data from the accounting database
 * through `_wscompta`, maps the rows into API entities, pads numeric account codes, and validates
 * and inserts analytic sections. `GetDossier` supplies the current year's bounds and
 * `GetParametreCompta` supplies the earlier years and the analytic and account-length settings.
 * `RecupererExercices` calls `EcritureSurNP1` to decide whether a following year is listed before
 * the others. `GenererSectionAnalytique` inserts without calling `ControlerSectionAnalytique`; the
 * two are separate steps. The client and supplier account overloads differ only by the category
 * letter they pass, and the two private helpers read the same `recupPostes`/`recupParamMultiHT`
 * flags.
 */
using Bridato.UtilsDivers;
using BRIDATO.DiaClient.Metier.Comptabilite.Entites.API;
using BRIDATO.DiaClient.Metier.Comptabilite.Enums.API;
using BRIDATO.DiaClient.Metier.Comptabilite.Modeles.API;
using BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta;
using BRIDATO.DiaClient.Metier.Comptabilite.ServiceCompta;
using BRIDATO.DiaClient.Metier.ComptabilitePublie;
using BRIDATO.ICompte.Gestion.Entites;
using BRIDATO.ICompte.Gestion.Entites.API;
using BRIDATO.SQL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using Tiers = BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta.Tiers;

namespace BRIDATO.DiaClient.Metier.Comptabilite
{
    public partial class BRIDATOMetierComptabilite : BRIDATOMetier
    {
        /// <summary>
        /// Loads every row of TIERS and maps each one to an API entity, one for one and in the
        /// order the rows come back. An empty table gives an empty list.
        /// </summary>
        public List<APITiersEntite> GetTiers()
        {
            var tiers = new List<Tiers>();
            var apiTiers = new List<APITiersEntite>();

            // Selects fills the `tiers` list passed to it, so the loop below works on whatever
            // rows it added.
            _wscompta.Selects(_wscompta.NomBaseCompta(), "TIERS", "SELECT * FROM TIERS", tiers);

            foreach (var t in tiers)
            {
                // Siret is only built when both SIREN and NIC are non-empty, e.g. SIREN
                // "123456789" + NIC "00012" gives "12345678900012"; otherwise it is null. A row
                // with no first name counts as a legal entity, and an empty country becomes
                // "France".
                var tier = new APITiersEntite
                {
                    Code = t.TIER_CODE,
                    RaisonSociale = t.TIER_RS,
                    Siren = t.TIER_SIREN,
                    Siret = !string.IsNullOrEmpty(t.TIER_SIREN) && !string.IsNullOrEmpty(t.TIER_NIC) ? t.TIER_SIREN + t.TIER_NIC : null,
                    PersonneMorale = string.IsNullOrEmpty(t.TIER_PRENOM),
                    Telephone = t.TIER_TEL,
                    Email = t.TIER_ADR_EMAIL,
                    Fax = t.TIER_FAX,
                    NumeroIntracom = t.TIER_CEE,
                    Adresse = new APITiersAdresse
                    {
                        Numero = t.TIER_NUM_VOIE,
                        Nature = t.TIER_NAT_VOIE,
                        CodePostal = t.TIER_POSTAL,
                        Complement = t.TIER_CPLT,
                        Hameau = t.TIER_HAMEAU,
                        Pays = string.IsNullOrEmpty(t.TIER_PAYS) ? "France" : t.TIER_PAYS,
                        Bureau = t.TIER_BUREAU
                    },
                    Titre = t.TIER_TITRE
                };

                apiTiers.Add(tier);
            }

            return apiTiers;
        }

        /// <summary>
        /// Returns true when at least one entry line is dated on or after the day after the current
        /// year's end. The year and month come from ECRITURE and the day from LIGNE_ECRITURE, hence
        /// the join and the three-part comparison on (year, month, day).
        /// </summary>
        public bool EcritureSurNP1()
        {
            // If the year ends on 30 June, the cut-off is 1 July of that year. The WHERE clause
            // then keeps any later year, a later month in the same year, or July with day >= 1.
            DateTime dateCapturee = GetDossier().DOS_FIN_EX0.AddDays(1);

            string requeteSQL = $@"SELECT COUNT(*) 
                                FROM ECRITURE 
                                INNER JOIN LIGNE_ECRITURE ON ECRITURE.ECR_CODE = LIGNE_ECRITURE.ECR_CODE 
                                WHERE (ECR_ANNEE > {dateCapturee.Year}) 
                                   OR (ECR_ANNEE = {dateCapturee.Year} AND ECR_MOIS > {dateCapturee.Month}) 
                                   OR (ECR_ANNEE = {dateCapturee.Year} AND ECR_MOIS = {dateCapturee.Month} AND LE_JOUR >= {dateCapturee.Day})";

            var result = _wscompta.SelectUnChamp(_wscompta.NomBaseCompta(), "ECRITURE", requeteSQL);
            // A null scalar or a zero count both mean there is no entry in the following year.
            return result != null && Convert.ToInt32(result) > 0;
        }

        /// <summary>
        /// Builds the list in this order: an optional following year, the current year (the only
        /// one with Courant = 1), then up to nine earlier years from the accounting parameters, in
        /// parameter order.
        /// </summary>
        public List<APIExercicesEntite> RecupererExercices()
        {
            var parametreCompta = GetParametreCompta();
            var exercices = new List<APIExercicesEntite>();

            if (EcritureSurNP1())
            {
                // The following year starts the day after the current end and ends one year after
                // it, e.g. end 31 December gives 1 January to 31 December of the next year.
                exercices.Add(new APIExercicesEntite
                {
                    Courant = 0,
                    DateDebut = GetDossier().DOS_FIN_EX0.AddDays(1).ToString("yyyy-MM-dd"),
                    DateFin = GetDossier().DOS_FIN_EX0.AddYears(1).ToString("yyyy-MM-dd")
                });
            }

            // Index 0 is the current year from the dossier; indices 1 to 9 are the stored earlier
            // years. The index decides the Courant flag below.
            var candidates = new List<(DateTime debut, DateTime fin)>
            {
                (GetDossier().DOS_DEB_EX0, GetDossier().DOS_FIN_EX0),
                (parametreCompta.PAR_DEB_EX1, parametreCompta.PAR_FIN_EX1),
                (parametreCompta.PAR_DEB_EX2, parametreCompta.PAR_FIN_EX2),
                (parametreCompta.PAR_DEB_EX3, parametreCompta.PAR_FIN_EX3),
                (parametreCompta.PAR_DEB_EX4, parametreCompta.PAR_FIN_EX4),
                (parametreCompta.PAR_DEB_EX5, parametreCompta.PAR_FIN_EX5),
                (parametreCompta.PAR_DEB_EX6, parametreCompta.PAR_FIN_EX6),
                (parametreCompta.PAR_DEB_EX7, parametreCompta.PAR_FIN_EX7),
                (parametreCompta.PAR_DEB_EX8, parametreCompta.PAR_FIN_EX8),
                (parametreCompta.PAR_DEB_EX9, parametreCompta.PAR_FIN_EX9)
            };

            // An unset date is read back as DateTime.MinValue in the SQL version of the dossier
            // and as OLE Automation date zero otherwise, so the sentinel depends on the storage.
            var dateMin = _wscompta.VersionDossierSQL ? DateTime.MinValue : DateTime.FromOADate(0);

            for (int i = 0; i < candidates.Count; i++)
            {
                var (debut, fin) = candidates[i];

                // A year with either bound unset is dropped rather than given a half-open range.
                if (debut == dateMin || fin == dateMin)
                    continue;

                // Also drops DateTime.MinValue bounds when the sentinel above was the OLE zero
                // date, so both kinds of empty date are excluded.
                if (debut != DateTime.MinValue && fin != DateTime.MinValue)
                {
                    exercices.Add(new APIExercicesEntite
                    {
                        Courant = (byte)(i == 0 ? 1 : 0),
                        DateDebut = debut.ToString("yyyy-MM-dd"),
                        DateFin = fin.ToString("yyyy-MM-dd")
                    });
                }
            }

            return exercices;
        }


        /// <summary>
        /// Pads short numeric account codes on each line of the entry, in place. The minimum length
        /// is the accounting parameter PAR_LONG_CPT, or the cabinet's CAB_LONG_CPT when that
        /// parameter is 0.
        /// </summary>
        public void CompletetionCompte(ref BRIDATOEntiteEcriture ecriture)
        {
            int longCompteMin = GetParametreCompta().PAR_LONG_CPT == 0
                ? GetCabinetParametre(_codeCabinet).CAB_LONG_CPT
                : GetParametreCompta().PAR_LONG_CPT;

            foreach (var ligne in ecriture.LignesEcriture)
            {
                // Only codes made entirely of digits and shorter than the minimum are changed;
                // codes starting with C or F, or containing other characters, stay as they are.
                // With a minimum of 8, "411" becomes "41100000", and an empty code becomes eight
                // zeros. A null code throws on StartsWith.
                if (!ligne.Compte.StartsWith("C", StringComparison.OrdinalIgnoreCase)
                    && !ligne.Compte.StartsWith("F", StringComparison.OrdinalIgnoreCase)
                    && ligne.Compte.All(char.IsDigit) && ligne.Compte.Length < longCompteMin)
                {
                    ligne.Compte = ligne.Compte.PadRight(longCompteMin, '0');
                }
            }
        }

        /// <summary>
        /// Runs every check and collects all failures instead of stopping at the first one, so an
        /// empty list means the section passed. Nothing is written here.
        /// </summary>
        public List<ErreurSectionAnalytique> ControlerSectionAnalytique(BRIDATOEntiteSectionAnalytique section)
        {
            // Allows only ASCII letters, digits and underscore; an empty code also matches.
            var regexCaractereSpeciaux = new Regex(@"^[a-zA-Z0-9_]*$");
            List<ErreurSectionAnalytique> erreurs = new List<ErreurSectionAnalytique>();

            var parametreCompta = GetParametreCompta();
            var analytiquesDossier = GetSectionsAnalytiquesBrut();

            string[] codesNiveaux = { section.n1, section.n2, section.n3 };

            // Libelle may be at most 63 characters. A null Libelle skips the check, because the
            // lifted comparison with null is false.
            if (section.Libelle?.Length >= 64)
            {
                erreurs.Add(new ErreurSectionAnalytique(BRIDATOEnumErreursSectionAnalytique.codeTailleIncorrect, "Le Libelle est trop long"));
            }

            // Any level code of 20 characters or more is rejected; null levels are ignored.
            if (codesNiveaux.Any(c => c?.Length >= 20))
            {
                erreurs.Add(new ErreurSectionAnalytique(BRIDATOEnumErreursSectionAnalytique.codeTailleIncorrect, "Le code est trop long"));
            }

            if (codesNiveaux.Any(c => c != null && !regexCaractereSpeciaux.IsMatch(c)))
            {
                erreurs.Add(new ErreurSectionAnalytique(BRIDATOEnumErreursSectionAnalytique.caractereInterdit, "Le code contient des caractères spéciaux"));
            }

            // This error does not end the method; the mode-specific checks below still run.
            if (parametreCompta.PAR_NIV_ANA == 0)
                erreurs.Add(new ErreurSectionAnalytique(BRIDATOEnumErreursSectionAnalytique.AnalytiqueDesactive, "L'analytique n'est pas activé."));

            if (parametreCompta.PAR_ANA_NON_HIERARCHIQUE)
            {
                // In non-hierarchical mode a code clashes if it matches an existing code at the
                // same level, in any section. Because only one level is expected to be filled, the
                // empty levels are not compared.
                if (analytiquesDossier.Any(sectionTemp => (!string.IsNullOrEmpty(section.n1) && sectionTemp.SEC_N1 == section.n1) || (!string.IsNullOrEmpty(section.n2) && sectionTemp.SEC_N2 == section.n2) || (!string.IsNullOrEmpty(section.n3) && sectionTemp.SEC_N3 == section.n3)))
                    erreurs.Add(new ErreurSectionAnalytique(BRIDATOEnumErreursSectionAnalytique.SectionExisteDeja, "La section existe déjà"));

                // In this mode exactly one of n1, n2 and n3 must be filled. Two filled levels or
                // none at all both give this error.
                if (codesNiveaux.Count(c => !string.IsNullOrEmpty(c)) != 1)
                {
                    erreurs.Add(new ErreurSectionAnalytique(BRIDATOEnumErreursSectionAnalytique.valeurUniqueAttendue, "Une seule valeur doit être renseignée parmi n1, n2 ou n3"));
                }

                // With one analytic level only n1 may be used, and with two levels n3 must stay
                // empty. Any other positive value leaves all three levels allowed.
                if (parametreCompta.PAR_NIV_ANA > 0)
                {
                    bool analytiqueValide = true;
                    switch (parametreCompta.PAR_NIV_ANA)
                    {
                        case 1: analytiqueValide = string.IsNullOrEmpty(section.n2) && string.IsNullOrEmpty(section.n3); break;
                        case 2: analytiqueValide = string.IsNullOrEmpty(section.n3); break;
                    }

                    if (!analytiqueValide)
                    {
                        erreurs.Add(new ErreurSectionAnalytique(BRIDATOEnumErreursSectionAnalytique.NiveauNonDisponible, "Le niveau renseigné n'est pas autorisé selon le paramétrage analytique"));
                    }
                }
            }
            else
            {
                // In hierarchical mode the duplicate check uses the deepest filled level and
                // compares only that level. For example, n1 "A", n2 "B" clashes with any existing
                // section whose SEC_N2 is "B", whatever its N1.
                if (!section.n1.IsNullOrEmpty() && section.n2.IsNullOrEmpty() && section.n3.IsNullOrEmpty() && analytiquesDossier.Any(sectionTemp => sectionTemp.SEC_N1 == section.n1))
                    erreurs.Add(new ErreurSectionAnalytique(BRIDATOEnumErreursSectionAnalytique.SectionExisteDeja, "La section existe déjà"));
                if (!section.n1.IsNullOrEmpty() && !section.n2.IsNullOrEmpty() && section.n3.IsNullOrEmpty() && analytiquesDossier.Any(sectionTemp => sectionTemp.SEC_N2 == section.n2))
                    erreurs.Add(new ErreurSectionAnalytique(BRIDATOEnumErreursSectionAnalytique.SectionExisteDeja, "La section existe déjà"));
                if (!section.n1.IsNullOrEmpty() && !section.n2.IsNullOrEmpty() && !section.n3.IsNullOrEmpty() && analytiquesDossier.Any(sectionTemp => sectionTemp.SEC_N3 == section.n3))
                    erreurs.Add(new ErreurSectionAnalytique(BRIDATOEnumErreursSectionAnalytique.SectionExisteDeja, "La section existe déjà"));

                // These flags test each parent code against all existing sections separately, so
                // n1 and n2 may be found on different rows. A null n1 matches rows whose SEC_N1 is
                // null.
                var n1Trouve = analytiquesDossier.Any(x => x.SEC_N1 == section.n1);
                var n2Trouve = analytiquesDossier.Any(x => x.SEC_N2 == section.n2);

                if (!section.n2.IsNullOrEmpty() && !n1Trouve)
                    erreurs.Add(new ErreurSectionAnalytique(BRIDATOEnumErreursSectionAnalytique.NiveauNonDisponible, "La section N1 est introuvable"));

                // A third-level code requires both parent codes to exist somewhere in the dossier.
                if (!section.n3.IsNullOrEmpty())
                {
                    if (!n1Trouve || !n2Trouve)
                        erreurs.Add(new ErreurSectionAnalytique(BRIDATOEnumErreursSectionAnalytique.NiveauNonDisponible, "La section N1 ou N2 est introuvable"));
                }
            }

            return erreurs;
        }

        /// <summary>
        /// Inserts the section without validating it. An insert failure is returned as a single
        /// generationSection error with the exception message. After a successful insert,
        /// synchronisation runs only when `_icompte` is set, and any exception it throws is
        /// discarded, so the result is then empty.
        /// </summary>
        public List<ErreurSectionAnalytique> GenererSectionAnalytique(BRIDATOEntiteSectionAnalytique entiteSection)
        {
            var erreurs = new List<ErreurSectionAnalytique>();

            var sectionAnalytique = new SectionAnalytique(entiteSection);

            try
            {
                _wscompta.Insert(_wscompta.NomBaseCompta(), "section_ana", sectionAnalytique, "");
            }
            catch (Exception ex)
            {
                erreurs.Add(new ErreurSectionAnalytique(BRIDATOEnumErreursSectionAnalytique.generationSection, "Erreur lors de la génération de la section analytique : " + ex.Message));
                return erreurs;
            }

            try
            {
                _icompte?.SynchronisationSectionAnalytique(sectionAnalytique);
            }
            catch (Exception)
            {
            }
            return erreurs;
        }

        public APICompteEntite[] RecupererComptesClients()
        {
            return RecupererComptesClients(false, false);
        }

        /// <summary>
        /// Client accounts are the COMPTE rows with category 'C'; the flags add optional columns.
        /// </summary>
        public APICompteEntite[] RecupererComptesClients(bool recupPostes, bool recupParamMultiHT)
        {
            return RecupererComptesEtTiers('C', recupPostes, recupParamMultiHT);
        }

        public APICompteEntite[] RecupererComptesFournisseurs()
        {
            return RecupererComptesFournisseurs(false, false);
        }

        /// <summary>
        /// Supplier accounts are the COMPTE rows with category 'F'.
        /// </summary>
        public APICompteEntite[] RecupererComptesFournisseurs(bool recupPostes, bool recupParamMultiHT)
        {
            return RecupererComptesEtTiers('F', recupPostes, recupParamMultiHT);
        }

        public APICompteEntite[] RecupererComptesGeneraux()
        {
            return RecupererComptesGeneraux(false);
        }

        public APICompteEntite[] RecupererComptesGeneraux(bool recupPostes)
        {
            return ListerComptesGeneraux(recupPostes);
        }

        /// <summary>
        /// Always selects the 17 base columns. The poste columns are added only when `recupPostes`
        /// is set, and CPT_HT_AUTO only when `recupParamMultiHT` is set, so code mapping these rows
        /// must not read columns whose flag was off.
        /// </summary>
        private static string ConstruireRequeteRecuperationComptes(char categorie, bool recupPostes, bool recupParamMultiHT)
        {
            List<string> champs = new List<string>
            {
                "CPT_CODE", "CPT_CATEG", "CPT_LIB", "CPT_LETTRABLE", "CPT_REGROUP_EC", "CPT_QTE",
                "CPT_COL", "CPT_CPT_COL", "TVA_CODE", "CPT_COMPTE_REF", "CPT_ACT", "CPT_INTERDIT_SAISIE",
                "CPT_ANA", "CR_CODE", "CPT_INTRA_COMM", "CPT_TYPE_TVA", "CPT_ECR_TYPE"
            };

            if (recupPostes)
            {
                champs.Add("CPT_POSTE_LIB");
                champs.Add("CPT_POSTE_NOTE");
            }

            if (recupParamMultiHT)
            {
                champs.Add("CPT_HT_AUTO");
            }

            return "SELECT " + string.Join(", ", champs) + " FROM COMPTE " +
                   $"WHERE CPT_CATEG = '{categorie}'";
        }

        /// <summary>
        /// Leaves Poste unset when postes were not requested or when both the label and the note
        /// are blank. Otherwise it stores the two values, turning a whitespace-only value into
        /// null.
        /// </summary>
        private static void AlimenterPoste(APICompteEntite apiCompte, CompteComptable compteComptable, bool recupPostes)
        {
            if (!recupPostes)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(compteComptable.CPT_POSTE_LIB) && string.IsNullOrWhiteSpace(compteComptable.CPT_POSTE_NOTE))
            {
                return;
            }

            apiCompte.Poste = new APIPosteCompte
            {
                Libelle = string.IsNullOrWhiteSpace(compteComptable.CPT_POSTE_LIB) ? null : compteComptable.CPT_POSTE_LIB,
                Note = string.IsNullOrWhiteSpace(compteComptable.CPT_POSTE_NOTE) ? null : compteComptable.CPT_POSTE_NOTE
            };
        }

    }
}

/*
 * Checks and writes accounting data through _wscompta. LettrageMultiple checks a set of entry
 * lines, then passes them with their movement dates to LettrerLignes. GenererTiers creates a third
 * party only after ControlerTiers has accepted it. ControlerTiers first trims and normalises the
 * incoming entity in place, then runs format rules, and only when all of those pass does it look
 * for duplicates in COMPTE_TIERS and TIERS. GenererTiers writes TIERS, then COMPTE_TIERS, then may
 * synchronise through _icompte, and local rollback helpers undo the earlier writes when a later
 * step fails. Each public method returns a list of errors; an empty list means success.
 */
using Bridato.UtilsDivers;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

namespace BRIDATO.DiaClient.Metier.Comptabilite
{
    public partial class BRIDATOMetierComptabilite : BRIDATO.SQL.BRIDATOMetier
    {
        /// <summary>
        /// Collects every validation error it can before returning, so the caller gets the whole
        /// picture at once. Only a set with no error and balanced amounts reaches LettrerLignes.
        /// </summary>
        public List<Modeles.API.ErreurLettrage> LettrageMultiple(List<int> ListeCodesLgnEcr)
        {

            var erreurs = new List<Modeles.API.ErreurLettrage>();
            var lignes = new List<Modeles.Donnee.Compta.LigneEcriture>();
            // Stays null when no line is found or when the lines span several accounts. Both cases
            // return before compteCode is used.
            string compteCode = null;

            var ACC = new Util.BRIDATOChaineSQL(this.cnx);

            // Sélectionner toutes les lignes en une seule requête
            string listeCodes = string.Join(",", ListeCodesLgnEcr);
            // The codes are ints joined with commas, for example 12, 15 and 18 give "LE_CODE IN
            // (12,15,18)".
            string reqLignes = "SELECT * FROM ligne_ecriture WHERE LE_CODE IN (" + listeCodes + ")";

            _wscompta.Selects(_wscompta.NomBaseCompta(), "ligne_ecriture", reqLignes, lignes);

            // Vérifier que toutes les lignes ont été trouvées
            foreach (var codeLigne in ListeCodesLgnEcr)
            {
                // A missing code is recorded, but the checks below still run on the lines that
                // were found, so all errors come back together.
                if (!lignes.Any(x => x.LE_CODE == codeLigne))
                {
                    erreurs.Add(new Modeles.API.ErreurLettrage(
                        Enums.API.BRIDATOEnumErreursLettrage.LigneEcritureIntrouvable,
                        $"La ligne d'écriture {codeLigne} est introuvable."));
                }
            }

            //Vérifier que les lignes appartiennent au même compte
            try
            {
                // Distinct then SingleOrDefault gives the account code when all lines share one
                // account, and the default when no line was loaded. Two or more distinct codes
                // throw InvalidOperationException, which the catch turns into ParametresInvalides.
                compteCode = lignes.Select(l => l.CPT_CODE).Distinct().SingleOrDefault();
            }
            catch (InvalidOperationException)
            {
                erreurs.Add(new Modeles.API.ErreurLettrage(
                    Enums.API.BRIDATOEnumErreursLettrage.ParametresInvalides,
                    "Plusieurs comptes ont été trouvés ou les données sont invalides pour les lignes à lettrer."));
            }

            // Vérifier qu'aucune ligne est déjà lettrée
            if (lignes.Any(x => !x.LE_LET.IsNullOrEmpty()))
            {
                // All lines that are already lettered are named in one message, for example "12,
                // 18".
                var lignesDejaLetrees = lignes.Where(x => !x.LE_LET.IsNullOrEmpty()).ToList();
                var codesLignes = string.Join(", ", lignesDejaLetrees.Select(x => x.LE_CODE));
                erreurs.Add(new Modeles.API.ErreurLettrage(
                    Enums.API.BRIDATOEnumErreursLettrage.LigneEcritureDejaLetree,
                    "Les lignes d'écriture suivantes sont déjà lettrées : " + codesLignes));
            }

            // Validation errors return here, before the balance check, so an imbalance is only
            // reported for an otherwise valid set.
            if (erreurs.Any())
            {
                return erreurs;
            }
            // Compares totals in original currency. For example, debits of 100 and 50 against one
            // credit of 150 pass; a credit of 140 returns LigneEcritureNonEquilibre.
            if (lignes.Sum(x => x.LE_DEB_ORG) != lignes.Sum(x => x.LE_CRE_ORG))
            {
                erreurs.Add(new Modeles.API.ErreurLettrage(
                    Enums.API.BRIDATOEnumErreursLettrage.LigneEcritureNonEquilibre,
                    "Les écritures ne sont pas équilibrées"));
                return erreurs;
            }

            var ecritures = new List<Modeles.Donnee.Compta.Ecriture>();

            // Sélectionner toutes les écritures en une seule requête
            reqLignes = "select * from ecriture where " + ACC.construitConditionIn(lignes.Select(x => (long)x.ECR_CODE), "ECR_CODE") + " ";
            // Loads the parent entries of all lines in one query, because the year and month of a
            // movement live on the entry, not on the line.
            _wscompta.Selects(_wscompta.NomBaseCompta(), "ecriture", reqLignes, ecritures);

            // Keyed by line code. Dictionary.Add throws on a repeated key, so each code may appear
            // only once in ListeCodesLgnEcr.
            var dictDatesMvt = new Dictionary<int, DateTime>();
            foreach (var codeLigne in ListeCodesLgnEcr)
            {
                // The presence check above guarantees that this Single finds the line.
                // ecritures.Single throws if the parent entry was not loaded.
                var ligne = lignes.Single(x => x.LE_CODE == codeLigne);
                var ecriture = ecritures.Single(x => x.ECR_CODE == ligne.ECR_CODE);
                // The date combines the entry's year and month with the line's day. For example,
                // 2024, 3 and 5 give the string "2024-3-5", which parses as 5 March 2024.
                var dateLigne = DateTime.Parse(ecriture.ECR_ANNEE.ToString() + "-" + ecriture.ECR_MOIS.ToString() + "-" + ligne.LE_JOUR.ToString());
                dictDatesMvt.Add(codeLigne, dateLigne);
            }

            // The list from LettrerLignes replaces the empty validation list and is returned as
            // is.
            erreurs = LettrerLignes(dictDatesMvt, compteCode);
            return erreurs;
        }

        /// <summary>
        /// Returns every rule the entity breaks; an empty list means GenererTiers may create it.
        /// Format checks always run. The database lookups for duplicates run only when no format
        /// error was found.
        /// </summary>
        public List<Modeles.API.ErreurTiers> ControlerTiers(Entites.API.BRIDATOEntiteTiers tiers)
        {
            var erreurs = new List<Modeles.API.ErreurTiers>();

            if (tiers == null)
            {
                erreurs.Add(Modeles.API.ErreurTiers.Construire(Enums.API.BRIDATOEnumErreursTiers.payloadInvalide));
                return erreurs;
            }

            // Trimming writes back into the caller's entity, so every later check, and the Tiers
            // that GenererTiers builds, see the trimmed values.
            tiers.RaisonSociale = tiers.RaisonSociale?.Trim();
            tiers.CompteCode = tiers.CompteCode?.Trim();
            tiers.Siren = tiers.Siren?.Trim();
            tiers.Nic = tiers.Nic?.Trim();
            tiers.NumeroIntracom = tiers.NumeroIntracom?.Trim();
            tiers.Telephone = tiers.Telephone?.Trim();
            tiers.Email = tiers.Email?.Trim();

            if (string.IsNullOrWhiteSpace(tiers.RaisonSociale))
            {
                erreurs.Add(new Modeles.API.ErreurTiers(
                    Enums.API.BRIDATOEnumErreursTiers.champObligatoire,
                    "La raison sociale est obligatoire."));
            }
            if (string.IsNullOrWhiteSpace(tiers.CompteCode))
            {
                erreurs.Add(new Modeles.API.ErreurTiers(
                    Enums.API.BRIDATOEnumErreursTiers.champObligatoire,
                    "Le code compte (CompteCode) est obligatoire."));
            }

            // Lengths are measured after trimming. The limits are 30 for the company name, 13 for
            // the account code, 20 for the phone, 100 for the email and 17 for the intracom
            // number.
            if (!string.IsNullOrEmpty(tiers.RaisonSociale) && tiers.RaisonSociale.Length > 30)
            {
                erreurs.Add(new Modeles.API.ErreurTiers(
                    Enums.API.BRIDATOEnumErreursTiers.longueurInvalide,
                    "La raison sociale ne doit pas dépasser 30 caractères."));
            }
            if (!string.IsNullOrEmpty(tiers.CompteCode) && tiers.CompteCode.Length > 13)
            {
                erreurs.Add(new Modeles.API.ErreurTiers(
                    Enums.API.BRIDATOEnumErreursTiers.longueurInvalide,
                    "Le code compte ne doit pas dépasser 13 caractères."));
            }
            if (!string.IsNullOrEmpty(tiers.Telephone) && tiers.Telephone.Length > 20)
            {
                erreurs.Add(new Modeles.API.ErreurTiers(
                    Enums.API.BRIDATOEnumErreursTiers.longueurInvalide,
                    "Le téléphone ne doit pas dépasser 20 caractères."));
            }
            if (!string.IsNullOrEmpty(tiers.Email) && tiers.Email.Length > 100)
            {
                erreurs.Add(new Modeles.API.ErreurTiers(
                    Enums.API.BRIDATOEnumErreursTiers.longueurInvalide,
                    "L'email ne doit pas dépasser 100 caractères."));
            }
            if (!string.IsNullOrEmpty(tiers.NumeroIntracom) && tiers.NumeroIntracom.Length > 17)
            {
                erreurs.Add(new Modeles.API.ErreurTiers(
                    Enums.API.BRIDATOEnumErreursTiers.longueurInvalide,
                    "La TVA intracom ne doit pas dépasser 17 caractères."));
            }

            // The regexCaracteresAutorises check applies only to the company name and the account
            // code.
            if (!string.IsNullOrEmpty(tiers.RaisonSociale) && !regexCaracteresAutorises.IsMatch(tiers.RaisonSociale))
            {
                erreurs.Add(new Modeles.API.ErreurTiers(
                    Enums.API.BRIDATOEnumErreursTiers.caracteresNonAutorises,
                    "La raison sociale contient des caractères non autorisés."));
            }
            if (!string.IsNullOrEmpty(tiers.CompteCode) && !regexCaracteresAutorises.IsMatch(tiers.CompteCode))
            {
                erreurs.Add(new Modeles.API.ErreurTiers(
                    Enums.API.BRIDATOEnumErreursTiers.caracteresNonAutorises,
                    "Le code compte contient des caractères non autorisés."));
            }

            // Déterminer le type de tiers
            char prefixe = string.IsNullOrEmpty(tiers.CompteCode) ? '\0' : char.ToUpperInvariant(tiers.CompteCode[0]);
            // The first character of the account code, upper-cased, decides the type: "c411" is a
            // client and "F401" a supplier. An empty code gives '\0', so it gets both the
            // mandatory-field error and comptePrefixeInvalide.
            bool estFournisseur = prefixe == 'F';
            bool estClient = prefixe == 'C';


            if (!estClient && !estFournisseur)
            {
                erreurs.Add(Modeles.API.ErreurTiers.Construire(Enums.API.BRIDATOEnumErreursTiers.comptePrefixeInvalide));
            }

            bool sirenPresent = !string.IsNullOrEmpty(tiers.Siren);
            bool nicPresent = !string.IsNullOrEmpty(tiers.Nic);
            // Nine identical characters, such as "999999999", mark a foreign supplier. The same
            // flag exempts the SIREN from the digit check below and switches the supplier
            // duplicate lookup to TIER_CEE.
            bool sirenTousImpoires = sirenPresent && tiers.Siren.Length == 9 && tiers.Siren.All(c => c == tiers.Siren[0]);

            // Le fournisseur est soit francais (siren) soit étranger (intracom)
            if (estFournisseur)
            {
                if (sirenTousImpoires)
                {
                    // Fournisseur étranger : VAT intracom obligatoire
                    if (string.IsNullOrEmpty(tiers.NumeroIntracom))
                    {
                        erreurs.Add(Modeles.API.ErreurTiers.Construire(Enums.API.BRIDATOEnumErreursTiers.intracomObligatoireTiersEtranger));
                    }
                }
                else
                {
                    // Fournisseur français : SIREN et NIC obligatoires
                    if (!sirenPresent)
                        erreurs.Add(new Modeles.API.ErreurTiers(
                            Enums.API.BRIDATOEnumErreursTiers.champObligatoire,
                            "Le SIREN est obligatoire pour un fournisseur."));
                    // A French supplier needs both SIREN and NIC. Each missing one gets its own
                    // error.
                    if (!nicPresent)
                        erreurs.Add(new Modeles.API.ErreurTiers(
                            Enums.API.BRIDATOEnumErreursTiers.champObligatoire,
                            "Le NIC est obligatoire pour un fournisseur."));
                }
            }

            // Validation du format SIREN / NIC
            if (sirenPresent && (tiers.Siren.Length != 9 || !tiers.Siren.All(char.IsDigit)) && !sirenTousImpoires)
            {
                // This check also covers clients, whose SIREN is optional but must be 9 digits
                // when given. The all-identical exemption applies to any repeated character,
                // digits or not.
                erreurs.Add(Modeles.API.ErreurTiers.Construire(Enums.API.BRIDATOEnumErreursTiers.formatSirenInvalide, "Il doit contenir exactement 9 chiffres."));
            }
            // The NIC is checked whenever it is given, whatever the third-party type.
            if (nicPresent && (tiers.Nic.Length != 5 || !tiers.Nic.All(char.IsDigit)))
            {
                erreurs.Add(Modeles.API.ErreurTiers.Construire(Enums.API.BRIDATOEnumErreursTiers.formatNicInvalide, "Il doit contenir exactement 5 chiffres."));
            }

            if (!string.IsNullOrWhiteSpace(tiers.Email))
            {
                if (!regexEmail.IsMatch(tiers.Email))
                {
                    erreurs.Add(Modeles.API.ErreurTiers.Construire(Enums.API.BRIDATOEnumErreursTiers.formatEmailInvalide));
                }
                else
                {
                    try
                    {
                        var addr = new System.Net.Mail.MailAddress(tiers.Email);
                        if (!string.Equals(addr.Address, tiers.Email, StringComparison.OrdinalIgnoreCase))
                        {
                            erreurs.Add(Modeles.API.ErreurTiers.Construire(Enums.API.BRIDATOEnumErreursTiers.formatEmailInvalide));
                        }
                    }
                    catch
                    {
                        erreurs.Add(Modeles.API.ErreurTiers.Construire(Enums.API.BRIDATOEnumErreursTiers.formatEmailInvalide));
                    }
                }
            }

            // 3) Intracom (format + cohérence FR)
            if (!string.IsNullOrWhiteSpace(tiers.NumeroIntracom))
            {
                var iv = tiers.NumeroIntracom.Trim().ToUpperInvariant();
                // The upper-cased value is stored back, so the TIER_CEE duplicate lookup and the
                // created record use the same form.
                tiers.NumeroIntracom = iv;

                if (iv.StartsWith("FR", StringComparison.Ordinal))
                {
                    // A French number is FR, then two letters or digits, then nine digits, 13
                    // characters in all, for example "FR00123456789".
                    if (!Regex.IsMatch(iv, "^FR[A-Z0-9]{2}[0-9]{9}$"))
                    {
                        erreurs.Add(new Modeles.API.ErreurTiers(
                            Enums.API.BRIDATOEnumErreursTiers.formatIntracomInvalide,
                            "TVA intracom FR invalide (attendu: FR + 2 caractères + 9 chiffres)."));
                    }
                }
                else
                {
                    // Numbers with any other prefix are checked only against regexIntracom.
                    if (!regexIntracom.IsMatch(iv))
                    {
                        erreurs.Add(new Modeles.API.ErreurTiers(
                            Enums.API.BRIDATOEnumErreursTiers.formatIntracomInvalide,
                            "La TVA intracom doit être de la forme CCxxxxxxxx (ex: FR00123456789)."));
                    }
                }
            }

            // 4) Doublons si le format de base est bon
            if (erreurs.Count == 0 && !string.IsNullOrWhiteSpace(tiers.CompteCode))
            {

                // 4a) Vérifier COMPTE_TIERS (dossier uniquement)
                string reqCompteTiersExiste =
                "SELECT COUNT(*) FROM COMPTE_TIERS " +
                "WHERE CPT_CODE = \"" + tiers.CompteCode + "\" AND TIERS_COMMUN = 0";

                // A count above zero of non-shared COMPTE_TIERS rows for this account means the
                // account is already linked to a third party.
                if (_wscompta.SelectUnChamp(_wscompta.NomBaseCompta(), "COMPTE_TIERS", reqCompteTiersExiste) > 0)
                {
                    erreurs.Add(Modeles.API.ErreurTiers.Construire(Enums.API.BRIDATOEnumErreursTiers.compteDejaLieAuTiers));
                }
            }
            // This second gate skips the TIERS lookups when the account is already linked, so at
            // most one duplicate error is returned.
            if (erreurs.Count == 0)
            {
                // Selon type
                if (estFournisseur)
                {
                    // Priorité SIREN+NIC si fournie sinon intracom
                    if (!sirenTousImpoires)
                    {
                        // Doublon sur  TIER_SIREN + TIER_NIC
                        string reqDoublon =
                            "SELECT COUNT(*) FROM TIERS " +
                            "WHERE TIER_SIREN = \"" + tiers.Siren + "\" " +
                            "AND TIER_NIC = \"" + tiers.Nic + "\"";

                        // A French supplier is a duplicate only when both SIREN and NIC match an
                        // existing TIERS row.
                        if (_wscompta.SelectUnChamp(_wscompta.NomBaseCompta(), "TIERS", reqDoublon) > 0)
                        {
                            erreurs.Add(new Modeles.API.ErreurTiers(
                                        Enums.API.BRIDATOEnumErreursTiers.doublon,
                            "Un tiers fournisseur existe déjà avec ce SIREN+NIC."));
                        }
                    }
                    else
                    {
                        // Doublon sur TIER_CEE
                        string reqDoublon =
                            "SELECT COUNT(*) FROM TIERS " +
                            "WHERE TIER_CEE = \"" + tiers.NumeroIntracom + "\"";

                        // A foreign supplier is matched on the normalised intracom number.
                        if (_wscompta.SelectUnChamp(_wscompta.NomBaseCompta(), "TIERS", reqDoublon) > 0)
                        {
                            erreurs.Add(new Modeles.API.ErreurTiers(
                                Enums.API.BRIDATOEnumErreursTiers.doublon,
                            "Un tiers fournisseur existe déjà avec cette TVA intracommunautaire."));
                        }
                    }
                }
                else if (estClient)
                {
                    // Clients are matched on the exact trimmed company name only.
                    string reqDoublon =
                "SELECT COUNT(*) FROM TIERS " +
                "WHERE TIER_RS = \"" + tiers.RaisonSociale + "\"";

                    if (_wscompta.SelectUnChamp(_wscompta.NomBaseCompta(), "TIERS", reqDoublon) > 0)
                    {
                        erreurs.Add(new Modeles.API.ErreurTiers(
                            Enums.API.BRIDATOEnumErreursTiers.doublon,
                            "Un tiers client existe déjà avec cette raison sociale."));
                    }
                }
            }


            return erreurs;


        }

        /// <summary>
        /// Creates TIERS, then COMPTE_TIERS, then synchronises, in that order. Each failure returns
        /// errors after trying to undo the rows already written. An empty list means all three
        /// steps succeeded.
        /// </summary>
        public List<Modeles.API.ErreurTiers> GenererTiers(Entites.API.BRIDATOEntiteTiers entiteTiers)
        {

            var erreurs = new List<Modeles.API.ErreurTiers>();
            // Validation also trims and normalises entiteTiers, and the Tiers below is built from
            // that normalised state.
            erreurs.AddRange(ControlerTiers(entiteTiers));
            if (erreurs.Count > 0)
            {
                return erreurs;
            }

            // Créer le tiers
            var tiers = new Modeles.Donnee.Compta.Tiers(entiteTiers);

            // Variables pour rollback
            int tierCode = 0;
            // tierCode and compteTiersCree record what has actually been written. The local
            // rollback functions capture them, so they delete only rows this call created.
            bool compteTiersCree = false;

            // Deletes the TIERS row if one was created. It returns false only when that delete
            // throws.
            bool TryRollbackTiersOnly()
            {
                try
                {
                    if (tierCode > 0)
                    {
                        _wscompta.Delete(_wscompta.NomBaseCompta(), "TIERS", $"DELETE FROM TIERS WHERE TIER_CODE = {tierCode}");
                    }
                    return true;
                }
                catch
                {
                    return false;
                }
            }

            // Removes the link before the TIERS row. Each delete has its own try, so a failed link
            // delete does not stop the TIERS delete. Returns false if either delete threw.
            bool TryRollbackCompteTiersAndTiers()
            {
                bool ok = true;
                try
                {
                    if (compteTiersCree)
                    {
                        _wscompta.Delete(_wscompta.NomBaseCompta(), "COMPTE_TIERS", $"DELETE FROM COMPTE_TIERS WHERE CPT_CODE = \"{tiers.CPT_CODE}\" AND TIERS_CODE = {tierCode} AND TIERS_COMMUN = 0");
                    }
                }
                catch { ok = false; }

                try
                {
                    if (tierCode > 0)
                    {
                        _wscompta.Delete(_wscompta.NomBaseCompta(), "TIERS", $"DELETE FROM TIERS WHERE TIER_CODE = {tierCode}");
                    }
                }
                catch { ok = false; }

                return ok;
            }

            // Créer le tiers
            try
            {
                // Insert returns the generated TIER_CODE. Zero or below counts as failure, and
                // nothing is undone because no code is known.
                tierCode = _wscompta.Insert(_wscompta.NomBaseCompta(), "TIERS", tiers, "TIER_CODE");
                if (tierCode <= 0)
                {
                    erreurs.Add(new Modeles.API.ErreurTiers(
                        Enums.API.BRIDATOEnumErreursTiers.insertTiersImpossible,
                        "Création TIERS impossible (TIER_CODE non généré)."));
                    return erreurs;
                }
            }
            catch (Exception ex)
            {
                erreurs.Add(new Modeles.API.ErreurTiers(
                    Enums.API.BRIDATOEnumErreursTiers.insertTiersImpossible,
                    "Création TIERS impossible : " + ex.Message));
                return erreurs;
            }

            // Créer la ligne COMPTE_TIERS
            try
            {
                // The link is written as not shared (TIERS_COMMUN 0) and not default
                // (CPT_TIERS_DEFAUT 0). The first matches the condition ControlerTiers uses to
                // spot an existing link.
                var insertCompteTiers = "INSERT INTO COMPTE_TIERS (CPT_CODE, TIERS_CODE, TIERS_COMMUN, CPT_TIERS_DEFAUT) VALUES (" +
                                        $"\"{tiers.CPT_CODE}\", {tierCode}, 0, 0)";

                _wscompta.Insert(_wscompta.NomBaseCompta(), "COMPTE_TIERS", insertCompteTiers, "");
                // Set only after Insert returns, so a failed link insert never triggers a delete
                // of the link.
                compteTiersCree = true;
            }
            catch (Exception ex)
            {
                // 2) Rollback TIERS si COMPTE_TIERS échoue
                if (!TryRollbackTiersOnly())
                {
                    // When the rollback also fails, that error comes before the insert error.
                    erreurs.Add(new Modeles.API.ErreurTiers(Enums.API.BRIDATOEnumErreursTiers.rollbackImpossible, "Rollback impossible : le dossier peut être partiellement modifié (suppression TIERS impossible)."));
                }
                erreurs.Add(new Modeles.API.ErreurTiers(
                    Enums.API.BRIDATOEnumErreursTiers.insertCompteTiersImpossible,
                    "Création COMPTE_TIERS impossible : " + ex.Message));
                return erreurs;
            }

            // Synchroniser vers base ICOMPTE publiée (si connexion dispo)
            try
            {
                // 'C' as the first character of the account selects the client synchronisation;
                // any other character selects the supplier one, and ControlerTiers already limited
                // the code to C or F. When _icompte is null both calls are skipped and creation
                // still succeeds.
                char prem = tiers.CPT_CODE[0];
                if (char.ToUpperInvariant(prem) == 'C')
                {
                    _icompte?.synchronisationTiersClientICompte(tiers);
                }
                else
                {
                    _icompte?.synchronisationTiersFournisseurICompte(tiers);
                }

                // Reaching here means no error was added, so the list is empty.
                return erreurs;  // renvoyer un erreurs vide
            }
            catch (Exception ex)
            {
                // A synchronisation failure undoes both the link and the TIERS row.
                if (!TryRollbackCompteTiersAndTiers())
                {
                    erreurs.Add(new Modeles.API.ErreurTiers(
                        Enums.API.BRIDATOEnumErreursTiers.rollbackImpossible,
                        "Rollback impossible : le dossier peut être partiellement modifié."));
                }

                erreurs.Add(new Modeles.API.ErreurTiers(
                    Enums.API.BRIDATOEnumErreursTiers.synchroPublieeImpossible,
                    "Synchronisation base publiée impossible : " + ex.Message));
                return erreurs;
            }

        }
    }
}

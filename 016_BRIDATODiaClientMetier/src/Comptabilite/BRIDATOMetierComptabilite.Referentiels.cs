/*
 * Reads the accounting reference data and checks new client and supplier accounts, as part of the
 * partial BRIDATOMetierComptabilite class. Each reader builds a SQL text and passes it with a
 * target list to _wscompta.Selects, then tidies the rows it gets back. The VAT code list and the
 * periodic account list are stored in fields after their first load, and later calls return the
 * stored lists. Read failures are rethrown as a new Exception whose message puts a French
 * description before the original message. The two Controler methods collect every rule violation
 * into one list instead of stopping at the first, and they may shorten the account label in place.
 */
using BRIDATO.DiaClient.Metier.Comptabilite.Enums.API;
using BRIDATO.DiaClient.Metier.Comptabilite.Modeles.API;
using BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta;
using BRIDATO.DiaClient.Metier.Comptabilite.ServiceCompta;
using BRIDATO.DiaClient.Metier.Comptabilite.Entites;
using BRIDATO.DiaClient.Metier.Comptabilite.Entites.API;
using BRIDATO.SQL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using BRIDATO.DiaClient.Gestion;

namespace BRIDATO.DiaClient.Metier.Comptabilite
{
    public partial class BRIDATOMetierComptabilite : BRIDATOMetier
    {

        /// <summary>
        /// Returns, for each full lettering code, the latest validation date among the entry lines
        /// that carry it, read from the history tables or the current tables.
        /// </summary>
        private List<DateValidationMaximumLettrage> GetDatesMaxsLettrages(bool historique)
        {
            List<DateValidationMaximumLettrage> result = new List<DateValidationMaximumLettrage>();
            String prefix1;
            String prefix2;
            String nomLettrage;
            String nomLettragePartiel;
            String nomDateValidation;
            String nomCode;
            // The two branches differ only in table and column names, so one query template serves
            // both the history data and the current data.
            if (historique)
            {
                prefix1 = "HISTO_LIGNE_ECRITURE";
                prefix2 = "HISTO_ECRITURE";
                nomLettrage = "HLE_LET";
                nomLettragePartiel = "HLE_LET_PARTIEL";
                nomDateValidation = "HE_DATE_VAL";
                nomCode = "HE_CODE";
            }
            else
            {
                prefix1 = "LIGNE_ECRITURE";
                prefix2 = "ECRITURE";
                nomLettrage = "LE_LET";
                nomLettragePartiel = "LE_LET_PARTIEL";
                nomDateValidation = "ECR_DATE_VAL";
                nomCode = "ECR_CODE";
            }
            // Lines with an empty lettering code, partial lettering, or a zero validation date are
            // excluded. The rest are grouped by lettering code, giving one row per code with MAX
            // of the date.
            string requete = @"SELECT " + nomLettrage + @" AS Lettrage, MAX(" + nomDateValidation + @") AS DateMax 
                FROM " + prefix1 + @" INNER JOIN " + prefix2 + @" ON " + prefix1 + "." + nomCode + " = " + prefix2 + "." + nomCode + @" 
                WHERE (" + nomLettrage + @" <> '') AND (" + nomLettragePartiel + @" = FALSE) AND (" + nomDateValidation + @" <> 0)
                GROUP BY " + nomLettrage;
            // Selects runs the query against the dossier's accounting base and fills result in
            // place, so the method returns that same list.
            _wscompta.Selects(_wscompta.NomBaseCompta(), "ECRITURE", requete, result);
            return result;
        }
         

        /// <summary>
        /// Returns the SIREN stored on the dossier object already held by this class, with no
        /// database call.
        /// </summary>
        public string GetSiren()
        {
            return dossier.DOS_SIREN;
        }

        public List<Parites> GetParites()
        {
            try
            {
                List<Parites> parites = new List<Parites>();
                // Parities are read from the base named C_COMMUN, not from the dossier base
                // returned by NomBaseCompta.
                _wscompta.Selects("C_COMMUN", "PARITES", "SELECT * FROM PARITES", parites);

                return parites;
            }
            catch (Exception ex)
            {
                // Only the message text of the caught exception goes into the new exception; the
                // original exception is not attached as its inner exception.
                throw new Exception("Impossible de récupérer les parites : " + ex.Message);
            }
        }

        /// <summary>
        /// Cleans text for an FEC line. It maps tabs and line breaks to spaces, turns every
        /// character outside caracteresAutorisesLigneFec into a space, collapses runs of spaces and
        /// trims the result. A null or empty input gives an empty string.
        /// </summary>
        public string TraiterChaineFec(string chaine)
        {
            if (string.IsNullOrEmpty(chaine))
            {
                return string.Empty;
            }
            StringBuilder builder = new StringBuilder(chaine.Length);
            foreach (char ch in chaine)
            {
                switch (ch)
                {
                    // Tab, carriage return and line feed always become a space, even if the
                    // allowed set would reject them, so line structure never leaks into a field.
                    case '\t':
                    case '\r':
                    case '\n':
                        builder.Append(' ');
                        continue;
                }

                // Any character outside caracteresAutorisesLigneFec is replaced with a space
                // rather than dropped, so the words on either side of it stay apart.
                if (caracteresAutorisesLigneFec.Contains(ch))
                {
                    builder.Append(ch);
                }
                else
                {
                    builder.Append(' ');
                }
            }

            string filtree = builder.ToString();

            // One Replace pass leaves shorter runs behind, so it repeats until no double space is
            // left. For example, "a" followed by three spaces and "b" becomes "a  b" after one
            // pass and "a b" after the second.
            while (filtree.Contains("  "))
                filtree = filtree.Replace("  ", " ");

            return filtree.Trim();
        }


        /// <summary>
        /// Loads all analytic sections. When the accounting parameter says sections are
        /// hierarchical, it returns only the first-level sections, with second and third levels
        /// attached below them; otherwise it returns the flat list.
        /// </summary>
        public List<SectionAnalytique> GetSectionsAnalytiques()
        {
            try
            {
                List<SectionAnalytique> sectionAna = new List<SectionAnalytique>();
                _wscompta.Selects(_wscompta.NomBaseCompta(), "SECTION_ANA", "SELECT * FROM SECTION_ANA", sectionAna);
                // Labels are trimmed on both sides before they are used or grouped.
                sectionAna.ForEach((sec) => sec.SEC_LIB = sec.SEC_LIB.Trim());

                // The single field read is cast straight to bool; false means hierarchical mode.
                if (!(bool)_wscompta.SelectUnChamp(_wscompta.NomBaseCompta(), "PARAMETRE_COMPTA", "SELECT PAR_ANA_NON_HIERARCHIQUE FROM PARAMETRE_COMPTA"))
                {
                    // A root section has SEC_N1 set and both SEC_N2 and SEC_N3 empty. The result
                    // is also stored in sectionAnaHierachise.
                    sectionAnaHierachise = sectionAna.Where((sec) => !string.IsNullOrEmpty(sec.SEC_N1) && string.IsNullOrEmpty(sec.SEC_N2) && string.IsNullOrEmpty(sec.SEC_N3)).ToList();
                    // Second level: SEC_N2 set, SEC_N3 empty, and the same SEC_N1 as the root.
                    sectionAnaHierachise.ForEach((sec) => sec.Sections = sectionAna.Where((s) => !string.IsNullOrEmpty(s.SEC_N2) && string.IsNullOrEmpty(s.SEC_N3) && s.SEC_N1 == sec.SEC_N1).ToList());
                    // Third level: SEC_N3 set, and SEC_N1 and SEC_N2 both match the parent chain.
                    // Sections that fit none of these shapes do not appear in the tree.
                    sectionAnaHierachise.ForEach((sec) => sec.Sections.ForEach((s) => s.Sections = sectionAna.Where((sa) => !string.IsNullOrEmpty(sa.SEC_N3) && sa.SEC_N1 == sec.SEC_N1 && sa.SEC_N2 == s.SEC_N2).ToList()));

                    return sectionAnaHierachise;
                }

                return sectionAna;
            }
            catch (Exception ex)
            {
                throw new Exception("Impossible de récupérer les sections analytiques : " + ex.Message);
            }
        }

        /// <summary>
        /// Same load and label trimming as GetSectionsAnalytiques, but it always returns the flat
        /// list and does not read the hierarchy parameter.
        /// </summary>
        public List<SectionAnalytique> GetSectionsAnalytiquesBrut()
        {
            try
            {
                List<SectionAnalytique> sectionAna = new List<SectionAnalytique>();
                _wscompta.Selects(_wscompta.NomBaseCompta(), "SECTION_ANA", "SELECT * FROM SECTION_ANA", sectionAna);
                sectionAna.ForEach((sec) => sec.SEC_LIB = sec.SEC_LIB.Trim());

                return sectionAna;
            }
            catch (Exception ex)
            {
                throw new Exception("Impossible de récupérer les sections analytiques : " + ex.Message);
            }
        }

        public List<TVA> GetCodesTVA()
        {
            // The list is loaded only while listeTva is null; afterwards every call returns the
            // same list object.
            if (listeTva == null)
            {
                try
                {

                    listeTva = new List<TVA>();
                    _wscompta.Selects(_wscompta.NomBaseCompta(), "TVA", "SELECT * FROM TVA", listeTva);
                    listeTva.ForEach((tva) =>
                    {
                        // Trailing padding is removed from the code, the label and both account
                        // columns; the optional columns are touched only when they are non-empty.
                        tva.TVA_CODE = tva.TVA_CODE.TrimEnd();
                        if (!string.IsNullOrEmpty(tva.TVA_LIB))
                            tva.TVA_LIB = tva.TVA_LIB.TrimEnd();
                        if (!string.IsNullOrEmpty(tva.TVA_CPT_COLLECTEE))
                            tva.TVA_CPT_COLLECTEE = tva.TVA_CPT_COLLECTEE.TrimEnd();
                        if (!string.IsNullOrEmpty(tva.TVA_CPT_DEDUCTIBLE))
                            tva.TVA_CPT_DEDUCTIBLE = tva.TVA_CPT_DEDUCTIBLE.TrimEnd();
                        // A validity date before 1 January 1900 is treated as unset and becomes
                        // null; a date that is already null fails the comparison and stays null.
                        if (tva.TVA_DATE_VALIDITE < new DateTime(1900, 1, 1))
                            tva.TVA_DATE_VALIDITE = null;
                    });
                }
                catch (Exception ex)
                {
                    throw new Exception("Impossible de récupérer les codes TVA : " + ex.Message);
                }
            }
            return listeTva;
        }

        /// <summary>
        /// Returns the accounts listed in CHARGE_LISTE with their COMPTE rows, stored in
        /// comptesPeriodiques after the first load.
        /// </summary>
        public List<ComptePeriodique> GetComptesPeriodiques()
        {
            if (comptesPeriodiques == null)
            {
                try
                {
                    comptesPeriodiques = new List<ComptePeriodique>();
                    // When Migre is set, CHARGE_LISTE is read inside the accounting base through a
                    // subquery; otherwise it is read from the revision base and its codes are sent
                    // in a second query.
                    if (_wscompta.Migre)
                    {
                        _wscompta.Selects(_wscompta.NomBaseCompta(), "COMPTE", "SELECT * FROM COMPTE WHERE CPT_CODE IN (SELECT CPT_CODE FROM CHARGE_LISTE)", comptesPeriodiques);
                    }
                    else
                    {
                        List<string> listeCharges = _wscompta.SelectsUnChamp(_wscompta.NomBaseRevision(), "CHARGE_LISTE", "SELECT CPT_CODE FROM CHARGE_LISTE");
                        // With no list from the revision base, the empty list already assigned to
                        // the field is returned and kept for later calls.
                        if (listeCharges == null)
                            return comptesPeriodiques;

                        // Each code is quoted and its apostrophes doubled; a null code becomes an
                        // empty string. For example, O'K becomes 'O''K'.
                        var requete = "SELECT * FROM COMPTE WHERE CPT_CODE IN (" + string.Join(", ", listeCharges.Select(c => "'" + (c ?? string.Empty).Replace("'", "''") + "'")) + ")";
                        _wscompta.Selects(_wscompta.NomBaseCompta(), "COMPTE", requete, comptesPeriodiques);
                    }

                    foreach (ComptePeriodique cp in comptesPeriodiques)
                    {
                        // Codes beginning with 6 are labelled as periodic charges and codes
                        // beginning with 7 as periodic products; any other code keeps the CPT_ORI
                        // value it was loaded with.
                        if (cp.CPT_CODE.StartsWith("6"))
                            cp.CPT_ORI = "Charges périodiques";
                        if (cp.CPT_CODE.StartsWith("7"))
                            cp.CPT_ORI = "Produits périodiques";
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("Impossible de récupérer les comptes périodiques : " + ex.Message);
                }
            }
            return comptesPeriodiques;
        }

        /// <summary>
        /// Checks a new client account and returns every rule it breaks; an empty list means it
        /// passed. A label longer than 50 characters is shortened on the given object instead of
        /// being reported.
        /// </summary>
        public List<ErreurCompte> ControlerCompteClient(BRIDATOEntiteCompteClient compte)
        {
            List<ErreurCompte> _listeErreurs = new List<ErreurCompte>();

            //Control code du compte
            if (string.IsNullOrEmpty(compte.Code))
            {
                _listeErreurs.Add(new ErreurCompte(BRIDATOEnumErreursCompte.codeObligatoire, "Le code du compte doit obligatoirement être renseigné"));
            }
            else
            {
                // The code checks are independent, so one code can produce several errors, such as
                // bad characters, a length over 13 and a missing C prefix.
                if (!regexCaracteresAutorises.IsMatch(compte.Code))
                {
                    _listeErreurs.Add(new ErreurCompte(BRIDATOEnumErreursCompte.caractereInterdit, "Le code du compte comporte des caractères interdits"));
                }
                if (compte.Code.Length > 13)
                {
                    _listeErreurs.Add(new ErreurCompte(BRIDATOEnumErreursCompte.codeTailleIncorrect, "Le code d'un compte client doit faire au maximum 13 caractères."));
                }
                if (!compte.Code.ToUpper().StartsWith("C"))
                {
                    _listeErreurs.Add(new ErreurCompte(BRIDATOEnumErreursCompte.codeIncorrect, "Le code d'un compte client doit commencer par un 'C'"));
                }
                // Reports a duplicate when CompteExiste finds the code already present.
                if (CompteExiste(compte.Code))
                {
                    _listeErreurs.Add(new ErreurCompte(BRIDATOEnumErreursCompte.compteExisteDeja, "Le compte " + compte.Code + " existe déjà"));
                }
            }


            // Contrôle cpt ref Hors taxe
            if (!string.IsNullOrEmpty(compte.CptHTAssocie))
            {
                // The root-7 rule is checked only when the reference account exists, so a missing
                // account yields one error, not two.
                if (!CompteExiste(compte.CptHTAssocie))
                {
                    _listeErreurs.Add(new ErreurCompte(BRIDATOEnumErreursCompte.compteRefInexistant, "Le compte de réference n'existe pas"));
                }
                else if (!compte.CptHTAssocie.ToUpper().StartsWith("7"))
                    _listeErreurs.Add(new ErreurCompte(BRIDATOEnumErreursCompte.compteHTIncorrect, "Le code du compte de réference doit commencer par un 7"));
            }

            //Control libellé
            if (string.IsNullOrEmpty(compte.Lib))
            {
                _listeErreurs.Add(new ErreurCompte(BRIDATOEnumErreursCompte.libelleObligatoire, "Le libellé du compte doit obligatoirement être renseigné"));
            }
            else if (compte.Lib.Length > 50)
            {
                // This changes the caller's object: a 60-character label comes back as its first
                // 50 characters and adds no error.
                compte.Lib = compte.Lib.Substring(0, 50);
            }

            //Control compte lettrable
            if (!string.IsNullOrEmpty(compte.Let))
                if (compte.Let.ToUpper() != "O" & compte.Let.ToUpper() != "N")
                {
                    // Let is optional, but when given it must be O or N, case-insensitive.
                    _listeErreurs.Add(new ErreurCompte(BRIDATOEnumErreursCompte.cptLetIncorrect, "Le champ let doit être égale à O ou N"));
                }

            // Contrôle cpt collectif client
            if (!string.IsNullOrEmpty(compte.CptCptCol))
            {
                // The collective account must begin with 41; whether it exists is checked only
                // after the prefix passes.
                if (!compte.CptCptCol.StartsWith("41"))
                {
                    _listeErreurs.Add(new ErreurCompte(BRIDATOEnumErreursCompte.compteCollectifIncorrect, "Le compte " + compte.CptCptCol + " n'est pas un compte collectif client"));
                }
                else if (!CompteExiste(compte.CptCptCol))
                {
                    _listeErreurs.Add(new ErreurCompte(BRIDATOEnumErreursCompte.compteCollectifInexistant, "Le compte collectif " + compte.CptCptCol + " n'existe pas"));
                }
            }

            // Contrôle typeTVA
            if (!string.IsNullOrEmpty(compte.TypeTVA))
            {
                // Setting a VAT type is allowed only when AutoriseModificationTypeTva accepts the
                // account code. The D or E check runs either way, so both errors can appear
                // together.
                if (!AutoriseModificationTypeTva(compte.Code))
                {
                    _listeErreurs.Add(new ErreurCompte(BRIDATOEnumErreursCompte.typeTVADefinitionInterdite, "La racine de compte ne permet pas de définir le type de TVA"));
                }
                if (compte.TypeTVA.ToUpper() != "D" & compte.TypeTVA.ToUpper() != "E")
                {
                    _listeErreurs.Add(new ErreurCompte(BRIDATOEnumErreursCompte.typeTVAInexistant, "Le champ TypeTVA doit être égale à D ou E."));
                }
            }

            return _listeErreurs;
        }

        //Retoune la liste des erreurs dans la création du compte avec la description de l'erreur.
        public List<ErreurCompte> ControlerCompteFournisseur(BRIDATOEntiteCompteFournisseur compte)
        {
            // Same rules as for a client account, except that the code must begin with F, the
            // reference account must have root 6 or 2, the collective account must begin with 40,
            // and there is no Let field.
            List<ErreurCompte> _listeErreurs = new List<ErreurCompte>();

            //Control code du compte
            if (string.IsNullOrEmpty(compte.Code))
            {
                _listeErreurs.Add(new ErreurCompte(BRIDATOEnumErreursCompte.codeObligatoire, "Le code du compte doit obligatoirement être renseigné"));
            }
            else
            {
                if (!regexCaracteresAutorises.IsMatch(compte.Code))
                {
                    _listeErreurs.Add(new ErreurCompte(BRIDATOEnumErreursCompte.caractereInterdit, "Le code du compte comporte des caractères interdits"));                    
                }
                if (compte.Code.Length > 13)
                {
                    _listeErreurs.Add(new ErreurCompte(BRIDATOEnumErreursCompte.codeTailleIncorrect, "Le code d'un compte fournisseur doit faire au maximum 13 caractères."));
                }
                if (!compte.Code.ToUpper().StartsWith("F"))
                {
                    _listeErreurs.Add(new ErreurCompte(BRIDATOEnumErreursCompte.codeIncorrect, "Le code du compte fournisseur doit commencer par un 'F'"));
                }
                if (CompteExiste(compte.Code))
                {
                    _listeErreurs.Add(new ErreurCompte(BRIDATOEnumErreursCompte.compteExisteDeja, "Le compte " + compte.Code + " existe déjà"));
                }
            }

            //Control libellé
            if (string.IsNullOrEmpty(compte.Lib))
            {
                _listeErreurs.Add(new ErreurCompte(BRIDATOEnumErreursCompte.libelleObligatoire, "Le libellé du compte doit obligatoirement être renseigné"));
            }
            else if (compte.Lib.Length > 50)
            {
                compte.Lib = compte.Lib.Substring(0, 50);
            }

            
            // Contrôle cpt ref Hors taxe
            if (!string.IsNullOrEmpty(compte.CptHTAssocie))
            {
                if (!CompteExiste(compte.CptHTAssocie))
                {
                    // A reference account that does not exist is reported once; its root is
                    // checked only when it exists.
                    _listeErreurs.Add(new ErreurCompte(BRIDATOEnumErreursCompte.compteRefInexistant, "Le compte de réference n'existe pas"));
                }
                else if (!compte.CptHTAssocie.ToUpper().StartsWith("6") & (!compte.CptHTAssocie.ToUpper().StartsWith("2")))
                    _listeErreurs.Add(new ErreurCompte(BRIDATOEnumErreursCompte.compteHTIncorrect, "Le code du compte de réference doit avoir pour racine 6 ou 2"));
            }

            // Contrôle cpt collectif fournisseur
            if (!string.IsNullOrEmpty(compte.CptCptCol))
            {
                // The collective account must begin with 40; whether it exists is checked only
                // after the prefix passes.
                if (!compte.CptCptCol.StartsWith("40"))
                {
                    _listeErreurs.Add(new ErreurCompte(BRIDATOEnumErreursCompte.compteCollectifIncorrect, "Le compte " + compte.CptCptCol + " n'est pas un compte collectif fournisseur"));
                }
                else if (!CompteExiste(compte.CptCptCol))
                {
                    _listeErreurs.Add(new ErreurCompte(BRIDATOEnumErreursCompte.compteCollectifInexistant, "Le compte collectif " + compte.CptCptCol + " n'existe pas"));
                }
            }

            // Contrôle typeTVA
            if (!string.IsNullOrEmpty(compte.TypeTVA))
            {
                // As for clients, a refused account root and a VAT type other than D or E are
                // reported separately.
                if (!AutoriseModificationTypeTva(compte.Code))
                {
                    _listeErreurs.Add(new ErreurCompte(BRIDATOEnumErreursCompte.typeTVADefinitionInterdite, "La racine de compte ne permet pas de définir le type de TVA"));
                }
                if (compte.TypeTVA.ToUpper() != "D" & compte.TypeTVA.ToUpper() != "E")
                {
                    _listeErreurs.Add(new ErreurCompte(BRIDATOEnumErreursCompte.typeTVAInexistant, "Le champ TypeTVA doit être égale à D ou E."));
                }
            }

            // All errors found are returned together; callers decide what to do from the error
            // codes carried by each ErreurCompte.
            return _listeErreurs;
        }

    }
}

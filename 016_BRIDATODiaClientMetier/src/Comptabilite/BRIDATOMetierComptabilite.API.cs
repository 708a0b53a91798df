/*
 * Validates incoming account entities and ledger or journal filters, creates general, client and
 * supplier accounts, and reads accounting data through _wscompta with results kept in instance
 * fields. The Controler methods and the Generer methods report problems as lists of error objects
 * instead of throwing, while the lookup helpers rethrow failures as a new Exception whose message
 * names what could not be read. ControlerCompteGeneral also edits the entity it checks by padding
 * the code and cutting the label, and GenererCompteGeneral does no checks of its own, so these
 * edits reach the database only when the same entity is validated and then generated. The fields
 * compte, dossier, balances, parametreCompta, cabinetParametre and planClassement stay set after a
 * call, so later calls on the same instance can skip the query.
 */
using BRIDATO.DiaClient.Metier.Comptabilite.Entites.API;
using BRIDATO.DiaClient.Metier.Comptabilite.Modeles.API;
using BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta;
using BRIDATO.SQL;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using BRIDATO.DiaClient.Metier.Comptabilite.Enums.Compta;
using BRIDATO.DiaClient.Metier.Comptabilite.Enums.API;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Metier.Comptabilite
{
    public partial class BRIDATOMetierComptabilite : BRIDATOMetier
    {
        #region Controles

        /// <summary>
        /// Permet de controler les données d'un compte général contenu dans une entité
        /// </summary>
        /// <param name="entiteCompte">Entité de compte général</param>
        /// <returns>Liste d'erreurs</returns>
        public List<ErreurCompte> ControlerCompteGeneral(BRIDATOEntiteCompteGeneral entiteCompte)
        {
            // Checks run one after another and add to this list instead of stopping at the first
            // problem, so a caller receives every issue at once; an empty list means the entity
            // passed.
            var erreurs = new List<ErreurCompte>();

            // When the code is missing, every code-based check below is skipped, but the label,
            // lettering, VAT and collective-account checks still run.
            if (string.IsNullOrEmpty(entiteCompte.Code))
                erreurs.Add(new ErreurCompte(BRIDATOEnumErreursCompte.codeObligatoire, "Le code du compte doit obligatoirement être renseigné"));
            else
            {
                // The code must match regexCaracteresAutorises, a pattern held elsewhere in the
                // class; a failure is recorded, but the length and existence checks below still
                // run on the same code.
                if (!regexCaracteresAutorises.IsMatch(entiteCompte.Code))
                    erreurs.Add(new ErreurCompte(BRIDATOEnumErreursCompte.caractereInterdit, "Le code du compte comporte des caractères interdits"));

                // A configured length of 0 means a fixed limit of 12 characters is used and no
                // padding happens; otherwise the configured length is both the maximum and the
                // padding target.
                if (GetLongueurCompte() == 0)
                {
                    // Worked example with a configured length of 8: "411" is all digits and
                    // becomes "41100000", "4110000000" is too long and is reported without
                    // padding, and "401AB" is kept as is because it contains letters.
                    if (entiteCompte.Code.Length > 12)
                        erreurs.Add(new ErreurCompte(BRIDATOEnumErreursCompte.codeTailleIncorrect, "Le code du compte ne peut pas dépasser 12 caractères"));
                }
                else if (entiteCompte.Code.Length > GetLongueurCompte())
                    erreurs.Add(new ErreurCompte(BRIDATOEnumErreursCompte.codeTailleIncorrect, $"Le code du compte doit faire au maximum {GetLongueurCompte()} caractères"));
                else if (entiteCompte.Code.All(char.IsDigit))    //Si le code du compte est composé uniquement de chiffres il faut rajouter des 0 à la fin
                    entiteCompte.Code = entiteCompte.Code.PadRight(GetLongueurCompte(), '0');

                //Le code du compte ne doit pas commencer par F ou C
                if (entiteCompte.Code.ToUpper().StartsWith("F") || entiteCompte.Code.ToUpper().StartsWith("C"))
                    erreurs.Add(new ErreurCompte(BRIDATOEnumErreursCompte.codeIncorrect, "Impossible d'ajouter un compte général avec un code de compte client ou fournisseur"));

                // The existence lookup uses the code after any zero padding, so "411" is searched
                // as "41100000" when the length is 8.
                if (CompteExiste(entiteCompte.Code))
                    erreurs.Add(new ErreurCompte(BRIDATOEnumErreursCompte.compteExisteDeja, $"Le compte {entiteCompte.Code} existe déjà"));


                //Il ne peut pas y avoir 2 caractères consécutifs indentiques, exemple : VV
                if (new Regex(controleCompte2emeCaractere).IsMatch(entiteCompte.Code.ToUpper()))
                    erreurs.Add(new ErreurCompte(BRIDATOEnumErreursCompte.codeIncorrect, "Le code du compte comporte une erreur sur le premier et le deuxième caractère"));
            }

            //Il faut que le libellé soit renseigné
            if (string.IsNullOrEmpty(entiteCompte.Lib))
                erreurs.Add(new ErreurCompte(BRIDATOEnumErreursCompte.libelleObligatoire, "Le libellé du compte doit obligatoirement être renseigné"));
            else if (entiteCompte.Lib.Length > 50)
                entiteCompte.Lib = entiteCompte.Lib.Substring(0, 50);   //si le libellé dépasse 50 caractères on le tronque

            //Lettrage : doit être égal à N ou O
            if (!string.IsNullOrEmpty(entiteCompte.Let) && entiteCompte.Let.ToUpper() != "O" && entiteCompte.Let.ToUpper() != "N")
                erreurs.Add(new ErreurCompte(BRIDATOEnumErreursCompte.cptLetIncorrect, "Le champ let doit être égale à O ou N"));

            // A VAT code is optional, and only a code that is filled in and unknown to
            // CodeTVAExiste produces an error.
            if (!string.IsNullOrEmpty(entiteCompte.CodeTva) & !CodeTVAExiste(entiteCompte.CodeTva))
                erreurs.Add(new ErreurCompte(BRIDATOEnumErreursCompte.codeTVAInexistant, "Ce code TVA n'existe pas"));

            // The collective account is checked with the same CompteExiste lookup used for the
            // account code itself.
            if (!string.IsNullOrEmpty(entiteCompte.CptCptCol) & !CompteExiste(entiteCompte.CptCptCol))
                erreurs.Add(new ErreurCompte(BRIDATOEnumErreursCompte.compteCollectifInexistant, $"Le compte collectif {entiteCompte.CptCptCol} n'existe pas"));


            // le type de TVA doit être un D ou un E, on autorise le type de TVA que sur la racine de compte
            if (!string.IsNullOrEmpty(entiteCompte.TypeTVA))
            {
                // Both VAT-type errors can be reported for the same entity: the account root may
                // refuse a VAT type, and the value may also be something other than D or E (case
                // ignored).
                if (!AutoriseModificationTypeTva(entiteCompte.Code))
                    erreurs.Add(new ErreurCompte(BRIDATOEnumErreursCompte.typeTVADefinitionInterdite, "La racine de compte ne permet pas de définir le type de TVA"));

                if (entiteCompte.TypeTVA.ToUpper() != "D" && entiteCompte.TypeTVA.ToUpper() != "E")
                    erreurs.Add(new ErreurCompte(BRIDATOEnumErreursCompte.typeTVAInexistant, "Le champ TypeTVA doit être égale à D ou E."));
            }


            // By this point the entity may already carry a padded code and a label cut to 50
            // characters, even when errors are returned.
            return erreurs;
        }

        /// <summary>
        /// Permet de controler les données d'un filtre pour les grands livres/journal
        /// </summary>
        /// <param name="filtre">Filtre de grand livre ou journal</param>
        /// <param name="type">Type de grand livre</param>
        /// <returns>Liste d'erreurs du filtre</returns>
        public List<ErreurFiltreGrandLivre> ControlerGrandLivre(FiltreGrandsLivresBase filtre, TypeGrandLivre type)
        {
            // The bound checks apply only to the client, supplier and general ledger types; any
            // other type goes straight to the date checks.
            var erreurs = new List<ErreurFiltreGrandLivre>();

            #region Controle des bornes sur les comptes
            if(type == TypeGrandLivre.Clients || type == TypeGrandLivre.Fournisseurs || type == TypeGrandLivre.Generaux)
            {
                // The filter must be the subtype that carries account bounds; if it is not, the
                // method returns this single error at once and the date checks are not run.
                if (!(filtre is FiltreGrandsLivresAvecCompte filtreAvecCompte))
                {
                    erreurs.Add(new ErreurFiltreGrandLivre(BRIDATOEnumErreursGrandLivre.comptesIncorrects, "Les bornes de comptes sont obligatoires pour cette méthode !"));
                    return erreurs;
                }

                var cptDebut = filtreAvecCompte.CptDebut;
                var cptFin = filtreAvecCompte.CptFin;

                if (type == TypeGrandLivre.Clients || type == TypeGrandLivre.Fournisseurs)
                {
                    // The first letter of the enum name is the letter both bounds must start with.
                    // For Clients that is 'C' and for Fournisseurs 'F', so a range "F0001" to
                    // "F9999" passes for Fournisseurs and "401000" to "F9999" fails. Renaming
                    // either enum member changes this rule.
                    var lettreBorneInvalide = type.ToString()[0];
                    // Either bound being empty fails the check, as does a first letter that
                    // differs from the required one.
                    if (string.IsNullOrEmpty(cptDebut) || string.IsNullOrEmpty(cptFin) || cptDebut[0] != lettreBorneInvalide || cptFin[0] != lettreBorneInvalide)
                        erreurs.Add(new ErreurFiltreGrandLivre(BRIDATOEnumErreursGrandLivre.comptesIncorrects, $"Comptes incorrects pour cette méthode !"));
                }

                if (type == TypeGrandLivre.Generaux)
                {
                    // General ledgers need both bounds to start with a digit, so "401000" to
                    // "409999" passes while "F0001" to "F9999" fails.
                    if (string.IsNullOrEmpty(cptDebut) || string.IsNullOrEmpty(cptFin) || !char.IsDigit(cptDebut[0]) || !char.IsDigit(cptFin[0]))
                        erreurs.Add(new ErreurFiltreGrandLivre(BRIDATOEnumErreursGrandLivre.comptesIncorrects, $"Comptes incorrects pour cette méthode !"));
                }
            }
            #endregion

            var dateInferieureDateOuverture = false;
            // DateExerciceValide decides whether the start and end dates are acceptable for the
            // accounting year, and any rejection produces one datesIncorrects error.
            if (!DateExerciceValide(filtre.DateDebut, filtre.DateFin, ref dateInferieureDateOuverture))
                erreurs.Add(new ErreurFiltreGrandLivre(BRIDATOEnumErreursGrandLivre.datesIncorrects, "Les dates sont incorrectes !"));

            // The modification-date range is checked only when both ends are given, and only the
            // day is compared, so two times on the same day always pass.
            if(filtre.DateDebutModificationEcriture != null && filtre.DateFinModificationEcriture != null)
            {
                if (filtre.DateDebutModificationEcriture.Value.Date > filtre.DateFinModificationEcriture.Value.Date)
                    erreurs.Add(new ErreurFiltreGrandLivre(BRIDATOEnumErreursGrandLivre.datesIncorrects, $"Les dates de modification des écritures sont incorrectes !"));
            }
            return erreurs;
        }


        /// <summary>
        /// Permet de controler les données d'un filtre pour les grands livres/journal
        /// </summary>
        /// <param name="filtre">Filtre de grand livre ou journal</param>
        /// <param name="type">Type de grand livre</param>
        /// <returns>Liste d'erreurs du filtre</returns>
        public List<ErreurFiltreGrandLivre> ControlerGrandLivreV2(Modeles.Donnee.Compta.V2.FiltreGrandsLivresBaseV2 filtre, TypeGrandLivre type)
        {
            // The same rules as ControlerGrandLivre, applied to the V2 filter types; a change to
            // one set of rules has to be copied to the other by hand.
            var erreurs = new List<ErreurFiltreGrandLivre>();

            #region Controle des bornes sur les comptes
            if (type == TypeGrandLivre.Clients || type == TypeGrandLivre.Fournisseurs || type == TypeGrandLivre.Generaux)
            {
                // A V2 filter without bounds ends validation here with one error, and the dates
                // are not checked.
                if (!(filtre is FiltreGrandsLivresAvecCompteV2 filtreAvecCompte))
                {
                    erreurs.Add(new ErreurFiltreGrandLivre(BRIDATOEnumErreursGrandLivre.comptesIncorrects, "Les bornes de comptes sont obligatoires pour cette méthode !"));
                    return erreurs;
                }

                var cptDebut = filtreAvecCompte.CptDebut;
                var cptFin = filtreAvecCompte.CptFin;

                if (type == TypeGrandLivre.Clients || type == TypeGrandLivre.Fournisseurs)
                {
                    // The letter taken from the enum name is compared with exact case, so a bound
                    // written as "f0001" fails for suppliers.
                    var lettreBorneInvalide = type.ToString()[0];
                    if (string.IsNullOrEmpty(cptDebut) || string.IsNullOrEmpty(cptFin) || cptDebut[0] != lettreBorneInvalide || cptFin[0] != lettreBorneInvalide)
                        erreurs.Add(new ErreurFiltreGrandLivre(BRIDATOEnumErreursGrandLivre.comptesIncorrects, $"Comptes incorrects pour cette méthode !"));
                }

                if (type == TypeGrandLivre.Generaux)
                {
                    // Only the first character of each bound is checked, so "4ABC" counts as a
                    // valid start for a general ledger.
                    if (string.IsNullOrEmpty(cptDebut) || string.IsNullOrEmpty(cptFin) || !char.IsDigit(cptDebut[0]) || !char.IsDigit(cptFin[0]))
                        erreurs.Add(new ErreurFiltreGrandLivre(BRIDATOEnumErreursGrandLivre.comptesIncorrects, $"Comptes incorrects pour cette méthode !"));
                }
            }
            #endregion

            var dateInferieureDateOuverture = false;
            // The flag passed by ref is initialised here only because DateExerciceValide requires
            // it.
            if (!DateExerciceValide(filtre.DateDebut, filtre.DateFin, ref dateInferieureDateOuverture))
                erreurs.Add(new ErreurFiltreGrandLivre(BRIDATOEnumErreursGrandLivre.datesIncorrects, "Les dates sont incorrectes !"));

            if (filtre.DateDebutModificationEcriture != null && filtre.DateFinModificationEcriture != null)
            {
                // Equal days pass; only a start day after the end day is rejected.
                if (filtre.DateDebutModificationEcriture.Value.Date > filtre.DateFinModificationEcriture.Value.Date)
                    erreurs.Add(new ErreurFiltreGrandLivre(BRIDATOEnumErreursGrandLivre.datesIncorrects, $"Les dates de modification des écritures sont incorrectes !"));
            }
            return erreurs;
        }

        #endregion

        #region Generer

        /// <summary>
        /// Permet de générer un compte général dans la comptabilité
        /// </summary>
        /// <param name="entiteCompte">Entité d'un compte général</param>
        /// <returns>Liste des erreurs de génération</returns>
        public List<ErreurCompte> GenererCompteGeneral(BRIDATOEntiteCompteGeneral entiteCompte)
        {
            // Any exception from any step below becomes a single generationCompte error carrying
            // the exception message, and nothing is rethrown to the caller.
            List<ErreurCompte> erreurs = new List<ErreurCompte>();

            try
            {

                // The row to insert is built from the entity as passed, so validation edits such
                // as code padding must already have been applied.
                CompteGeneral compte = new CompteGeneral(entiteCompte);

                // CPT_ANA is "O" when ActiverAnalytiqueParTypeDeCompte accepts this code and the
                // entity's Analytique value, and null otherwise.
                compte.CPT_ANA = ActiverAnalytiqueParTypeDeCompte(compte.CPT_CODE, entiteCompte.Analytique) ? "O" : null;

                // The account row goes into the COMPTE table of the accounting base named by
                // NomBaseCompta before the balance row is created for the same code.
                _wscompta.Insert(_wscompta.NomBaseCompta(), "COMPTE", compte);

                // _icompte is optional; when it is null, the mirror step is skipped and only the
                // database insert happens.
                _icompte?.synchronisationCompteGeneralICompte(compte);

                // The cycle root found for the account code is stored as CYC_CODE on the new
                // balance row.
                string racineCycle = TrouverRacineCycle(compte.CPT_CODE);

                // Category "G" marks a general account; the client and supplier methods write "C"
                // and "F" in the same field.
                Balance balance = new Balance()
                {
                    CPT_CODE = compte.CPT_CODE,
                    CYC_CODE = racineCycle,
                    CPT_CATEG = "G",
                };

                // The balance row is inserted only when every earlier step succeeded, since any
                // exception jumps straight to the catch.
                _wscompta.Insert(_wscompta.NomBaseCompta(), "BALANCE", balance);

                _icompte?.synchronisationBalanceICompte(balance);
            }
            catch (Exception ex)
            {
                erreurs.Add(new ErreurCompte(BRIDATOEnumErreursCompte.generationCompte, ex.Message));
            }

            return erreurs;
        }

        /// <summary>
        /// Permet de générer un compte client dans la comptabilité
        /// </summary>
        /// <param name="entiteCompte">Entité d'un compte client</param>
        /// <returns>Liste des erreurs de génération</returns>
        public List<ErreurCompte> GenererCompteClient(BRIDATOEntiteCompteClient entiteCompte)
        {
            // Follows GenererCompteGeneral but also inserts a TIERS row and uses balance category
            // "C".
            List<ErreurCompte> erreurs = new List<ErreurCompte>();

            try
            {
                // EnrCompteClient may carry a Tiers object built from the entity, and that object
                // decides whether a TIERS row is written.
                EnrCompteClient compte = new EnrCompteClient(entiteCompte);

                compte.CPT_ANA = ActiverAnalytiqueParTypeDeCompte(compte.CPT_CODE, entiteCompte.Analytique) ? "O" : null;

                _wscompta.Insert(_wscompta.NomBaseCompta(), "COMPTE", compte);

                _icompte?.synchronisationCompteClientICompte(compte);

                // The TIERS row is written after the account insert and the _icompte mirror, and
                // only when the record carries a Tiers object.
                if (compte.Tiers != null)
                    _wscompta.Insert(_wscompta.NomBaseCompta(), "TIERS", compte.Tiers);

                string racineCycle = TrouverRacineCycle(compte.CPT_CODE);

                // Category "C" identifies a client balance row.
                Balance balance = new Balance()
                {
                    CPT_CODE = compte.CPT_CODE,
                    CYC_CODE = racineCycle,
                    CPT_CATEG = "C",
                };

                _wscompta.Insert(_wscompta.NomBaseCompta(), "BALANCE", balance);

                _icompte?.synchronisationBalanceICompte(balance);
            }
            catch (Exception ex)
            {
                erreurs.Add(new ErreurCompte(BRIDATOEnumErreursCompte.generationCompte, ex.Message));
            }

            return erreurs;
        }

        /// <summary>
        /// Permet de générer un compte fournisseur dans la comptabilité
        /// </summary>
        /// <param name="entiteCompte">Entité d'un compte Fournisseur</param>
        /// <returns>Liste des erreurs de génération</returns>
        public List<ErreurCompte> GenererCompteFournisseur(BRIDATOEntiteCompteFournisseur entiteCompte)
        {
            // Matches GenererCompteClient step for step, with a CompteFournisseur record and
            // balance category "F".
            List<ErreurCompte> erreurs = new List<ErreurCompte>();

            try
            {
                CompteFournisseur compte = new CompteFournisseur(entiteCompte);

                compte.CPT_ANA = ActiverAnalytiqueParTypeDeCompte(compte.CPT_CODE, entiteCompte.Analytique) ? "O" : null;

                _wscompta.Insert(_wscompta.NomBaseCompta(), "COMPTE", compte);

                _icompte?.synchronisationCompteFournisseurICompte(compte);

                // The supplier third-party row is optional in the same way as for clients.
                if (compte.Tiers != null)
                    _wscompta.Insert(_wscompta.NomBaseCompta(), "TIERS", compte.Tiers);

                string racineCycle = TrouverRacineCycle(compte.CPT_CODE);

                // Category "F" identifies a supplier balance row.
                Balance balance = new Balance()
                {
                    CPT_CODE = compte.CPT_CODE,
                    CYC_CODE = racineCycle,
                    CPT_CATEG = "F",
                };

                _wscompta.Insert(_wscompta.NomBaseCompta(), "BALANCE", balance);
                _icompte?.synchronisationBalanceICompte(balance);
            }
            catch (Exception ex)
            {
                erreurs.Add(new ErreurCompte(BRIDATOEnumErreursCompte.generationCompte, ex.Message));
            }

            return erreurs;
        }




        #endregion


        #region Methodes privees

        /// <summary>
        /// Permet de récupérer un compte depuis son nom
        /// </summary>
        /// <param name="nomCompte">Nom du compte</param>
        /// <param name="webService">Instance du webservice de la compta</param>
        /// <returns></returns>
        private CompteComptable GetCompte(string nomCompte, ServiceCompta.BRIDATOWebServiceCompta webService = null)
        {
            // Without a webService, each call runs a new query into a new object and nothing is
            // cached; with one, the result is kept in the compte field.
            try
            {
                if (webService == null)
                {
                    var resultat = new CompteComptable();
                    _wscompta.Select(_wscompta.NomBaseCompta(), "COMPTE", "CPT_CODE", nomCompte, resultat);
                    return resultat;
                }

                // The kept account is reused only while its CPT_CODE equals the requested name, so
                // asking for "401000" twice queries once, and then asking for "411000" replaces
                // it.
                if (compte == null || compte.CPT_CODE != nomCompte)
                {
                    compte = new CompteComptable();
                    // The base name still comes from _wscompta even when the query itself goes
                    // through the supplied service.
                    webService.Select(_wscompta.NomBaseCompta(), "COMPTE", "CPT_CODE", nomCompte, compte);
                }
                return compte;
            }
            catch (Exception ex)
            {
                // The new exception copies only the message text, and the original exception is
                // not attached as an inner exception.
                throw new Exception("Impossible de récupérer le compte " + nomCompte + " : " + ex.Message);
            }
        }

        public EnrDossierCompta GetDossier(ServiceCompta.BRIDATOWebServiceCompta webService = null)
        {
            try
            {
                // The dossier is read once per instance; after that, the stored record is returned
                // whatever service is passed.
                if (dossier == null)
                {
                    dossier = new EnrDossierCompta();

                    // Single quotes in the folder code are doubled so the value fits inside the
                    // quoted SQL literal, for example O'X becomes 'O''X'.
                    if (webService == null)
                        _wscompta.Select("C_COMMUN", "DOSSIER", "SELECT * FROM DOSSIER WHERE DOS_CODE = '" + _codeDossier?.Replace("'", "''") + "'", dossier);
                    else
                        webService.Select("C_COMMUN", "DOSSIER", "SELECT * FROM DOSSIER WHERE DOS_CODE = '" + _codeDossier?.Replace("'", "''") + "'", dossier);
                }

                return dossier;
            }
            catch (Exception ex)
            {
                throw new Exception("Impossible de récupérer les informations du dossier : " + ex.Message);
            }
        }

        public Dictionary<string, string> RecupererDateExerciceDeFin(string[] codesDossiers)
        {
            try
            {
                // A null or empty array returns an empty dictionary without running any query.
                if (codesDossiers == null || !codesDossiers.Any())
                    return new Dictionary<string, string>();

                #region Construction de la condition Where, exemple: DOS_CODE IN ('DOS1', 'DOS2')
                BRIDATOChaineSQL sql = new BRIDATOChaineSQL(cnx);
                var conditionWhere = sql.construitConditionIn(codesDossiers, "DOS_CODE");
                #endregion

                // Requête personnalisée de sélection des dossiers
                List<EnrDossierCompta> dossiers = new List<EnrDossierCompta>();
                // Codes with no matching row are simply missing from the returned dictionary.
                _wscompta.Selects("C_COMMUN", "DOSSIER", $"SELECT * FROM DOSSIER WHERE {conditionWhere}", dossiers);

                // Grouping by DOS_CODE keeps ToDictionary from throwing when the same code comes
                // back more than once, and the first row of each group is used; the "/" in the
                // format is the culture's date separator, so the text depends on the current
                // culture.
                return dossiers.GroupBy(x => x.DOS_CODE)
                               .ToDictionary(x => x.Key, x => x.First().DOS_FIN_EX0.ToString("MM/yyyy"));
            }
            catch (Exception ex)
            {
                throw new Exception("Impossible de récupérer les dossiers : " + ex.Message);
            }
        }

        /// <summary>
        /// Permet de récupérer une balance depuis un nom de compte
        /// </summary>
        /// <param name="nomCompte">Nom du compte</param>
        /// <param name="webService">Instance du service web si l'appel est fait depuis BRIDATOCloudComptabilité - null dans le cas contraire</param>
        /// <returns></returns>
        private Balance GetBalance(string nomCompte, ServiceCompta.BRIDATOWebServiceCompta webService = null)
        {
            try
            {
                // The balances dictionary caches one Balance per account name for the life of the
                // instance, whichever service did the reading.
                if (!balances.TryGetValue(nomCompte, out Balance resultat))
                {
                    resultat = new Balance();
                    if (webService == null)
                    {
                        _wscompta.Select(_wscompta.NomBaseCompta(), "BALANCE", "CPT_CODE", nomCompte, resultat);
                    }
                    else
                    {
                        webService.Select(_wscompta.NomBaseCompta(), "BALANCE", "CPT_CODE", nomCompte, resultat);
                    }

                    // The entry is stored only after Select returns, so a failed read is not
                    // cached and the next call tries again.
                    balances[nomCompte] = resultat;
                }


                return resultat;
            }
            catch (Exception ex)
            {
                // Unlike the other helpers, this wrap keeps the original exception as the inner
                // exception.
                throw new Exception("Impossible de récupérer la balance du compte " + nomCompte + " : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Récupère les paramètres comptable de _codeDossier
        /// </summary>
        public ParametreCompta GetParametreCompta(ServiceCompta.BRIDATOWebServiceCompta webService = null)
        {
            try
            {
                // Once one parameter row has been chosen, it is returned on every later call
                // without querying again.
                if (parametreCompta != null)
                    return this.parametreCompta;

                // The choice depends on the row count: no rows is an error, a single row must have
                // PAR_CABDOS filled in, and with several rows exactly one must have PAR_CABDOS
                // empty.
                List<ParametreCompta> lParametreCompta = new List<ParametreCompta>();

                // Toujours null sauf si l'appel est fait du cloud
                if (webService == null)
                    _wscompta.Selects(_wscompta.NomBaseCompta(), "PARAMETRE_COMPTA", "SELECT * FROM PARAMETRE_COMPTA", lParametreCompta);
                else
                    webService.Selects(_wscompta.NomBaseCompta(), "PARAMETRE_COMPTA", "SELECT * FROM PARAMETRE_COMPTA", lParametreCompta);

                #region Vérification que les paramètres comptables ont bien été trouvés

                // Test si aucun paramètre comptable trouvé
                if (lParametreCompta.Count == 0)
                    throw new Exception("Impossible de récupérer les paramètres de comptabilité.");

                // Si qu'un seul paramètre comptable
                if (lParametreCompta.Count == 1)
                {
                    // Si le code maîtrise d'emploi du paramètre comptable n'est pas renseigné
                    if (string.IsNullOrEmpty(lParametreCompta[0].PAR_CABDOS))
                        throw new Exception("Les paramètres de comptabilité sont invalides.");

                    // With a single row, that row is cached and returned.
                    this.parametreCompta = lParametreCompta[0];
                    return this.parametreCompta;
                }
                else
                {
                    // On cherche les paramètres comptables corrects avec le code maîtrise d'emploi à null.
                    List<ParametreCompta> LPCCorrects = lParametreCompta.Where(p => string.IsNullOrEmpty(p.PAR_CABDOS)).ToList();

                    // For example, three rows where two have PAR_CABDOS set and one is empty
                    // select the empty one, while zero or two empty rows throw.
                    if (LPCCorrects.Count != 1)
                        throw new Exception("Plusieurs paramètres comptables valides trouvés, situation anormale.");

                    this.parametreCompta = LPCCorrects[0];
                    return parametreCompta;
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Errors thrown inside the try, including the row-count checks, come out again
                // here with this prefix added, and only their message text is kept.
                throw new Exception("Impossible de récupérer les paramètres de comptabilité : " + ex.Message);
            }
        }

        /// <summary>
        /// Récupère les paramètres comptable du cabinet passé en paramètre
        /// </summary>
        private CabinetParametre GetCabinetParametre(string codeCabinet)
        {
            try
            {
                // Only one cabinet is cached at a time, keyed by CAB_CODE, so changing the
                // requested cabinet replaces the stored record.
                if (cabinetParametre == null || cabinetParametre.CAB_CODE != codeCabinet)
                {
                    cabinetParametre = new CabinetParametre();
                    // This lookup always reads the C_COMPTA base through _wscompta and has no
                    // option to use another service.
                    _wscompta.Select("C_COMPTA", "CABINET_PARAMETRE", "CAB_CODE", codeCabinet, cabinetParametre);
                }
                return cabinetParametre;
            }
            catch (Exception ex)
            {
                throw new Exception("Impossible de récupérer les paramètres du cabinet " + codeCabinet + " : " + ex.Message);
            }
        }

        /// <summary>
        /// Récupère le plan de classement d'une fonction
        /// </summary>
        private PlanClassement GetPlanClassement(string codeFonction)
        {
            try
            {
                
                // A one-entry cache keyed by FONC_CODE, which works the same way as the cabinet
                // lookup.
                if (planClassement == null || planClassement.FONC_CODE != codeFonction)
                {
                    planClassement = new PlanClassement();
                    // Plan rows are read from the C_COMMUN base, the same base that holds the
                    // folder records.
                    _wscompta.Select("C_COMMUN", "PLAN_CLASSEMENT", "FONC_CODE", codeFonction, planClassement);
                }

                return planClassement;
            }
            catch (Exception ex)
            {
                throw new Exception("Impossible de récupérer le plan de classement pour la fonction " + codeFonction + " : " + ex.Message);
            }
        }

        public List<BRIDATOEntiteCompteCollectif> GetCompteCollectifs()
        {
            // Only accounts flagged CPT_COL are returned, with CPT_CODE mapped to Code and CPT_LIB
            // to Intitule.
            List<BRIDATOEntiteCompteCollectif> lResultat = new List<BRIDATOEntiteCompteCollectif>();

            try
            {
                _wscompta.Selects(_wscompta.NomBaseCompta(), "COMPTE", "SELECT CPT_CODE AS Code, CPT_LIB AS Intitule FROM COMPTE WHERE CPT_COL = TRUE", lResultat);

                // Each code is split at its first space: the part before it is cut to at most 5
                // characters and becomes Code, and the rest becomes Nom; Intitule is left
                // unchanged.
                for (int i = 0; i < lResultat.Count; i++)
                {
                    var compte = lResultat[i].Code;
                    int indexEspace = compte.IndexOf(' ');
                    // For example, "40100 Fournisseurs divers" gives Code "40100" and Nom
                    // "Fournisseurs divers", while "4110000000" with no space gives Code "41100"
                    // and an empty Nom.
                    lResultat[i].Code = lResultat[i].Code.Substring(0, Math.Min(5, indexEspace != -1 ? indexEspace : lResultat[i].Code.Length));
                    lResultat[i].Nom = indexEspace != -1 ? compte.Substring(indexEspace + 1) : "";
                }

                return lResultat;
            }
            catch (Exception ex)
            {
                // A row with a null code fails at IndexOf, and that failure also surfaces through
                // this wrapped exception.
                throw new Exception("Impossible de récupérer les comptes collectifs : " + ex.Message);
            }
        }

        #endregion
    }
}

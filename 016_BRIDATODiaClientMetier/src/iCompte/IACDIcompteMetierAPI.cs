#region NameSpace

using BRIDATO.ICompte.Gestion.Entites.API;
using BRIDATO.ICompte.Gestion.Entites.Dossier;
using System;
#endregion


namespace BRIDATO.DiaClient.Metier.iCompte
{
    /// <summary>
    /// Read-only reporting surface over one client file: lists of fiscal years and accounts,
    /// general ledgers, trial balances, VAT totals, entry counts and journal printouts. Every
    /// report comes back as an array of API entities, so callers can index and count results
    /// without further conversion.
    /// </summary>
    public interface IACDIcompteMetierAPI
    {
        /// <summary>
        /// Fiscal years of the file. Other reports take their periods as plain dates, so a caller
        /// can use the bounds of one of these years to keep a request inside a single year.
        /// </summary>
        APIExercicesEntite[] APIExercices();

        /// <summary>
        /// Comptes Clients.
        /// </summary>
        APICompteEntite[] APIComptesClients();

        /// <summary>
        /// Comptes Fournisseurs.
        /// </summary>
        APICompteEntite[] APIComptesFournisseurs();

        /// <summary>
        /// Comptes Généraux.
        /// </summary>
        APICompteEntite[] APIComptesGeneraux();

        /// <summary>
        /// Génère la liste des écritures du grand livre.<br></br>
        /// Priorité:<br></br>
        /// 1. Recherche par Id Ecritures et/ou Id Lignes d'écritures (remplace les autres critéres + affichage Lettrage des lignes d'écritures trouvées)<br></br>
        /// 2. Recherche par Compte/Dates (Dates/Lettrage peuvent être vide -> pas de prise en compte)<br></br>
        /// Si DateDebutModification et/ou DateFinModification sont non null => les dates sont fonction des dates de modifications des écritures.<br></br>
        /// Dictionnaire: CodeISp car =>(ex: CHF vers F CH, eur => EUR, USD => USD,...), les paragraphes vont tenter un match avec le libellé  du candidat=> comparaison avec les codes ISO 3 lettres. En bd les CodeIso doivent être en minuscules.<br></br>
        /// </summary>
        /// <returns> BRIDATO.ICompte.Gestion.Entites.API.APIGrandLivreEntite </returns>
        APIGrandLivreEntite[] APIGrandLivreClients(string CptDebut = null, string CptFin = null, DateTime DateDebut = default, DateTime DateFin = default,
                                          char Lettrage = (char)LettrageEntite.Enum.Tous, int[] IdsEcritures = null, int[] IdsLgnEcritures = null, DateTime? DateDebutModification = null,
                                                                                   DateTime? DateFinModification = null, bool recupererAnalytique = false, bool recupererEcheances = false,
                                                                                   bool recupererANouveau = false, bool recupererEcritureId = false,
                                                                                    System.Collections.Generic.Dictionary<string, string> dictionnaireParitesLibIso = null);

        /// <summary>
        /// Génère la liste des écritures du grand livre.<br></br>
        /// Priorité:<br></br>
        /// 1. Recherche par Id Ecritures et/ou Id Lignes d'écritures (remplace les autres critéres + affichage Lettrage des lignes d'écritures trouvées)<br></br>
        /// 2. Recherche par Compte/Dates (Dates/Lettrage peuvent être vide -> pas de prise en compte)<br></br>
        /// Si DateDebutModification et/ou DateFinModification sont non null => les dates sont fonction des dates de modifications des écritures.<br></br>
        /// Dictionnaire: CodeISp car =>(ex: CHF vers F CH, eur => EUR, USD => USD,...), les paragraphes vont tenter un match avec le libellé  du candidat=> comparaison avec les codes ISO 3 lettres. En bd les CodeIso doivent être en minuscules.<br></br>
        /// </summary>
        /// <returns> BRIDATO.ICompte.Gestion.Entites.API.APIGrandLivreEntite </returns>
        APIGrandLivreEntite[] APIGrandLivreFournisseurs(string CptDebut = null, string CptFin = null, DateTime DateDebut = default, DateTime DateFin = default,
                                                                     char Lettrage = (char)LettrageEntite.Enum.Tous, int[] IdsEcritures = null, int[] IdsLgnEcritures = null, DateTime? DateDebutModification = null,
                                                                                   DateTime? DateFinModification = null, bool recupererAnalytique = false, bool recupererEcheances = false,
                                                                                   bool recupererANouveau = false, bool recupererEcritureId = false,
                                                                                   System.Collections.Generic.Dictionary<string, string> dictionnaireParitesLibIso = null);

        /// <summary>
        /// Génère la liste des écritures du grand livre.<br></br>
        /// Priorité:<br></br>
        /// 1. Recherche par Id Ecritures et/ou Id Lignes d'écritures (remplace les autres critéres + affichage Lettrage des lignes d'écritures trouvées)<br></br>
        /// 2. Recherche par Compte/Dates (Dates/Lettrage peuvent être vide -> pas de prise en compte)<br></br>
        /// Si DateDebutModification et/ou DateFinModification sont non null => les dates sont fonction des dates de modifications des écritures.<br></br>
        /// Dictionnaire: CodeISp car =>(ex: CHF vers F CH, eur => EUR, USD => USD,...), les paragraphes vont tenter un match avec le libellé  du candidat=> comparaison avec les codes ISO 3 lettres. En bd les CodeIso doivent être en minuscules.<br></br>
        /// </summary>
        /// <returns> BRIDATO.ICompte.Gestion.Entites.API.APIGrandLivreEntite </returns>
        APIGrandLivreEntite[] APIGrandLivreGeneraux(string CptDebut = null, string CptFin = null, DateTime DateDebut = default, DateTime DateFin = default,
                                                       char Lettrage = (char)LettrageEntite.Enum.Tous, int[] IdsEcritures = null, int[] IdsLgnEcritures = null, DateTime? DateDebutModification = null,
                                                                                   DateTime? DateFinModification = null, bool recupererAnalytique = false, bool recupererEcheances = false,
                                                                                   bool recupererANouveau = false, bool recupererEcritureId = false,
                                                                                   System.Collections.Generic.Dictionary<string, string> dictionnaireParitesLibIso = null);


        /// <summary>
        /// Balance Clients
        /// </summary>
        APIBalanceEntite[] APIBalanceClients(string CptDebut = null, string CptFin = null, DateTime DateDebut = default, DateTime DateFin = default, bool recupererANouveau = false);


        /// <summary>
        /// Balance Fournisseurs
        /// </summary>
        APIBalanceEntite[] APIBalanceFournisseurs(string CptDebut = null, string CptFin = null, DateTime DateDebut = default, DateTime DateFin = default, bool recupererANouveau = false);


        /// <summary>
        /// Balance Généraux 
        /// </summary>
        APIBalanceEntite[] APIBalanceGeneraux(string CptDebut = null, string CptFin = null, DateTime DateDebut = default, DateTime DateFin = default, bool recupererANouveau = false);
        /// <summary>
        /// Génère la liste des TVA d'un exercice<br></br>
        /// Récupére la liste de toutes les écritures de type non d'à nouveau de l'exercice,filtre les lignes de type comptable avec un code taxe non nulle.<br></br>
        /// Filtre les lignes par exemple la ligne d'écriture de journal de tva. (pour éviter les doublons).<br></br>
        /// Puis récupére les totaux par code taxe<br></br>
        /// </summary>
        /// <returns>liste: codeTaxe, libelle, montantHt, montantTaxe</returns>
        APICerfaTvaEntite[] APICerfaTVAExercice(DateTime DateFinExercice);

        /// <summary>
        /// Renvoie un entier représentant le nombre d'écritures (types Journaux) sur la période demandée.
        /// </summary>
        int APINombreEcriture(string CptDebut = null, string CptFin = null, DateTime DateDebut = default, DateTime DateFin = default);
        /// <summary>
        /// Edition Journal
        /// </summary>
        APIEditionJournalEntite[] APIEditionJournal(DateTime DateDebut, DateTime DateFin, string JnlDebut, string JnlFin);
    }
}

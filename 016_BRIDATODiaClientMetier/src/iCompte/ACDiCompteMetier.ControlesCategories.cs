using BRIDATO.ICompte.Gestion.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using static BRIDATO.ICompte.Gestion.Entites.Enums.Facture;
using BRIDATO.Log;
using BRIDATO.Util;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using Type = BRIDATO.ICompte.Gestion.Entites.Enums.Facture.Type;
using BridatoBanqueParam = BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.BridatoBanqueParam;

namespace BRIDATO.DiaClient.Metier.iCompte
{
    public partial class ACDiCompteMetier : IACDiCompteMetier, IACDiCompteMetierBase, IACDIcompteMetierAPI
    {
        #region Fonctions privées de contrôle

        private bool EcritureSurNP1()
        {
            // Reads the file's parameters once into a local, so the date below is computed from
            // one snapshot.
            BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.ParametreDossier EnregDossier = this.EnregDossier;
            // The first day after the current fiscal year ends. For example, FinEx0 = 31/12/2023
            // gives 01/01/2024.
            var dateNp1 = EnregDossier.FinEx0.AddDays(1);

            // Year and month come from the entry header and the day comes from the line, so the
            // join is needed to rebuild a full date. The three-part test means "on or after
            // dateNp1". With the example above, a line dated 2024, month 1, day 1 counts, and one
            // dated 2023, month 12, day 31 does not. It returns true as soon as one such line
            // exists.
            return (from LignesEcritures in ContexteD_Compta.TableLigneEcriture.Entites
                    join Ecritures in ContexteD_Compta.TableEcriture.Entites
                    on LignesEcritures.EcrCode equals Ecritures.Id

                    where (Ecritures.Annee > dateNp1.Year)
                    || (
                    (Ecritures.Annee == dateNp1.Year && Ecritures.Mois > dateNp1.Month)
                    || (Ecritures.Annee == dateNp1.Year && Ecritures.Mois == dateNp1.Month && LignesEcritures.Jour >= dateNp1.Day)
                    )

                    select LignesEcritures.Id).AsEnumerable<int>().Any();


        }

        /// <summary>
        /// Par défaut les dates du dossier sont toutes sur l'exercice en cous
        /// Retourne Vrai si c'est une date valide pour le dossier 
        /// </summary>
        /// <param name="DateDebut"></param>
        /// <param name="DateFin"></param>
        /// <param name="DateExerciceSurNMX"></param>
        /// <returns></returns>
        public bool DateExerciceValide(DateTime DateDebut, DateTime DateFin, ref bool DateExerciceSurNMX)
        {
            // DateExerciceSurNMX is only ever set to true here, never reset to false, so the
            // caller must pass false in. The branches are tried in order, and the first one that
            // matches decides.
            bool ret = false;

            // si la date debut est supérieur à la date fin exercice N et la date fin est dans la plage de Nmois maximum
            if (DateDebut >= EnregDossier.FinEx0.AddDays(1) && DateFin <= EnregDossier.FinEx0.AddYears(1))
            {
                ret = true;
            }
            //sinon si la date debut commence N0 et la date fin est fin ex0 (periode exercice a l'envers anormal)
            else if (DateDebut >= EnregDossier.DebEx0 && DateFin <= EnregDossier.FinEx0)
            {
                ret = true;
            }
            //sinon si date debut >= deb ex1 est fin ex1
            else if (EnregDossier.DebEx1 > DateTime.MinValue && EnregDossier.FinEx1 > DateTime.MinValue)
            {
                if (DateDebut >= EnregDossier.DebEx1 && DateFin <= EnregDossier.FinEx1)
                {
                    DateExerciceSurNMX = true;
                    ret = DateExerciceSurNMX;
                }
                else if (EnregDossier.DebEx2 > DateTime.MinValue && EnregDossier.FinEx2 > DateTime.MinValue)
                {
                    if (DateDebut >= EnregDossier.DebEx2 && DateFin <= EnregDossier.FinEx2)
                    {
                        DateExerciceSurNMX = true;
                        ret = DateExerciceSurNMX;
                    }
                    else if (EnregDossier.DebEx3 > DateTime.MinValue && EnregDossier.FinEx3 > DateTime.MinValue)
                    {
                        if (DateDebut >= EnregDossier.DebEx3 && DateFin <= EnregDossier.FinEx3)
                        {
                            DateExerciceSurNMX = true;
                            ret = DateExerciceSurNMX;
                        }
                        else if (EnregDossier.DebEx4 > DateTime.MinValue && EnregDossier.FinEx4 > DateTime.MinValue)
                        {
                            if (DateDebut >= EnregDossier.DebEx4 && DateFin <= EnregDossier.FinEx4)
                            {
                                DateExerciceSurNMX = true;
                                ret = DateExerciceSurNMX;
                            }
                            else if (EnregDossier.DebEx5 > DateTime.MinValue && EnregDossier.FinEx5 > DateTime.MinValue)
                            {
                                if (DateDebut >= EnregDossier.DebEx5 && DateFin <= EnregDossier.FinEx5)
                                {
                                    DateExerciceSurNMX = true;
                                    ret = DateExerciceSurNMX;
                                }
                                else if (EnregDossier.DebEx6 > DateTime.MinValue && EnregDossier.FinEx6 > DateTime.MinValue)
                                {
                                    if (DateDebut >= EnregDossier.DebEx6 && DateFin <= EnregDossier.FinEx6)
                                    {
                                        DateExerciceSurNMX = true;
                                        ret = DateExerciceSurNMX;
                                    }
                                    else if (EnregDossier.DebEx7 > DateTime.MinValue && EnregDossier.FinEx7 > DateTime.MinValue)
                                    {
                                        if (DateDebut >= EnregDossier.DebEx7 && DateFin <= EnregDossier.FinEx7)
                                        {
                                            DateExerciceSurNMX = true;
                                            ret = DateExerciceSurNMX;
                                        }
                                        else if (EnregDossier.DebEx8 > DateTime.MinValue && EnregDossier.FinEx8 > DateTime.MinValue)
                                        {
                                            if (DateDebut >= EnregDossier.DebEx8 && DateFin <= EnregDossier.FinEx8)
                                            {
                                                DateExerciceSurNMX = true;
                                                ret = DateExerciceSurNMX;
                                            }
                                            else if (EnregDossier.DebEx9 > DateTime.MinValue && EnregDossier.FinEx9 > DateTime.MinValue)
                                            {
                                                if (DateDebut >= EnregDossier.DebEx9 && DateFin <= EnregDossier.FinEx9)
                                                {
                                                    DateExerciceSurNMX = true;
                                                    ret = DateExerciceSurNMX;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Retourne Vrai si la date est une date debut ou fin d'exercices valide
        /// </summary>
        /// <param name="DateDebut"></param>
        /// <param name="DateFin"></param>
        /// <param name="NmX"></param>
        /// <returns></returns>
        private bool EstUneDateExercice(DateTime DateDebut, DateTime DateFin, ref bool NmX)
        {
            // This uses the same cascade as DateExerciceValide, but the start must equal a
            // fiscal-year start exactly, while the end may fall on or before that year's end. NmX
            // is only set to true here, so the caller must initialise it.
            bool ret = false;

            // si la date debut est supérieur à la date fin exercice N et la date fin est dans la plage de Nmois maximum
            if (DateDebut == EnregDossier.FinEx0.AddDays(1) && DateFin <= EnregDossier.FinEx0.AddYears(1))
            {
                ret = true;
            }
            //sinon si la date debut commence N0 et la date fin est fin ex0 (periode exercice a l'envers anormal)
            else if (DateDebut == EnregDossier.DebEx0 && DateFin <= EnregDossier.FinEx0)
            {
                ret = true;
            }
            //sinon si date debut >= deb ex1 est fin ex1
            else if (EnregDossier.DebEx1 > DateTime.MinValue && EnregDossier.FinEx1 > DateTime.MinValue)
            {
                if (DateDebut == EnregDossier.DebEx1 && DateFin <= EnregDossier.FinEx1)
                {
                    NmX = true;
                    ret = NmX;
                }
                else if (EnregDossier.DebEx2 > DateTime.MinValue && EnregDossier.FinEx2 > DateTime.MinValue)
                {
                    if (DateDebut == EnregDossier.DebEx2 && DateFin <= EnregDossier.FinEx2)
                    {
                        NmX = true;
                        ret = NmX;
                    }
                    else if (EnregDossier.DebEx3 > DateTime.MinValue && EnregDossier.FinEx3 > DateTime.MinValue)
                    {
                        if (DateDebut == EnregDossier.DebEx3 && DateFin <= EnregDossier.FinEx3)
                        {
                            NmX = true;
                            ret = NmX;
                        }
                        else if (EnregDossier.DebEx4 > DateTime.MinValue && EnregDossier.FinEx4 > DateTime.MinValue)
                        {
                            if (DateDebut == EnregDossier.DebEx4 && DateFin <= EnregDossier.FinEx4)
                            {
                                NmX = true;
                                ret = NmX;
                            }
                            else if (EnregDossier.DebEx5 > DateTime.MinValue && EnregDossier.FinEx5 > DateTime.MinValue)
                            {
                                if (DateDebut == EnregDossier.DebEx5 && DateFin <= EnregDossier.FinEx5)
                                {
                                    NmX = true;
                                    ret = NmX;
                                }
                                else if (EnregDossier.DebEx6 > DateTime.MinValue && EnregDossier.FinEx6 > DateTime.MinValue)
                                {
                                    if (DateDebut == EnregDossier.DebEx6 && DateFin <= EnregDossier.FinEx6)
                                    {
                                        NmX = true;
                                        ret = NmX;
                                    }
                                    else if (EnregDossier.DebEx7 > DateTime.MinValue && EnregDossier.FinEx7 > DateTime.MinValue)
                                    {
                                        if (DateDebut == EnregDossier.DebEx7 && DateFin <= EnregDossier.FinEx7)
                                        {
                                            NmX = true;
                                            ret = NmX;
                                        }
                                        else if (EnregDossier.DebEx8 > DateTime.MinValue && EnregDossier.FinEx8 > DateTime.MinValue)
                                        {
                                            if (DateDebut == EnregDossier.DebEx8 && DateFin <= EnregDossier.FinEx8)
                                            {
                                                NmX = true;
                                                ret = NmX;
                                            }
                                            else if (EnregDossier.DebEx9 > DateTime.MinValue && EnregDossier.FinEx9 > DateTime.MinValue)
                                            {
                                                if (DateDebut == EnregDossier.DebEx9 && DateFin <= EnregDossier.FinEx9)
                                                {
                                                    NmX = true;
                                                    ret = NmX;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return ret;
        }

        #endregion

        #region Fonctions privées de service

        /// <summary>
        /// Extrait le numéro de référence GED d'une ligne d'écriture. La référence est au format "GED;123"
        /// </summary>
        /// <param name="reference">Référence à transformer</param>
        /// <returns>Le numéro de ged (0 si il n'y en a pas)</returns>
        private int ExtraireReferenceGED(string reference)
        {
            int ret;
            // Every occurrence of "GED;" is removed before parsing. So "GED;123" gives 123, a bare
            // "123" also gives 123, and any text that is not numeric gives 0. A null reference
            // throws NullReferenceException on Replace.
            if (!int.TryParse(reference.Replace("GED;", ""), out ret))
            {
                return 0;
            }

            return ret;

        }

        /// <summary>
        /// Retourne VRAI et le DateDebutEx0 si 'DateDinPeriode' est une date de fin de ex0 
        /// FAUX si ce n'est pas une date de fin d'exercice ou que c'est une date de fin de Nmx
        /// Attention pour que la fonction retourne Vrai Il faut que la date de fin exercice soit la même que
        /// la fin de l'exercice en cours
        /// </summary>
        /// <param name="DebutExercie"></param>
        /// <param name="FinExercice"></param>
        /// <returns></returns>
        private bool DateFinExeciceValide(ref DateTime DebutExercie, DateTime FinExercice)
        {
            // DebutExercie is only written when a match is found. On false, the caller's value is
            // left as it was.
            bool ret = false;
            // N+1 is tested first. Its start is taken as DebEx0 plus one year. For example, DebEx0
            // = 01/01/2023 gives 01/01/2024.
            if (FinExercice == EnregDossier.FinEx0.AddYears(1))
            {
                DebutExercie = EnregDossier.DebEx0.AddYears(1);
                ret = true;
            }
            else if (FinExercice == EnregDossier.FinEx0)
            {
                DebutExercie = EnregDossier.DebEx0;
                ret = true;
            }
            else if (EnregDossier.FinEx1 != DateTime.MinValue && FinExercice == EnregDossier.FinEx1)
            {
                DebutExercie = EnregDossier.DebEx1;
                ret = true;
            }
            else if (EnregDossier.FinEx2 != DateTime.MinValue && FinExercice == EnregDossier.FinEx2)
            {
                DebutExercie = EnregDossier.DebEx2;
                ret = true;
            }
            else if (EnregDossier.FinEx3 != DateTime.MinValue && FinExercice == EnregDossier.FinEx3)
            {
                DebutExercie = EnregDossier.DebEx3;
                ret = true;
            }
            else if (EnregDossier.FinEx4 != DateTime.MinValue && FinExercice == EnregDossier.FinEx4)
            {
                DebutExercie = EnregDossier.DebEx4;
                ret = true;
            }
            else if (EnregDossier.FinEx5 != DateTime.MinValue && FinExercice == EnregDossier.FinEx5)
            {
                DebutExercie = EnregDossier.DebEx5;
                ret = true;
            }
            else if (EnregDossier.FinEx6 != DateTime.MinValue && FinExercice == EnregDossier.FinEx6)
            {
                DebutExercie = EnregDossier.DebEx6;
                ret = true;
            }
            else if (EnregDossier.FinEx7 != DateTime.MinValue && FinExercice == EnregDossier.FinEx7)
            {
                DebutExercie = EnregDossier.DebEx7;
                ret = true;
            }
            else if (EnregDossier.FinEx8 != DateTime.MinValue && FinExercice == EnregDossier.FinEx8)
            {
                DebutExercie = EnregDossier.DebEx8;
                ret = true;
            }
            else if (EnregDossier.FinEx9 != DateTime.MinValue && FinExercice == EnregDossier.FinEx9)
            {
                DebutExercie = EnregDossier.DebEx9;
                ret = true;
            }

            return ret;
        }

        #endregion

        #region CERFA TVA

        /// <summary>
        /// Copies the VAT form lines of one form code into new objects. CtCode is taken from the
        /// parameter, which is equal to each line's value because of the filter. The result is an
        /// empty array when the code has no lines.
        /// </summary>
        private LigneCerfaTva[] CerfaTVA(int CtCode)
        {
            List<LigneCerfaTva> listLigneCerfaTva = new List<LigneCerfaTva>();

            var lignes = from Lignes in ContexteD_Compta.TableLigneCerfaTva.Entites
                         where Lignes.CtCode == CtCode
                         select Lignes;

            foreach (var ligne in lignes)
            {
                LigneCerfaTva enrLigneCerfaTva = new LigneCerfaTva();

                enrLigneCerfaTva.Id = ligne.Id;
                enrLigneCerfaTva.Ref = ligne.Ref;
                enrLigneCerfaTva.Ht = ligne.Ht;
                enrLigneCerfaTva.Tva = ligne.Tva;
                enrLigneCerfaTva.Texte = ligne.Texte;
                enrLigneCerfaTva.CtCode = CtCode;

                listLigneCerfaTva.Add(enrLigneCerfaTva);
            }
            return listLigneCerfaTva.ToArray();
        }


        #endregion

        #region json catégorie

        /// <summary>
        /// Retourne la liste des catégories au format json dont la racine correspond au plan comptable en cours.
        /// La liste retournée dépend également du type de dossier en cours
        /// </summary>
        /// <returns></returns>
        private JsonCategorie[] RecupJsonCategories()
        {
            // Categories come sorted by label, so the result keeps that order.
            List<JsonCategorie> listCategories = new List<JsonCategorie>();
            Categorie[] tableCategorie = RecupCategoriesDossierEnCours();
            Compte[] tableCompte = RecupComptes();
            StringPosteEqualityComparer stringPosteEqualityComparer = new StringPosteEqualityComparer();

            foreach (Categorie categorie in tableCategorie)
            {
                // Roots may be separated by commas or semicolons. For example, "60,61;62" gives
                // ["60","61","62"].
                string s = categorie.Racines.Replace(',', ';');
                string[] compt = s.Split(';');

                // A category with no roots is never offered.
                if (!string.IsNullOrEmpty(s))
                {
                    foreach (Compte compte in tableCompte)
                    {
                        // A category is kept if at least one account in the chart matches one of
                        // its roots under the poste comparer and passes ParamPosteOk in
                        // non-invoice mode. The break keeps each category from being added more
                        // than once.
                        if (compt.Contains<string>(compte.Id, stringPosteEqualityComparer) && ParamPosteOk(compte, false))//controler avec le type de dossier
                        {
                            listCategories.Add(categorie.ToJsonCategorie());
                            break;
                        }
                    }
                }
            }

            return listCategories.ToArray();
        }

        /// <summary>
        /// Retourne la liste des catégories correspondant au type de dossier en cours (Fourni, clième, etc
        /// classé par libelle
        /// </summary>
        /// <returns></returns>
        private Categorie[] RecupCategoriesDossierEnCours()
        {
            // All category lists depend on the file type, so an empty type stops here with an
            // exception rather than returning an empty list.
            if (string.IsNullOrEmpty(DossierEnCours.sTypReg))
            {
                throw new BRIDATOException("Le type de dossier en cours n'est pas renseigné !");
            }
            return RecupCategoriesParPrCode(DossierEnCours.sTypReg).OrderBy<Categorie, string>(c => c.Lib).ToArray();
        }

        /// <summary>
        /// Retourne une catégorie par compte en la recherchant en fonction du plan comptable en base.
        /// La recherche se fait par racine de l'objet catégorie. 
        /// Si la catégorie recherchée n'est pas un client ou un fournisseur
        /// </summary>
        /// <param name="cptCode"></param>
        /// <returns>Null si le compte ou un catégorie racine n'est pas trouvé</returns>
        public Categorie RecupCategorieParCompte(string cptCode)
        {
            BRIDATOLog.Log(BRIDATOEnumLogMetier.JSON, "RecupCategorieParCompte");

            Compte compteTrouve = RecupCompte(cptCode);

            // An unknown account yields null without loading categories.
            if (compteTrouve == null)
            {
                return null;
            }

            Categorie[] tableCategorie = RecupCategoriesDossierEnCours();

            return ChercherCategParCompte(tableCategorie, compteTrouve.Id);
        }

        /// <summary>
        /// retrouve une catégorie par compte de racine 
        /// si le compte est fournisseur
        ///        categorie fournisseur
        /// si le compte est client
        ///        categorie client
        /// sinon
        ///       la catégorie dont les racines contiennent le compte
        /// </summary>
        /// <param name="tableCategorie"></param>
        /// <param name="cptCode"></param>
        /// <returns></returns>
        private Categorie ChercherCategParCompte(Categorie[] tableCategorie, string cptCode)
        {
            Categorie categorieTrouvee = null;

            // The prefix test is case-sensitive. Client and supplier accounts always map to the
            // synthetic categories, whatever the chart contains.
            if (cptCode.StartsWith("C"))
            {  // dans le cas où le compte est un client, on ne recherche pas dans les catégories cliènts du plan compta
                // mais directement une catégorie artificielle client qu'on crée
                categorieTrouvee = CreerCatgorieClient();
            }
            else if (cptCode.StartsWith("F"))
            {
                // idem pour les fournisseurs
                categorieTrouvee = CreerCategorieFournisseur();
            }
            else
            {   // on cherche parmis les catégorie du plan comptable en base
                StringPosteEqualityComparer stringPosteEqualityComparer = new StringPosteEqualityComparer();

                // The first category in label order whose roots match the account wins. The result
                // is null if none matches.
                foreach (Categorie categorie in tableCategorie)
                {
                    string[] compt = categorie.Racines.Replace(',', ';').Split(';');

                    if (compt.Contains<string>(cptCode, stringPosteEqualityComparer))
                    {
                        categorieTrouvee = categorie;
                        break;
                    }
                }
            }

            return categorieTrouvee;
        }

        /// <summary>
        /// Retourne les catégories correspondant à la racine du compte 6
        /// </summary>
        /// <returns></returns>
        public JsonCategorie[] RecupCategoriesAchat()
        {
            BRIDATOLog.Log(BRIDATOEnumLogMetier.JSON, "RecupCategoriesAchat");

            return RecupCategorieParTypeFacture(Type.Achat);
        }

        /// <summary>
        /// Retourne les catégories correspondant à la racine du compte 7
        /// </summary>
        /// <returns></returns>
        public JsonCategorie[] RecupCategoriesVente()
        {
            BRIDATOLog.Log(BRIDATOEnumLogMetier.JSON, "RecupCategoriesVente");

            return RecupCategorieParTypeFacture(Type.Vente);
        }

        /// <summary>
        /// Retourne une liste d'objet catagorie par rapport aux principales racines 
        /// 6 pout l'achat et 7 pour la vente
        /// </summary>
        /// <param name="typeFacture"></param>
        /// <returns></returns>
        private JsonCategorie[] RecupCategorieParTypeFacture(Type typeFacture)
        {
            // Any type other than Achat is treated as a sale and uses root 7.
            int numRacine = typeFacture == Type.Achat ? 6 : 7;
            List<JsonCategorie> listCategorie = new List<JsonCategorie>();
            Categorie[] tableCategorie = RecupCategoriesDossierEnCours();
            Compte[] tableCompte = RecupComptes();
            StringPosteEqualityComparer stringPosteEqualityComparer = new StringPosteEqualityComparer();

            foreach (Categorie categorie in tableCategorie)
            {
                string s = categorie.Racines.Replace(',', ';');

                if (!string.IsNullOrEmpty(s))
                {
                    // The root must open the list or follow a separator. For example, with
                    // numRacine 6, "60;70" and "70;61" both pass, but "7;16" does not, because no
                    // entry starts with 6.
                    if (s.IndexOf(numRacine.ToString()) == 0 || s.IndexOf(string.Format(";{0}", numRacine)) > -1)
                    {
                        string[] compt = s.Split(';');

                        // On a trouvé une catégorie correspondant à la racine
                        // NB : compt est un tableau des comptes correspondant à la catégorie

                        foreach (Compte compte in tableCompte)
                        {
                            // The second argument to ParamPosteOk is true here, unlike in
                            // RecupJsonCategories, so invoice lists can filter accounts
                            // differently. One matching account is enough, and the break prevents
                            // duplicates.
                            if (compt.Contains<string>(compte.Id, stringPosteEqualityComparer) && ParamPosteOk(compte, true))
                            {
                                listCategorie.Add(categorie.ToJsonCategorie());
                                break;
                            }
                        }
                    }
                }
            }

            return listCategorie.ToArray();
        }

        /// <summary>
        /// Retourne une liste de categories correspond au compte BridatoBanque bridatoBanque
        /// Toutes les catégories du dossier en cours
        /// plus ligne facture client (C)
        /// plus ligne facture fournisseur (F)
        /// 
        /// </summary>
        /// <returns></returns>
        public JsonCategorie[] RecupCategorieBridatoBanque()
        {
            BRIDATOLog.Log(BRIDATOEnumLogMetier.JSON, "RecupCategorieBridatoBanque");

            // Starts from the chart categories and adds a synthetic client or supplier category
            // only when at least one account of that kind exists.
            List<JsonCategorie> listCategorie = new List<JsonCategorie>(RecupJsonCategories());
            Compte[] tableCompte = RecupComptes();

            if (tableCompte.Count(c => c.Categ == "C") > 0)
            {
                listCategorie.Add(CreerCatgorieClient().ToJsonCategorie());
            }

            if (tableCompte.Count(c => c.Categ == "F") > 0)
            {
                listCategorie.Add(CreerCategorieFournisseur().ToJsonCategorie());
            }

            // The final sort by label places the synthetic entries among the others, instead of at
            // the end.
            return listCategorie.OrderBy<JsonCategorie, string>(c => c.Lib).ToArray();
        }

        /// <summary>
        /// Retourne une catégorie artificielle client
        /// </summary>
        /// <returns></returns>
        private Categorie CreerCatgorieClient()
        {
            // The fixed negative Id and the root "C" identify this built category. Its root
            // matches the client prefix tested in ChercherCategParCompte.
            return new Categorie
            {
                Id = -100,
                Lib = "CLIENTS",
                Racines = "C"
            };
        }

        /// <summary>
        /// Retourne une catégorie artificielle fourmisseur
        /// </summary>
        /// <returns></returns>
        private Categorie CreerCategorieFournisseur()
        {
            // Built the same way as the client category, with its own fixed Id and the root "F".
            return new Categorie
            {
                Id = -200,
                Lib = "FOURNISSEURS",
                Racines = "F"
            };
        }

        #endregion

        #region BridatoBanque

        /// <summary>
        /// Renvoi l'enregistrement BridatoBanque
        /// Retourne null si aucun enregistrement est trouvé
        /// </summary>
        public BridatoBanque RecupBridatoBanque(int id)
        {
            return ContexteC_Compta.TableBridatoBanque.SelectUneEntite(id);
        }

        /// <summary>
        /// Renvoi l'enregistrement BridatoBanque
        /// Retourne null si aucun enregistrement est trouvé
        /// </summary>
        public BridatoBanque[] RecupBridatoBanques()
        {
            // recupAll loads the table before its entities are read. Without it, Entites would
            // hold only what was loaded earlier.
            this.ContexteC_Compta.TableBridatoBanque.recupAll();
            return this.ContexteC_Compta.TableBridatoBanque.Entites;
        }

        /// <summary>
        /// Recopie la structure BridatoBanque dans la table BridatoBanque
        /// </summary>
        public BridatoBanque SauverBridatoBanque(BridatoBanque entite)
        {
            return ContexteC_Compta.TableBridatoBanque.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Supprime l'enregistrement BridatoBanque de la table BridatoBanque grace à son identifiant id
        /// Retourne VRAI si l'enregistrement est supprimé ou si l'enregistrement n'existe pas
        /// </summary>
        private bool SupprimerBridatoBanque(int id)
        {
            // By the documented contract, a missing id also returns true, so true does not prove
            // that a row was removed.
            return ContexteC_Compta.TableBridatoBanque.DeleteEnregistrement(id);
        }

        #endregion

        #region BridatoBanqueInterface

        /// <summary>
        /// Renvoi l'enregistrement BridatoBanqueInterface
        /// Retourne null si aucun enregistrement est trouvé
        /// </summary>
        public BridatoBanqueInterface RecupBridatoBanqueInterface(string id)
        {
            return this.ContexteC_Compta.TableBridatoBanqueInterface.SelectUneEntite(id);
        }

        /// <summary>
        /// Renvoi l'enregistrement BridatoBanqueInterface
        /// Retourne null si aucun enregistrement est trouvé
        /// </summary>
        public BridatoBanqueInterface[] RecupBridatoBanqueInterfaces()
        {
            // Loads every interface row before returning the table's entities.
            this.ContexteC_Compta.TableBridatoBanqueInterface.recupAll();
            return ContexteC_Compta.TableBridatoBanqueInterface.Entites;
        }

        /// <summary>
        /// Recopie la structure BridatoBanqueInterface dans la table BridatoBanqueInterface
        /// </summary>
        public BridatoBanqueInterface SauverBridatoBanqueInterface(BridatoBanqueInterface entite)
        {
            return this.ContexteC_Compta.TableBridatoBanqueInterface.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Supprime l'enregistrement BridatoBanqueInterface de la table BridatoBanqueInterface grace à son identifiant id
        /// Retourne VRAI si l'enregistrement est supprimé ou si l'enregistrement n'existe pas
        /// </summary>
        private bool SupprimerBridatoBanqueInterface(string id)
        {
            return this.ContexteC_Compta.TableBridatoBanqueInterface.DeleteEnregistrement(id);
        }

        #endregion

        #region BridatoBanqueLib

        /// <summary>
        /// Renvoi l'enregistrement BridatoBanqueLib
        /// Retourne null si aucun enregistrement est trouvé
        /// </summary>
        public BridatoBanqueLib RecupBridatoBanqueLib(string id)
        {
            return this.ContexteC_Compta.TableBridatoBanqueLib.SelectUneEntite(id);
        }

        /// <summary>
        /// Renvoi l'enregistrement BridatoBanqueLib
        /// Retourne null si aucun enregistrement est trouvé
        /// </summary>
        public BridatoBanqueLib[] RecupBridatoBanqueLibs()
        {
            // Loads every label row before returning the table's entities.
            this.ContexteC_Compta.TableBridatoBanqueLib.recupAll();
            return this.ContexteC_Compta.TableBridatoBanqueLib.Entites;
        }

        /// <summary>
        /// Recopie la structure BridatoBanqueLib dans la table BridatoBanqueLib
        /// </summary>
        public BridatoBanqueLib SauverBridatoBanqueLib(BridatoBanqueLib entite)
        {
            return this.ContexteC_Compta.TableBridatoBanqueLib.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Supprime l'enregistrement BridatoBanqueLib de la table BridatoBanqueLib grace à son identifiant id
        /// Retourne VRAI si l'enregistrement est supprimé ou si l'enregistrement n'existe pas
        /// </summary>
        private bool SupprimerBridatoBanqueLib(string id)
        {
            return this.ContexteC_Compta.TableBridatoBanqueLib.DeleteEnregistrement(id);
        }

        #endregion

        #region BridatoBanqueParam

        /// <summary>
        /// Renvoi l'enregistrement BridatoBanqueParam
        /// Retourne null si aucun enregistrement est trouvé
        /// </summary>
        public BridatoBanqueParam RecupBridatoBanqueParamCCompta(int id)
        {
            return this.ContexteC_Compta.TableBridatoBanqueParam.SelectUneEntite(id);
        }

        /// <summary>
        /// Renvoi l'enregistrement BridatoBanqueParam
        /// Retourne null si aucun enregistrement est trouvé
        /// </summary>
        public BridatoBanqueParam[] RecupBridatoBanqueParamsCCompta()
        {
            // Loads every parameter row before returning the table's entities.
            this.ContexteC_Compta.TableBridatoBanqueParam.recupAll();
            return this.ContexteC_Compta.TableBridatoBanqueParam.Entites;
        }

        /// <summary>
        /// Recopie la structure BridatoBanqueParam dans la table BridatoBanqueParam
        /// </summary>
        public BridatoBanqueParam SauverBridatoBanqueParamCCompta(BridatoBanqueParam entite)
        {
            return this.ContexteC_Compta.TableBridatoBanqueParam.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Supprime l'enregistrement BridatoBanqueParam de la table BridatoBanqueParam grace à son identifiant id
        /// Retourne VRAI si l'enregistrement est supprimé ou si l'enregistrement n'existe pas
        /// </summary>
        private bool SupprimerBridatoBanqueParamCCompta(int id)
        {
            return this.ContexteC_Compta.TableBridatoBanqueParam.DeleteEnregistrement(id);
        }

        #endregion

        #region ArchivageAdnCompta

        /// <summary>
        /// Renvoi l'enregistrement ArchivageAdnCompta
        /// Retourne null si aucun enregistrement est trouvé
        /// </summary>
        public ArchivageAdnCompta RecupArchivageAdnCompta(int id)
        {
            return this.ContexteC_Compta.TableArchivageAdnCompta.SelectUneEntite(id);
        }

        /// <summary>
        /// Renvoi l'enregistrement ArchivageAdnCompta
        /// Retourne null si aucun enregistrement est trouvé
        /// </summary>
        public ArchivageAdnCompta[] RecupArchivageAdnComptas()
        {
            // Loads every archiving row before returning the table's entities.
            this.ContexteC_Compta.TableArchivageAdnCompta.recupAll();
            return this.ContexteC_Compta.TableArchivageAdnCompta.Entites;
        }

        /// <summary>
        /// Recopie la structure ArchivageAdnCompta dans la table ArchivageAdnCompta
        /// </summary>
        public ArchivageAdnCompta SauverArchivageAdnCompta(ArchivageAdnCompta entite)
        {
            return this.ContexteC_Compta.TableArchivageAdnCompta.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Supprime l'enregistrement ArchivageAdnCompta de la table ArchivageAdnCompta grace à son identifiant id
        /// Retourne VRAI si l'enregistrement est supprimé ou si l'enregistrement n'existe pas
        /// </summary>
        private bool SupprimerArchivageAdnCompta(int id)
        {
            return this.ContexteC_Compta.TableArchivageAdnCompta.DeleteEnregistrement(id);
        }

        #endregion

        #region Banque_tiers

        /// <summary>
        /// Renvoi l'enregistrement Banque_tiers
        /// Retourne null si aucun enregistrement est trouvé
        /// </summary>
        public Banque_tiers RecupBanque_tiersCCompta(int id)
        {
            return this.ContexteC_Compta.TableBanque_tiers.SelectUneEntite(id);
        }

        /// <summary>
        /// Renvoi l'enregistrement Banque_tiers
        /// Retourne null si aucun enregistrement est trouvé
        /// </summary>
        public Banque_tiers[] RecupBanque_tierssCCompta()
        {
            // Loads every third-party bank row before returning the table's entities.
            this.ContexteC_Compta.TableBanque_tiers.recupAll();
            return this.ContexteC_Compta.TableBanque_tiers.Entites;
        }

        /// <summary>
        /// Renvoi l'enregistrement Banque_tiers
        /// Retourne null si aucun enregistrement est trouvé
        /// </summary>
        public Banque_tiers[] RecupBanque_tierssCComptaParTierCode(int lieId)
        {
            // Filters by third-party code, unlike the by-Id getter above it.
            return ContexteC_Compta.TableBanque_tiers.SelectEntitesParTierCode(lieId);
        }


        #endregion
    }
}

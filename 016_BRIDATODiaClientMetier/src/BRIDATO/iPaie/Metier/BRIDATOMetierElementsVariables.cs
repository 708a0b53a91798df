/*
 * Builds, for a pay period and an activity filter, a grid of variable pay elements. Its columns
 * are the distinct code and type pairs of the bulletin lines. It has one row per activity, holding
 * that activity's comment and its values rounded to each column's decimal count. recupPeriode
 * loads bulletin lines and comments, indexes columns and comments in dictionaries, then groups the
 * lines by activity. The other methods each build a fresh table object on the inherited connection
 * cnx and forward a single read, save or validation to it. The nested Colonne, Ligne and
 * ComparateurDeValeur shape and deduplicate the result.
 */
using BRIDATO.iPaie.Gestion;
using BRIDATO.Util;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace BRIDATO.iPaie.Metier
{
    public class BRIDATOMetierElementsVariables : BRIDATOMetierPaie
    {
        public BRIDATOMetierElementsVariables(BRIDATO.DiaClient.Metier.BRIDATOBddDiaClientCnx _cnx) : base(_cnx) { }

        public ElementsVariables recupPeriode(string periode, BRIDATOFiltreActivite filtre)
        {
            BRIDATOEnrLignebulletin[] lignes = (new BRIDATOTableLignebulletin(cnx)).recupPeriode(periode, filtre);

            ElementsVariables elements = new ElementsVariables();

            // Lines are sorted by iOrdre before grouping, so columns come in the order each code
            // and type pair first appears. The key concatenates code and type, so "AB"+"C" and
            // "A"+"BC" fall in the same group.
            var list = lignes.OrderBy(T => T.iOrdre).GroupBy(T => T.sCode + T.sType);
            // Label and format come from the first line of each group, and iFormat becomes the
            // column's decimal count.
            elements.colonnes = list.Select(T => new ElementsVariables.Colonne(T.First().sCode, T.First().sType, T.First().sLibelle, T.First().iFormat)).ToArray();


            // These keys equal the group keys of the previous step, so they are unique and
            // ToDictionary cannot meet a duplicate.
            var colonneParCode = elements.colonnes.ToDictionary(T => T.code + T.type);


            //récupération des commentaires
            BRIDATOTableAct_comment tableComm = new BRIDATOTableAct_comment(cnx);
            // ToDictionary throws ArgumentException if two comments of the period share one
            // activity id.
            var commentairesParActId = tableComm.recupPeriode(periode, filtre).ToDictionary(T => T.oActivite.idId);


            // LINQ OrderBy is stable, so the result is sorted by iOrdre with ties kept in sNom
            // order. Activity groups then appear in the order of their first line in that
            // sequence.
            var group2 = lignes.OrderBy(T => T.oActivite.oEmploye.sNom).OrderBy(T => T.iOrdre).GroupBy(T => T.oActivite.idId);



            // Returns null for an unknown key. Every line in the loop comes from the same lignes
            // that built the columns, so its lookup finds a column.
            Func<string, ElementsVariables.Colonne> getColonneByCode = (scodetype =>
            {
                if (colonneParCode.ContainsKey(scodetype))
                    return colonneParCode[scodetype];
                else
                    return null;
            });


            // An activity with no comment gets a new empty comment record rather than null, so
            // each Ligne has a commentaire.
            Func<long, BRIDATOEnrAct_comment> getCommentaireByActId = (actId =>
            {
                if (commentairesParActId.ContainsKey(actId))
                    return commentairesParActId[actId];
                else
                    return new BRIDATOEnrAct_comment();
            });


            //récupération des données


            List<ElementsVariables.Ligne> data = new List<ElementsVariables.Ligne>();

            foreach (IGrouping<long, BRIDATOEnrLignebulletin> keyPair in group2)
            {

                // sVal and sValM1 are rewritten in place on the bulletin line objects, so the
                // records in lignes change too. ElementAt walks the grouping again on each call.
                for (int i = 0; i < keyPair.Count(); ++i)
                {

                    ElementsVariables.Colonne c = getColonneByCode(keyPair.ElementAt(i).sCode + keyPair.ElementAt(i).sType);
                    keyPair.ElementAt(i).sVal = c.FormatteValeurCellule(keyPair.ElementAt(i).sVal);
                    keyPair.ElementAt(i).sValM1 = c.FormatteValeurCellule(keyPair.ElementAt(i).sValM1);
                }
                // The row takes its activity and comment from the group's first line, and its
                // values re-sorted by iOrdre.
                data.Add(new ElementsVariables.Ligne(keyPair.First().oActivite, getCommentaireByActId(keyPair.First().oActivite.idId), keyPair.OrderBy(T => T.iOrdre).ToArray()));

            }
            elements.lignes = data.ToArray();

            return elements;
        }

        /// <summary>
        /// Returns the boolean parameter COMMENTAIRES of section ELEMENTSVARS, read through
        /// BRIDATOParametres on cnx.
        /// </summary>
        public bool saisieCommentaires()
        {
            return new BRIDATOParametres(cnx).getParamBool("ELEMENTSVARS", "COMMENTAIRES");
        }


        /// <summary>
        /// Each method from here on creates a new table object on cnx and forwards its arguments;
        /// nothing is cached between calls.
        /// </summary>
        public BRIDATOEnrAct_comment RecupCommentaire(string sPeriode, long iActId)
        {
            return new BRIDATOTableAct_comment(cnx).recupEnr(sPeriode, iActId);
        }
        public BRIDATOEnrAct_comment SauvegardeCommentaire(BRIDATOEnrAct_comment actComm)
        {
            return new BRIDATOTableAct_comment(cnx).SauvegardeCommentaire(actComm);
        }

        public BRIDATOEnrActivite RecupActivite(long iActId)
        {
            return new BRIDATOTableActivite(cnx).recupActivite(iActId);
        }
        public BRIDATOEnrActivite SauvegardeActivite(BRIDATOEnrActivite activite)
        {
            return new BRIDATOTableActivite(cnx).SQLSauvegardeEnregistrement(activite);
        }
        public void valideActivites(long[] actid, bool bValide)
        {
            new BRIDATOTableActivite(cnx).valideActivites(actid, bValide);
        }

        public BRIDATOEnrLignebulletin RecupLigneBulletin(string sPeriode, long iActId, string sCode)
        {
            return new BRIDATOTableLignebulletin(cnx).recupEnr(sPeriode, iActId, sCode);
        }

        public BRIDATOEnrLignebulletin RecupLigneBulletin(long idLigne)
        {
            return new BRIDATOTableLignebulletin(cnx).recupEnr(idLigne);
        }

        public BRIDATOEnrLignebulletin SauvegardeLigneBulletin(BRIDATOEnrLignebulletin ligneBulletin)
        {
            return new BRIDATOTableLignebulletin(cnx).sauvegardeLigneBull(ligneBulletin);
        }

        public void AffecteValeurM1(long[] tabActId, string periode)
        {
            new BRIDATOTableLignebulletin(cnx).AffecteValeurM1(tabActId, periode);
        }

        /// <summary>
        /// Result of recupPeriode, which fills colonnes and lignes; each Ligne.valeurs holds at
        /// most one value per column key.
        /// </summary>
        public class ElementsVariables
        {
            public ElementsVariables.Colonne[] colonnes;
            public ElementsVariables.Ligne[] lignes;

            public class Colonne
            {
                public string code
                {
                    get;
                    private set;
                }
                public string type
                {
                    get;
                    private set;
                }
                public string libelle
                {
                    get;
                    private set;
                }
                public int iNbDecimal
                {
                    get;
                    private set;
                }

                public Colonne(string pcode, string ptype, string plibelle, int piNbDecimal)
                {
                    code = pcode;
                    type = ptype;
                    libelle = plibelle;
                    // Labels longer than 30 characters are cut to 30; a null plibelle throws
                    // NullReferenceException here.
                    if (libelle.Length > 30)
                    {
                        libelle = libelle.Substring(0, 30);
                    }

                    iNbDecimal = piNbDecimal;
                }

                /// <summary>
                /// A null or "" value is returned unchanged, a value that parses as decimal is
                /// rounded to iNbDecimal digits, and any other text becomes "". Math.Round on
                /// decimal rounds a midpoint to even, so with two decimals 12.345 gives 12.34. It
                /// throws if iNbDecimal is below 0 or above 28.
                /// </summary>
                public string FormatteValeurCellule(string valeurSaisie)
                {
                    if (valeurSaisie != null && valeurSaisie != "")
                    {
                        decimal tmp;
                        // The parse only serves as a check; the number that is rounded comes from
                        // BRIDATOChaine.convertToDecimal.
                        if (decimal.TryParse(valeurSaisie, out tmp))
                        {
                            return Math.Round(BRIDATOChaine.convertToDecimal(valeurSaisie), iNbDecimal).ToString();
                        }
                    }
                    else
                    {
                        return valeurSaisie;
                    }
                    return "";

                }

            }

            public class Ligne
            {
                public BRIDATOEnrActivite activite
                {
                    get;
                    private set;
                }
                public BRIDATOEnrAct_comment commentaire
                {
                    get;
                    private set;
                }
                public BRIDATOEnrLignebulletin[] valeurs
                {
                    get;
                    private set;
                }
                public Ligne(BRIDATOEnrActivite pActivite, BRIDATOEnrAct_comment pComm, BRIDATOEnrLignebulletin[] pValeurs)
                {
                    activite = pActivite;
                    commentaire = pComm;
                    // Values sharing a code and type are collapsed, and Distinct keeps the first
                    // of each, which is the lowest iOrdre given the order passed in by
                    // recupPeriode.
                    valeurs = pValeurs.Distinct(new ComparateurDeValeur()).ToArray();
                }

                public override string ToString()
                {
                    return "ACT_ID=" + activite.idId.ToString();
                }
            }

            /// <summary>
            /// Two bulletin lines count as equal when code followed by type gives the same string,
            /// the same key used for the columns.
            /// </summary>
            class ComparateurDeValeur : IEqualityComparer<BRIDATOEnrLignebulletin>
            {
                public bool Equals(BRIDATOEnrLignebulletin x, BRIDATOEnrLignebulletin y)
                {
                    return (x.sCode + x.sType) == (y.sCode + y.sType);
                }
                public int GetHashCode(BRIDATOEnrLignebulletin obj)
                {
                    return obj.sCode.GetHashCode() + obj.sType.GetHashCode();
                }
            }

        }
    }
}

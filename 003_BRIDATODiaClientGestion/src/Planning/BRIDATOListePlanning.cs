/*
 * Turns an XML planning-list setup into a SQL condition and display settings.
 * BRIDATOListePlanning.chargeListe reads the XML and builds a collaborator filter, a task filter,
 * an optional confirmed-state flag and a BRIDATOListePlanningConfiguration. Its getConditionSQL
 * then joins each filter's non-empty IN clause with AND. chargeListe must run first, because
 * filtrecollabs and filtretache stay null until it does and getConditionSQL and getCollabs call
 * them directly.
 */
using BRIDATO.SQL;
using BRIDATO.SQL.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.XPath;

namespace BRIDATO.DiaClient.Gestion.Planning
{
    internal class BRIDATOListePlanningTache
    {
        BRIDATOBddCnx cnx;
        List<string> tachecodes;
        public BRIDATOListePlanningTache(BRIDATOBddCnx cnx, string sxml)
        {
            this.cnx = cnx;
            tachecodes = new List<string>();
            // The XML string is encoded with Encoding.Default and read from memory. Only TBL_TACHE
            // rows whose COL_COCHE text is exactly "1" add their COL_CODE, and each such row is
            // expected to have both child nodes.
            XPathDocument xpd = new XPathDocument(new MemoryStream(Encoding.Default.GetBytes(sxml)));
            XPathNodeIterator icourant = xpd.CreateNavigator().Select("RACINE/RACINE/TBL_TACHE");
            while (icourant.MoveNext())
            {
                if (icourant.Current.SelectSingleNode("COL_COCHE").Value == "1")
                {
                    tachecodes.Add(icourant.Current.SelectSingleNode("COL_CODE").Value);
                }
            }
        }

        public string getConditionSQL()
        {
            BRIDATOTableTache t = new BRIDATOTableTache(cnx);
            // Codes are made distinct and then uppercased, and the result replaces the field. With
            // no checked task the method returns an empty string, so the caller adds no task
            // clause.
            tachecodes = tachecodes.Distinct().Select(T => T.ToUpper()).ToList();
            if (tachecodes.Count == 0)
            {
                return "";
            }
            else
            {
                return t.outilSQL.construitConditionIn(tachecodes.ToArray(), "PLANNING.TACHE_CODE");
            }
        }

    }

    public class BRIDATOListePlanning
    {
        BRIDATOListePlanningCollab filtrecollabs;
        BRIDATOListePlanningTache filtretache;
        public BRIDATOListePlanningConfiguration configuration;
        bool? btacheconfirme = null;
        BRIDATOBddCnx cnx;


        public BRIDATOListePlanning(BRIDATOBddCnx cnx)
        {
            this.cnx = cnx;
        }
        public void chargeListe(string sxml)
        {
            BRIDATOXml x = new BRIDATOXml(sxml);
            // LISTE_COLLAB takes precedence as a semicolon-separated list, for example "A;B"
            // becomes ["A","B"]. When it is empty, LISTE_CODE is read as a nested XML document and
            // parsed by the other collaborator constructor.
            string sCollabscodes = x.getvalue("RACINE/LISTE_COLLAB");
            if (!string.IsNullOrEmpty(sCollabscodes))
            {
                string[] colcodes = sCollabscodes.Split(new char[] { ';' });
                filtrecollabs = new BRIDATOListePlanningCollab(cnx, colcodes);
            }
            else
            {
                sCollabscodes = x.getvalue("RACINE/LISTE_CODE");
                filtrecollabs = new BRIDATOListePlanningCollab(cnx, sCollabscodes);
            }
            filtretache = new BRIDATOListePlanningTache(cnx, sxml);
            // A COMBO_ETAT of 0 or 1 leaves btacheconfirme null, so no state clause is added. A
            // value of 2 gives true, and any higher value gives false.
            int btached = Convert.ToInt16(x.getvalue("RACINE/COMBO_ETAT"));
            if (btached > 1)
            {
                btacheconfirme = btached == 2 ? true : false;
            }
            configuration = new BRIDATOListePlanningConfiguration();
            configuration.PeriodeaVisualiser = Convert.ToInt16(x.getvalue("RACINE/TXT_PERIODE"));
            configuration.PremierJour = (BRIDATOEnumListePlanning.premierJour)Convert.ToInt16(x.getvalue("RACINE/SEL_DATE"));
            // Start and end hours arrive as real numbers and are converted to TimeSpan using the
            // duration format.
            configuration.HeureDebut = Util.BRIDATOHeure.ReelToTimeSpan(Convert.ToDouble(x.getvalue("RACINE/TXT_HEURE_DEB")), Util.BRIDATOHeure.FormatDuree.DUREE);
            configuration.HeureFin = Util.BRIDATOHeure.ReelToTimeSpan(Convert.ToDouble(x.getvalue("RACINE/TXT_HEURE_FIN")), Util.BRIDATOHeure.FormatDuree.DUREE);
        }

        public string getConditionSQL()
        {
            // Starting from "1" lets every filter be appended with " AND ". With no filters the
            // condition is just "1", which matches every row.
            string condition = "1";
            string collabcode = filtrecollabs.getConditionSQL();
            if (!string.IsNullOrEmpty(collabcode))
            {
                condition += " AND " + collabcode;
            }
            string tachecode = filtretache.getConditionSQL();
            if (!string.IsNullOrEmpty(tachecode))
            {
                condition += " AND " + tachecode;
            }
            if (btacheconfirme != null)
            {
                // bool.ToString writes "True" or "False" directly after the equals sign.
                condition += " AND PLANNING.PLA_B_CONFIRME=" + btacheconfirme.Value.ToString();
            }
            return condition;
        }
        public string[] getCollabs()
        {
            // Gives the same distinct, uppercased codes that the collaborator filter uses in its
            // IN clause.
            return filtrecollabs.colcodes.Distinct().Select(T => T.ToUpper()).ToArray();
        }



        public class BRIDATOListePlanningConfiguration
        {
            public System.TimeSpan HeureDebut;
            public System.TimeSpan HeureFin;
            public BRIDATOEnumListePlanning.premierJour PremierJour;
            public int PeriodeaVisualiser;
        }

    }
    internal class BRIDATOListePlanningCollab
    {
        BRIDATOBddCnx cnx;
        internal List<string> colcodes;
        /// <summary>
        /// Entries typed as collaborator add their sCodeCollaborateur as it is. Every other entry
        /// is kept and expanded afterwards through the collaborator table, and the codes found for
        /// it are uppercased.
        /// </summary>
        public BRIDATOListePlanningCollab(BRIDATOBddCnx cnx, string sxml)
        {
            this.cnx = cnx;
            colcodes = new List<string>();
            XPathDocument xpd = new XPathDocument(new MemoryStream(Encoding.Default.GetBytes(sxml)));
            XPathNodeIterator icourant = xpd.CreateNavigator().Select("DOCUMENT/clstCollaborateurSélectionné");
            List<ListeDynamique> lstdyn = new List<ListeDynamique>();
            while (icourant.MoveNext())
            {
                ListeDynamique dyn = new ListeDynamique();
                dyn.sCode = icourant.Current.SelectSingleNode("sCode").Value;
                dyn.sCodeCollaborateur = icourant.Current.SelectSingleNode("sCodeCollaborateur").Value;
                dyn.sCodeFonction = icourant.Current.SelectSingleNode("sCodeFonction").Value;
                dyn.sCodeService = icourant.Current.SelectSingleNode("sCodeService").Value;
                dyn.sCodeSociété = icourant.Current.SelectSingleNode("sCodeSociété").Value;
                dyn.iType = (BRIDATOEnumListePlanning.type)(Convert.ToInt16(icourant.Current.SelectSingleNode("iType").Value));
                dyn.iTypePrésence = (BRIDATOEnumListePlanning.presence)(Convert.ToInt16(icourant.Current.SelectSingleNode("iTypePrésence").Value));
                dyn.sCritèreDeTri = icourant.Current.SelectSingleNode("sCritèreDeTri").Value;
                if (dyn.iType == BRIDATOEnumListePlanning.type._TYPE_COLLABORATEUR)
                {
                    colcodes.Add(dyn.sCodeCollaborateur);
                }
                else
                {
                    lstdyn.Add(dyn);
                }
            }
            // Expansion runs only after the whole XML has been read, so one table object serves
            // all non-collaborator entries. An entry that matches no collaborator adds nothing.
            BRIDATOTableCollab t = new BRIDATOTableCollab(cnx);
            foreach (ListeDynamique d in lstdyn)
            {
                BRIDATOEnrCollab[] tabcollab = t.getCollabs(d);
                if (tabcollab.Length > 0)
                {
                    colcodes.AddRange(tabcollab.Select(T => T.sCode.ToUpper()));
                }

            }


        }

        /// <summary>
        /// The given codes are copied into a new list and stay unchanged until getConditionSQL
        /// normalizes them.
        /// </summary>
        public BRIDATOListePlanningCollab(BRIDATOBddCnx cnx, string[] colcodes)
        {
            this.cnx = cnx;
            this.colcodes = new List<string>();
            this.colcodes.AddRange(colcodes);
        }

        public string getConditionSQL()
        {
            BRIDATOTableCollab t = new BRIDATOTableCollab(cnx);
            // Reassigning colcodes keeps the normalized list, so a later getCollabs works on
            // uppercase, distinct codes. An empty list returns an empty string instead of an empty
            // IN clause.
            colcodes = colcodes.Distinct().Select(T => T.ToUpper()).ToList();
            if (colcodes.Count == 0)
            {
                return "";
            }
            else
            {
                return t.outilSQL.construitConditionIn(colcodes.ToArray(), "PLANNING_COLLAB.COL_CODE");
            }
        }

        /// <summary>
        /// Holds one parsed selection entry. Only iType and sCodeCollaborateur are read here, and
        /// the whole entry is handed to the collaborator table for expansion.
        /// </summary>
        internal class ListeDynamique
        {
            public string sCode;
            public string sCodeCollaborateur;
            public string sCodeFonction;
            public string sCodeService;
            public string sCodeSociété;
            public BRIDATOEnumListePlanning.type iType;
            public BRIDATOEnumListePlanning.presence iTypePrésence;
            public string sCritèreDeTri;
        }
    }
}

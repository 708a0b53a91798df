/*
 * Reads values from the MODELE_PARAM table, keyed by a section and an entry, and maps its rows
 * onto records. RecupererParametre fills a blank record with the two keys and hands it to the
 * inherited SQLSelectEnregistrements as the filter, with a LIMIT 1 suffix. It then reads the
 * default-value column of the first loaded record, or returns the caller's fallback when nothing
 * was loaded. BRIDATOTableParametre calls it with the same arguments when its own table has no
 * matching row. Record setters share one pattern: null becomes empty, a value is stored and
 * recorded only on change, and strings are cut to the column length.
 */
using BRIDATO.SQL;
using System;

namespace BRIDATO.BaseSyteme.Gestion
{
    internal class BRIDATOTableModele_param : BRIDATOTable<BRIDATOEnrModele_param>
    {
        /// <summary>
        /// With a single argument this constructor is chosen over the internal one, and both give
        /// barchive false.
        /// </summary>
        public BRIDATOTableModele_param(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }
        internal BRIDATOTableModele_param(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        {
        }
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrModele_param);
        }

        /// <summary>
        /// With a matching row, the method returns that row's sValdef even when it is empty. With
        /// no row, it returns sValeurParDefaut, which is an empty string unless the caller supplies
        /// one.
        /// </summary>
        public string RecupererParametre(string sSection, string sCle, string sValeurParDefaut= "")
        {

            // Only the two key setters run on this record, so every other field keeps its initial
            // value. Keys longer than 100 characters reach the filter already cut to 100 by the
            // setters.
            BRIDATOEnrModele_param enrfiltre = new BRIDATOEnrModele_param();
            enrfiltre.sSection = sSection;
            enrfiltre.sEntree = sCle;
            // LIMIT 1 asks MySQL for at most one row, so only enregistrements[0] is ever read.
            SQLSelectEnregistrements(new[] { enrfiltre }, "", "LIMIT 1");
            if (premierEnregistrementExist())
            {
                // This index is read only after the check above has passed.
                return enregistrements[0].sValdef;
            }
            return sValeurParDefaut;
        }


    }

    [BRIDATOAttributTableBdd("MODELE_PARAM",false, false)]
    public class BRIDATOEnrModele_param : BRIDATOEnr
    {
        /// <summary>
        /// The key starts at 0, so assigning 0 to a fresh record records nothing.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("MPAR_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.Chaine, true, false, 6, 0)] private long private_idId;
        [BRIDATOAttributRubriqueBdd("MPAR_SECTION", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Chaine, true,false, 6, 100)] private string private_sSection = "";
        [BRIDATOAttributRubriqueBdd("MPAR_ENTREE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Chaine, true, false, 6, 100)] private string private_sEntree = "";
        [BRIDATOAttributRubriqueBdd("MPAR_TYPE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Chaine, true, false, 6, 100)] private string private_sType = "";
        /// <summary>
        /// This column holds the value that RecupererParametre returns; its setter cuts it to 255
        /// characters.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("MPAR_VALDEF", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Chaine, true, false, 6, 255)] private string private_sValdef = "";
        [BRIDATOAttributRubriqueBdd("MPAR_AIDE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Chaine, true, false, 6, 255)] private string private_sAide = "";

        [BRIDATOAttributRubriqueBdd("MPAR_B_MODIF", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Chaine, true, false, 6, 0)] private bool private_bModif;
        [BRIDATOAttributRubriqueBdd("MPAR_B_COMMUN", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Chaine, true, false, 6, 0)] private bool private_bCommun;

        public BRIDATOEnrModele_param()
        {
        }
        public override Type getTypeBRIDATOTable() => typeof(BRIDATOTableModele_param);
        public override string ToString()
        {
            return private_idId.ToString();
        }

        public long idId
        {
            get
            {
                return private_idId;
            }
            set
            {
                if (value != private_idId)
                {
                    private_idId = value;
                    AjouteHistoriqueModification(nameof(private_idId));
                }
            }
        }
        public string sSection
        {
            get
            {
                return private_sSection;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                // A null section is stored as an empty string; longer sections are cut to 100
                // characters after the change test.
                if (value != private_sSection)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 100)
                    {
                        value = value.Substring(0, 100);
                    }
                    private_sSection = value;
                    AjouteHistoriqueModification(nameof(private_sSection));
                }
            }
        }
        public string sEntree
        {

            get
            {
                return private_sEntree;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sEntree)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 100)
                    {
                        value = value.Substring(0, 100);
                    }
                    private_sEntree = value;
                    AjouteHistoriqueModification(nameof(private_sEntree));
                }
            }
        }
        public string sType
        {
            get
            {
                return private_sType;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sType)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 100)
                    {
                        value = value.Substring(0, 100);
                    }
                    private_sType = value;
                    AjouteHistoriqueModification(nameof(private_sType));
                }
            }
        }
        public string sValdef
        {
            get
            {
                return private_sValdef;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sValdef)
                {
                    // A 300-character value is stored as its first 255; the change test ran on the
                    // uncut value.
                    if (!string.IsNullOrEmpty(value) && value.Length > 255)
                    {
                        value = value.Substring(0, 255);
                    }
                    private_sValdef = value;
                    AjouteHistoriqueModification(nameof(private_sValdef));
                }
            }
        }
        public string sAide
        {
            get
            {
                return private_sAide;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sAide)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 255)
                    {
                        value = value.Substring(0, 255);
                    }
                    private_sAide = value;
                    AjouteHistoriqueModification(nameof(private_sAide));
                }
            }
        }


        public bool bModif
        {
            get
            {
                return private_bModif;
            }
            set
            {
                // A bool field starts false, so only assigning true to a fresh record records a
                // change.
                if (value != private_bModif)
                {
                    private_bModif = value;
                    AjouteHistoriqueModification(nameof(private_bModif));
                }
            }
        }
        public bool bCommun
        {
            get
            {
                return private_bCommun;
            }

            set
            {
                // This follows the same rule as bModif: assigning false to a fresh record is
                // ignored.
                if (value != private_bCommun)
                {
                    private_bCommun = value;
                    AjouteHistoriqueModification(nameof(private_bCommun));
                }
            }
        }
    }
}

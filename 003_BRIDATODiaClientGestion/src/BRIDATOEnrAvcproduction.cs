/*
 * Maps one row of the AVCPRODUCTION table to an object. Each private field carries an attribute
 * naming its column; the family field instead names the column pair that joins to
 * AVCPRODUCTIONFAMILLE. The matching public property reads and changes each field. Every setter
 * writes only when the new value differs from the stored one, then passes the private field's name
 * to AjouteHistoriqueModification so the change is reported to the base record. String setters
 * turn null into an empty string and cut the value to the column length, and itrie combines the
 * family order and the product order into one sorting key.
 */
using System;

using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Represente un enregistrement AVCPRODUCTION de la base
    /// </summary>
    [BRIDATOAttributTableBdd("AVCPRODUCTION", false)]
    public class BRIDATOEnrAvcproduction : BRIDATOEnr
    {
        /// <summary>
        /// Identifier column AVCPROD_ID. Both ToString and idId read this field, which stays 0
        /// until a value is set.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("AVCPROD_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDSQLIdentity, true, false, 400)]
        private Int64 private_idId = 0;

        /// <summary>
        /// Foreign-key link where AVCPRODUCTION.AVCPRODFAM_CODE matches
        /// AVCPRODUCTIONFAMILLE.AVCPRODFAM_CODE. itrie reads this family's iOrdre and treats a null
        /// family as order 0.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("avcproductionfamilles", "AVCPRODUCTION.AVCPRODFAM_CODE", "AVCPRODUCTIONFAMILLE.AVCPRODFAM_CODE", 0, 400)]
        private BRIDATOEnrAvcproductionfamille private_oAvcproductionfamille = null;

        /// <summary>
        /// Position of the product inside its family, used as the fractional part of itrie.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("AVCPROD_I_ORDRE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDSQLIdentity, true, false, 400)]
        private Int32 private_iOrdre = 0;

        [BRIDATOAttributRubriqueBdd("AVCPROD_B_VISIBLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDSQLIdentity, true, false, 400)]
        private Boolean private_bVisible = false;

        [BRIDATOAttributRubriqueBdd("AVCPROD_B_REGROUP", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDSQLIdentity, true, false, 400)]
        private Boolean private_bRegroup = false;

        [BRIDATOAttributRubriqueBdd("AVCPROD_B_REGROUP_2", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDSQLIdentity, true, false, 400)]
        private Boolean private_bRegroup2 = false;

        /// <summary>
        /// Sort key made of the family's iOrdre as the whole part plus this product's iOrdre
        /// divided by 1000. For family order 3 and product order 25 the key is 3 + 25/1000 = 3.025;
        /// with no family it is 0.025. Products stay grouped by family only while iOrdre lies
        /// between 0 and 999, because an order of 1000 adds a full unit and gives the same key as
        /// order 0 in the next family.
        /// </summary>
        internal decimal itrie
        {
            get
            {
                decimal l;
                l = 0;
                if (this.oAvcproductionfamille != null)
                {
                    l = this.oAvcproductionfamille.iOrdre;
                }
                // The cast to decimal happens before the division, so the integer order keeps its
                // fraction instead of dropping to zero through integer division.
                l = l + (decimal)this.iOrdre / 1000;
                return l;
            }
        }

        /// <summary>
        /// The trailing 20 matches the length the sCode setter truncates to. The same holds for 30,
        /// 65536 and 10 on the string columns below.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("AVCPROD_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDSQLIdentity, true, false, 400, 20)]
        private String private_sCode = "";

        [BRIDATOAttributRubriqueBdd("AVCPROD_LIBELLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDSQLIdentity, true, false, 400, 30)]
        private String private_sLibelle = "";

        [BRIDATOAttributRubriqueBdd("AVCPROD_MEMO_DESCRIPTION", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDSQLIdentity, true, false, 400, 65536)]
        private String private_sDescription = "";

        [BRIDATOAttributRubriqueBdd("PREST_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDSQLIdentity, true, false, 400, 10)]
        private String private_sPrestCode = "";

        [BRIDATOAttributRubriqueBdd("PREST_CODE_FACT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDSQLIdentity, true, false, 472, 10)]
        private String private_sPrestCodeFact = "";

        /// <summary>
        /// Constructeur par défaut 
        /// </summary>
        public BRIDATOEnrAvcproduction() : base() { }

        //pour éviter de récupérer les noms de champs dans les clauses SQL
        /// <summary>
        /// Récupère le type de la classe de gestion des enregistrements
        /// </summary>
        /// <returns></returns>
        public override Type getTypeBRIDATOTable()
        {
            // Ties this record type to BRIDATOTableAvcproduction, the table class that handles
            // these records.
            return typeof(BRIDATOTableAvcproduction);
        }
        #region ToString
        /// <summary>
        /// Récupère l'identifiant
        /// </summary>
        /// <returns></returns>
        public override String ToString()
        {
            // Returns only the identifier as text, so a record whose idId is still 0 prints "0".
            return this.private_idId.ToString();
        }
        #endregion

        #region champs de l'enregistrement
        /// <summary>
        /// Récupère ou modifie l'identifiant 
        /// </summary>
        public Int64 idId
        {
            get
            {
                return this.private_idId;
            }
            set
            {
                // The equality check keeps an unchanged assignment from being recorded as a
                // modification; the same pattern guards every setter below.
                if (value != private_idId)
                {
                    private_idId = value;
                    // Each setter passes the name of the private field declared above, not the
                    // property name, to AjouteHistoriqueModification.
                    this.AjouteHistoriqueModification("private_idId");
                }
            }
        }


        /// <summary>
        /// Récupère ou modifie le code 
        /// </summary>
        public String sCode
        {
            get
            {
                return this.private_sCode;
            }
            set
            {
                // Null is stored as an empty string, and the field also starts empty, so the
                // getter never returns null.
                if (value == null)
                {
                    value = "";
                }
                // The comparison uses the untruncated value. A 25-character code whose first 20
                // characters equal the stored code still passes this check and records a change.
                if (value != private_sCode)
                {
                    if (value != null)
                    {
                        if (value.Length > 20)
                        {
                            // Codes longer than 20 characters are cut to their first 20 without
                            // raising any exception.
                            value = value.Substring(0, 20);
                        }
                    }
                    private_sCode = value;
                    this.AjouteHistoriqueModification("private_sCode");
                }
            }
        }

        /// <summary>
        /// Récupère ou modifie la catégorie associée
        /// </summary>
        public BRIDATOEnrAvcproductionfamille oAvcproductionfamille
        {
            get
            {
                return this.private_oAvcproductionfamille;
            }
            set
            {
                // A family is a reference type, so unless its type overloads !=, another instance
                // loaded for the same family counts as a change here.
                if (value != private_oAvcproductionfamille)
                {
                    private_oAvcproductionfamille = value;
                    this.AjouteHistoriqueModification("private_oAvcproductionfamille");
                }
            }
        }


        /// <summary>
        /// Récupère ou modifie le libelle
        /// </summary>
        public String sLibelle
        {
            get
            {
                return this.private_sLibelle;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if (value != private_sLibelle)
                {
                    if (value != null)
                    {
                        // The label is capped at 30 characters, as declared on its column.
                        if (value.Length > 30)
                        {
                            value = value.Substring(0, 30);
                        }
                    }
                    private_sLibelle = value;
                    this.AjouteHistoriqueModification("private_sLibelle");
                }
            }
        }


        /// <summary>
        /// Récupère ou modifie la description
        /// </summary>
        public String sDescription
        {
            get
            {
                return this.private_sDescription;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if (value != private_sDescription)
                {
                    if (value != null)
                    {
                        // The description limit is 65536 characters, and Substring keeps the first
                        // 65536.
                        if (value.Length > 65536)
                        {
                            value = value.Substring(0, 65536);
                        }
                    }
                    private_sDescription = value;
                    this.AjouteHistoriqueModification("private_sDescription");
                }
            }
        }


        /// <summary>
        /// Récupère ou modifie le rang d'affichage dans la catégorie
        /// </summary>
        public Int32 iOrdre
        {
            get
            {
                return this.private_iOrdre;
            }
            set
            {
                // Changing iOrdre changes itrie on its next read, since itrie is computed on each
                // access and not cached.
                if (value != private_iOrdre)
                {
                    private_iOrdre = value;
                    this.AjouteHistoriqueModification("private_iOrdre");
                }
            }
        }


        /// <summary>
        /// Récupère ou modifie le produit est affiché dans l'écran de Production des honoraires
        /// </summary>
        public Boolean bVisible
        {
            get
            {
                return this.private_bVisible;
            }
            set
            {
                if (value != private_bVisible)
                {
                    private_bVisible = value;
                    this.AjouteHistoriqueModification("private_bVisible");
                }
            }
        }


        /// <summary>
        /// Récupère ou modifie le code de prestation
        /// </summary>
        public String sPrestCode
        {
            get
            {
                return this.private_sPrestCode;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if (value != private_sPrestCode)
                {
                    if (value != null)
                    {
                        // Both prestation codes, sPrestCode and sPrestCodeFact, are cut to 10
                        // characters.
                        if (value.Length > 10)
                        {
                            value = value.Substring(0, 10);
                        }
                    }
                    private_sPrestCode = value;
                    this.AjouteHistoriqueModification("private_sPrestCode");
                }
            }
        }

        /// <summary>
        /// Récupère ou modifie le regroupement des résultats des productions du cabinet
        /// </summary>
        public Boolean bRegroup
        {
            get
            {
                return this.private_bRegroup;
            }
            set
            {
                if (value != private_bRegroup)
                {
                    private_bRegroup = value;
                    this.AjouteHistoriqueModification("private_bRegroup");
                }
            }
        }


        /// <summary>
        /// Récupère ou modifie le totaux des produits du 2eme regroupement
        /// </summary>
        public Boolean bRegroup2
        {
            get
            {
                return this.private_bRegroup2;
            }
            set
            {
                if (value != private_bRegroup2)
                {
                    private_bRegroup2 = value;
                    this.AjouteHistoriqueModification("private_bRegroup2");
                }
            }
        }


        /// <summary>
        /// Récupère ou modifie le code de prestation pour la facturation
        /// </summary>
        public String sPrestCodeFact
        {
            get
            {
                return this.private_sPrestCodeFact;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if (value != private_sPrestCodeFact)
                {
                    if (value != null)
                    {
                        if (value.Length > 10)
                        {
                            value = value.Substring(0, 10);
                        }
                    }
                    private_sPrestCodeFact = value;
                    this.AjouteHistoriqueModification("private_sPrestCodeFact");
                }
            }
        }

        #endregion
    }
}

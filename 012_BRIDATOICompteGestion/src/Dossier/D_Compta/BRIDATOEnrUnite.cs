/*
 * Maps one row of the UNITE table to a change-tracked record holding a code, a label, a decimal
 * count, and quantity and unit-price bounds. A setter stores a value and calls
 * AjouteHistoriqueModification with the backing field's name only when the value differs from the
 * current one. The two string setters also turn null into "" and cut their values to 5 and 50
 * characters. BRIDATOTableUnite converts these records to and from Unite entities and uses sId as
 * the key.
 */
namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    using System;
    using BRIDATO.SQL;
    using System.ComponentModel.DataAnnotations;
    [BRIDATOAttributTableBdd("UNITE", false, false)]
    public class BRIDATOEnrUnite : BRIDATO.SQL.BRIDATOEnr
    {
        /// <summary>
        /// The third attribute argument is a literal here instead of ACDSQLConst.SQLTexte, and the
        /// same holds for the four bound fields below.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("UN_DEC", false, "4", true, false, 1, 0)]
        private int private_iDec;
        [BRIDATOAttributRubriqueBdd("UN_MINQTE", false, "0.0001", true, false, 1, 0)]
        private double private_rMinqte;
        [BRIDATOAttributRubriqueBdd("UN_MAXQTE", false, "999999.9999", true, false, 1, 0)]
        private double private_rMaxqte;
        [BRIDATOAttributRubriqueBdd("UN_MINPRIXUNI", false, "0.0001", true, false, 1, 0)]
        private double private_rMinprixuni;
        [BRIDATOAttributRubriqueBdd("UN_MAXPRIXUNI", false, "999999.9999", true, false, 1, 0)]
        private double private_rMaxprixuni;
        /// <summary>
        /// This is the key field. BRIDATOTableUnite copies Unite.Id into sId, passes it to
        /// SelectUnEnregistrement, and uses it to find the UNITE_COMPTE rows to delete.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("UN_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQLTexte, true, false, 1, 5)]
        private string private_sId = "";
        [BRIDATOAttributRubriqueBdd("UN_LIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQLTexte, true, false, 1, 50)]
        private string private_sLib = "";
        public BRIDATOEnrUnite()
        {
        }

        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableUnite);
        }

        /// <summary>
        /// Calling ToString on a string returns the string itself, so this yields the unit code, or
        /// "" on a new record.
        /// </summary>
        public override string ToString() => 
            this.private_sId.ToString();

        public string sId
        {
            get => 
                this.private_sId;
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                // The comparison happens before the 5-character cut. With "KGBRU" stored,
                // assigning "KGBRUT" counts as a change even though the stored text stays "KGBRU".
                if (value != this.private_sId)
                {
                    if (!string.IsNullOrEmpty(value) && (value.Length > 5))
                    {
                        value = value.Substring(0, 5);
                    }
                    this.private_sId = value;
                    base.AjouteHistoriqueModification("private_sId");
                }
            }
        }

        public string sLib
        {
            get => 
                this.private_sLib;
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sLib)
                {
                    // Labels longer than 50 characters keep their first 50.
                    if (!string.IsNullOrEmpty(value) && (value.Length > 50))
                    {
                        value = value.Substring(0, 50);
                    }
                    this.private_sLib = value;
                    base.AjouteHistoriqueModification("private_sLib");
                }
            }
        }

        public int iDec
        {
            get => 
                this.private_iDec;
            set
            {
                // There is no range check, so negative or very large decimal counts are stored as
                // given.
                if (value != this.private_iDec)
                {
                    this.private_iDec = value;
                    base.AjouteHistoriqueModification("private_iDec");
                }
            }
        }

        public double rMinqte
        {
            get => 
                this.private_rMinqte;
            set
            {
                // The comparison is exact double equality. Setting NaN always logs a change
                // because NaN never equals itself.
                if (value != this.private_rMinqte)
                {
                    this.private_rMinqte = value;
                    base.AjouteHistoriqueModification("private_rMinqte");
                }
            }
        }

        public double rMaxqte
        {
            get => 
                this.private_rMaxqte;
            set
            {
                // Each bound is set on its own, and nothing here checks that rMaxqte stays at or
                // above rMinqte.
                if (value != this.private_rMaxqte)
                {
                    this.private_rMaxqte = value;
                    base.AjouteHistoriqueModification("private_rMaxqte");
                }
            }
        }

        public double rMinprixuni
        {
            get => 
                this.private_rMinprixuni;
            set
            {
                if (value != this.private_rMinprixuni)
                {
                    this.private_rMinprixuni = value;
                    base.AjouteHistoriqueModification("private_rMinprixuni");
                }
            }
        }

        public double rMaxprixuni
        {
            get => 
                this.private_rMaxprixuni;
            set
            {
                if (value != this.private_rMaxprixuni)
                {
                    this.private_rMaxprixuni = value;
                    base.AjouteHistoriqueModification("private_rMaxprixuni");
                }
            }
        }
    }
}

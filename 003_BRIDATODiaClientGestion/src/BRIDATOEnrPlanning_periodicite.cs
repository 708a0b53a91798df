/*
 * Pairs BRIDATOTablePlanning_periodicite with BRIDATOEnrPlanning_periodicite, each returning the
 * other's type, and maps a PLANNING_PERIODICITE record. Integers and longs are stored as given,
 * and the memo is cut to 65536 characters. The two dates are kept as strings but checked by
 * BRIDATODate.DateValide in Jma format; a failed check throws BRIDATOEnrExceptionDateInvalide
 * before any field is touched. Each setter calls AjouteHistoriqueModification with the backing
 * field's name only when the value changes.
 */
namespace BRIDATO.DiaClient.Gestion
{
    internal class BRIDATOTablePlanning_periodicite : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrPlanning_periodicite>
    {
        /// <summary>
        /// With only a connection, this overload is chosen and barchive is false; the internal
        /// overload lets this assembly request true.
        /// </summary>
        public BRIDATOTablePlanning_periodicite(BRIDATO.SQL.BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }

        internal BRIDATOTablePlanning_periodicite(BRIDATO.SQL.BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        {
        }

        protected override System.Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrPlanning_periodicite);
        }
    }

    [BRIDATO.SQL.BRIDATOAttributTableBdd("PLANNING_PERIODICITE", false)]
    public class BRIDATOEnrPlanning_periodicite : BRIDATO.SQL.BRIDATOEnr
    {
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("PLAPER_ID", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 6, 0)]
        private long private_idId;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("PLAPER_I_PERIODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 6, 0)]
        private int private_iPeriode;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("PLAPER_I_TYPEFIN", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 6, 0)]
        private int private_iTypefin;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("PLAPER_I_NBOCCURRENCE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 6, 0)]
        private int private_iNboccurrence;
        /// <summary>
        /// PLA_ID_REGROUPEMENT is a raw long, with no link to a planning record in this class.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("PLA_ID_REGROUPEMENT", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 40, 0)]
        private long private_idPlaRegroupement;
        /// <summary>
        /// The dates are strings whose attribute carries 8 as its last argument, yet the setters
        /// validate rather than truncate them.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("PLAPER_DATE_DEB", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 6, 8)]
        private string private_dDateDeb = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("PLAPER_DATE_FIN", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 6, 8)]
        private string private_dDateFin = "";
        /// <summary>
        /// The memo field and its property are named s and map to PLAPER_MEMO.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("PLAPER_MEMO", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 6, 65536)]
        private string private_s = "";

        public BRIDATOEnrPlanning_periodicite()
        {
        }

        public override System.Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTablePlanning_periodicite);
        }

        public override string ToString()
        {
            // Prints the id, or "0" until idId is set.
            return this.private_idId.ToString();
        }

        public long idId
        {
            get
            {
                return this.private_idId;
            }
            set
            {
                if (value != this.private_idId)
                {
                    this.private_idId = value;
                    this.AjouteHistoriqueModification("private_idId");
                }
            }
        }

        public int iPeriode
        {
            get
            {
                return this.private_iPeriode;
            }
            set
            {
                // iPeriode takes any int; this class gives no meaning to particular values.
                if (value != this.private_iPeriode)
                {
                    this.private_iPeriode = value;
                    this.AjouteHistoriqueModification("private_iPeriode");
                }
            }
        }

        /// <summary>
        /// Empty or null clears the date without validation; any other value must pass the Jma date
        /// check or a BRIDATOEnrExceptionDateInvalide is thrown.
        /// </summary>
        public string dDateDeb
        {
            get
            {
                return this.private_dDateDeb;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_dDateDeb)
                {
                    // The exception is thrown before assignment, so a rejected date leaves the old
                    // value in place and nothing reaches the history call.
                    if (!string.IsNullOrEmpty(value) && !BRIDATO.Util.BRIDATODate.DateValide(value, BRIDATO.Util.BRIDATODate.Format.Jma))
                    {
                        throw new BRIDATO.SQL.BRIDATOEnrExceptionDateInvalide("Date invalide (Date de début) ");
                    }
                    this.private_dDateDeb = value;
                    this.AjouteHistoriqueModification("private_dDateDeb");
                }
            }
        }

        public int iTypefin
        {
            get
            {
                return this.private_iTypefin;
            }
            set
            {
                // Stored as any int; this class applies no rule linking it to iNboccurrence or the
                // dates.
                if (value != this.private_iTypefin)
                {
                    this.private_iTypefin = value;
                    this.AjouteHistoriqueModification("private_iTypefin");
                }
            }
        }

        public int iNboccurrence
        {
            get
            {
                return this.private_iNboccurrence;
            }
            set
            {
                // A count of 0 or a negative number is stored like any other int.
                if (value != this.private_iNboccurrence)
                {
                    this.private_iNboccurrence = value;
                    this.AjouteHistoriqueModification("private_iNboccurrence");
                }
            }
        }

        public string dDateFin
        {
            get
            {
                return this.private_dDateFin;
            }
            set
            {
                // Same rule as dDateDeb, with the message naming the end date; null becomes "" and
                // clears the stored date.
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_dDateFin)
                {
                    // No comparison with dDateDeb is made, so this setter accepts an end date
                    // before the start date.
                    if (!string.IsNullOrEmpty(value) && !BRIDATO.Util.BRIDATODate.DateValide(value, BRIDATO.Util.BRIDATODate.Format.Jma))
                    {
                        throw new BRIDATO.SQL.BRIDATOEnrExceptionDateInvalide("Date invalide (Date de fin) ");
                    }
                    // A valid new date is stored exactly as given, with no reformatting.
                    this.private_dDateFin = value;
                    this.AjouteHistoriqueModification("private_dDateFin");
                }
            }
        }

        public string s
        {
            get
            {
                return this.private_s;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_s)
                {
                    // Example: a 70000-character memo is stored as its first 65536 characters;
                    // shorter text is kept whole.
                    if (!string.IsNullOrEmpty(value) && value.Length > 65536)
                    {
                        value = value.Substring(0, 65536);
                    }
                    this.private_s = value;
                    this.AjouteHistoriqueModification("private_s");
                }
            }
        }

        public long idPlaRegroupement
        {
            get
            {
                return this.private_idPlaRegroupement;
            }
            set
            {
                // Setting idPlaRegroupement to its current value records nothing.
                if (value != this.private_idPlaRegroupement)
                {
                    this.private_idPlaRegroupement = value;
                    this.AjouteHistoriqueModification("private_idPlaRegroupement");
                }
            }
        }
    }
}

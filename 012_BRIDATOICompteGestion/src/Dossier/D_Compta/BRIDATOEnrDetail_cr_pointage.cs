/*
 * Holds one row of the DETAIL_CR_POINTAGE table as five integer columns, keyed on DET_CODE. Each
 * setter stores the new value and passes the private field's name to AjouteHistoriqueModification,
 * but only when the value differs from the one held. ToString returns the key, and
 * getTypeBRIDATOTable links the record to BRIDATOTableDetail_cr_pointage.
 */
using BRIDATO.SQL;
using System;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    [BRIDATOAttributTableBdd("DETAIL_CR_POINTAGE", false, false)]
    public class BRIDATOEnrDetail_cr_pointage : BRIDATO.SQL.BRIDATOEnr
    {
        public BRIDATOEnrDetail_cr_pointage()
        {
        }
        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableDetail_cr_pointage); }


        public override string ToString()
        {
            // A new record gives "0", since the int field starts at zero.
            return private_iId.ToString();
        }


        /// <summary>
        /// This is the key field: its second attribute argument is true, unlike the other four,
        /// which also carry "0" as their default text.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DET_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 0)]
        private int private_iId;
        [BRIDATOAttributRubriqueBdd("CR_CODE", false, "0", true, false, 1, 0)]
        private int private_iCrCode;
        [BRIDATOAttributRubriqueBdd("LE_POINT", false, "0", true, false, 1, 0)]
        private int private_iLePoint;
        [BRIDATOAttributRubriqueBdd("LE_PARA_POINT", false, "0", true, false, 1, 0)]
        private int private_iLeParaPoint;
        [BRIDATOAttributRubriqueBdd("HLE_PARA_POINT", false, "0", true, false, 1, 0)]
        private int private_iHleParaPoint;

        public int iId
        {
            get { return private_iId; }
            set
            {
                // Assigning 0 to a fresh record is not a change, so no history entry is made.
                // BRIDATOTableDetail_cr_pointage relies on Id 0 to mean a new row.
                if (value != private_iId)
                {
                    private_iId = value;
                    AjouteHistoriqueModification("private_iId");
                }
            }

        }
        public int iCrCode
        {
            get { return private_iCrCode; }
            set
            {
                if (value != private_iCrCode)
                {
                    private_iCrCode = value;
                    AjouteHistoriqueModification("private_iCrCode");
                }
            }

        }
        public int iLePoint
        {
            get { return private_iLePoint; }
            set
            {
                if (value != private_iLePoint)
                {
                    private_iLePoint = value;
                    AjouteHistoriqueModification("private_iLePoint");
                }
            }

        }
        public int iLeParaPoint
        {
            get { return private_iLeParaPoint; }
            set
            {
                if (value != private_iLeParaPoint)
                {
                    private_iLeParaPoint = value;
                    AjouteHistoriqueModification("private_iLeParaPoint");
                }
            }

        }
        public int iHleParaPoint
        {
            get { return private_iHleParaPoint; }
            set
            {
                // Same change-only rule as the other columns: setting the value it already holds
                // adds nothing to the history.
                if (value != private_iHleParaPoint)
                {
                    private_iHleParaPoint = value;
                    AjouteHistoriqueModification("private_iHleParaPoint");
                }
            }

        }
    }
}

using System;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// XML Factur-X mémorisé d'un document du panier iDepot.
    /// </summary>
    [BRIDATO.SQL.BRIDATOAttributTableBdd("PANIERE_FACTUREX", false)]
    public class BRIDATOEnrPaniere_facturex : BRIDATO.SQL.BRIDATOEnr
    {
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("PFACX_ID", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private long private_idId = 0;
        /// <summary>
        /// Links to the iDepot basket document. It stays 0 until assigned.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("PDOC_ID", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private long private_idPdoc = 0;
        /// <summary>
        /// The whole Factur-X XML is held in this one string column. The setter compares the full
        /// text ordinally, so assigning identical XML records no change.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("PFACX_XML", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 65536)]
        private string private_s = "";

        /// <summary>
        /// Names the table class tied to this record type.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTablePaniere_facturex);
        }

        public override string ToString()
        {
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

        public long idPdoc
        {
            get
            {
                return this.private_idPdoc;
            }
            set
            {
                if (value != this.private_idPdoc)
                {
                    this.private_idPdoc = value;
                    this.AjouteHistoriqueModification("private_idPdoc");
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
                if (value != this.private_s)
                {
                    this.private_s = value;
                    this.AjouteHistoriqueModification("private_s");
                }
            }
        }
    }
}

/*
 * Maps one row of the DOCBLOB table to an object with two stored fields, a text column and an
 * identifier column. The text is reached through sCodeDeloc and the identifier through idId. Only
 * the idId setter calls AjouteHistoriqueModification, and only when the new value differs from the
 * current one. getTypeBRIDATOTable ties the record to BRIDATOTableDocblob, and ToString gives the
 * identifier as text.
 */
using System;
using System.Windows;
using BRIDATO.SQL;
using BRIDATO.Util;
namespace BRIDATO.DiaClient.Gestion
{
    [BRIDATOAttributTableBdd("DOCBLOB", false)]
    public class BRIDATOEnrDocblob : BRIDATOEnr
    {
        #region Accesseurs pour les champs en table
        [BRIDATOAttributRubriqueBdd("DOCBLOB_BLOB", false, null, true, false, 0, 0)]
        private string _CodeDeloc;
        [BRIDATOAttributRubriqueBdd("DOCBLOB_ID", true, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 1, 0)]
        private Int64 private_idId;
        /// <summary>
        /// The getter returns at most the first 10 characters, and null when the stored value is null.
        /// </summary>
        public string sCodeDeloc { get { return (_CodeDeloc == null || _CodeDeloc.Length <= 10) ? _CodeDeloc : _CodeDeloc.Substring(0, 10); } set { _CodeDeloc= value; } }
        #endregion
        #region Constructeur
        public BRIDATOEnrDocblob() { }
        #region Interface
        /// <summary>
        /// Returns the table class that goes with this record type.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableDocblob);
        }
        public override string ToString()
        {
            // A record with identifier 42 prints as "42".
            return private_idId.ToString();
        }
        #endregion
        #endregion
        #region Accesseurs
        public Int64 idId
        {
            get
            {
                return private_idId;
            }
            set
            {
                // Assigning the value already held records nothing, so writing 5 over 5 leaves the
                // modification history unchanged.
                if (value != this.private_idId)
                {
                    this.private_idId = value;
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }
        #endregion
    }
}

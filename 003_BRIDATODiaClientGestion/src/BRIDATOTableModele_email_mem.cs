using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    class BRIDATOTableModele_email_mem : BRIDATOTable<BRIDATOEnrModele_email_mem>
    {

        #region méthodes métier
        /// <summary>
        /// Récupère les enregistrements modèles de mails
        /// </summary>
        /// <returns></returns>
        public BRIDATOEnrModele_email_mem[] RecupererModelesEmails()
        {
            // This runs no query. It returns whatever the last select on this instance loaded, so
            // it is empty before any select.
            return enregistrements;
        }
        /// <summary>
        /// Récupère les enregistrements modèles de mails d'un type
        /// </summary>
        /// <param name="types"></param>
        /// <returns></returns>
        public BRIDATOEnrModele_email_mem[] RecupererModelesEmails(BRIDATOEnumModeleEmail[] types)
        {
            // The enum values are sent as their integer codes. For example, two types with codes 2
            // and 5 become "2,5" for the IN condition on MEM_I_TYPE.
            IEnumerable<Int32> types_int = types.Select(e => (Int32)e);
            string types_a_recup =String.Join(",", types_int);
            SQLSelectEnregistrements(outilSQL.construitConditionIn(types_a_recup, "MEM_I_TYPE"));
            return enregistrements;
        }
        /// <summary>
        /// Récupère le modèle de mail d'un type à partir du code de modèle email
        /// </summary>
        /// <param name="type"></param>
        /// <param name="modelEmailCode"></param>
        /// <returns></returns>
        public BRIDATOEnrModele_email_mem RecupererModeleEmail(BRIDATOEnumModeleEmail type, String modelEmailCode = null)
        {
            // The type is written as its integer code, so it needs no quoting. Only the code,
            // which is free text, goes through Quote.
            string where = "MEM_I_TYPE=" + (Int32)type;
            // A null or empty code drops the MEM_CODE filter, so any template of the type can
            // match.
            if (!String.IsNullOrEmpty(modelEmailCode))
            {
                where += " AND MEM_CODE=" + outilSQL.Quote(modelEmailCode);
            }
            SQLSelectEnregistrements(where);
            // When several rows match, only the first one loaded is returned. When none match, the
            // result is null.
            if (premierEnregistrementExist())
            {
                return enregistrements[0];
            }
            return null;
        }
        #endregion
        #region constructeurs
        public BRIDATOTableModele_email_mem(BRIDATOBddCnx bddcnx)
            : base(bddcnx)
        {
        }
        internal BRIDATOTableModele_email_mem(BRIDATOBddCnx bddcnx, Boolean barchive = false)
            : base(bddcnx, barchive)
        {
        }
        #endregion
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrModele_email_mem);
        }
    }
}

using BRIDATO.Util;

namespace BRIDATO.SQL
{
    [System.Serializable]
    public class BRINORELException : BRIDATOErrorException
    {
        /// <summary>
        /// Requête en erreur
        /// </summary>
        public string sSQL;

        /// <summary>
        /// Requête en erreur
        /// </summary>
        public BRINORELException(string psMessage, string psSQL) : base(psMessage)
        {
            // The SQL text is kept so that getMessage can append it to the error message.
            sSQL = psSQL;
        }

        /// <summary>
        /// Retourne le message exception avec la requête
        /// </summary>
        /// <returns>String</returns>
        public override string getMessage()
        {
            return this.sMessage + "\n\nRequête en erreur :\n" + sSQL;
        }

        /// <summary>
        /// This throws a typed WCF fault that carries this exception, so the exception must stay
        /// serializable.
        /// </summary>
        public override void faultException()
        {
            throw new System.ServiceModel.FaultException<BRINORELException>(this);
        }
    }
}

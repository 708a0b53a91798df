using System;
using System.Runtime.Serialization;

namespace BRIDATO.Util
{
    /// <summary>
    /// Base of the suite's errors: sMessage holds the message, getMessage gives the text shown to
    /// the user and faultException rethrows it as a typed WCF fault.
    /// </summary>
    [Serializable]
    public class BRIDATOErrorException : Exception
    {
        public string sMessage;

        public BRIDATOErrorException(string psMessage) : base(psMessage)
        {
            sMessage = psMessage;
        }

        protected BRIDATOErrorException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            sMessage = Message;
        }

        public virtual string getMessage()
        {
            return sMessage;
        }

        public virtual void faultException()
        {
            throw new System.ServiceModel.FaultException<BRIDATOErrorException>(this);
        }
    }

    /// <summary>
    /// Error raised by the suite; the second argument carries the detail (SQL request or server
    /// message) appended by getMessage.
    /// </summary>
    [Serializable]
    public class BRIDATOException : BRIDATOErrorException
    {
        public string sDetail;

        public BRIDATOException(string psMessage) : base(psMessage)
        {
        }

        public BRIDATOException(string psMessage, string psDetail) : base(psMessage)
        {
            sDetail = psDetail;
        }

        protected BRIDATOException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public override string getMessage()
        {
            return String.IsNullOrEmpty(sDetail) ? sMessage : sMessage + "\n\n" + sDetail;
        }

        public override void faultException()
        {
            throw new System.ServiceModel.FaultException<BRIDATOException>(this);
        }
    }

    /// <summary>
    /// Raised when a BRIDATOEnr holds no field of the asked name.
    /// </summary>
    [Serializable]
    public class BRIDATOExceptionRubriqueInexistante : BRIDATOException
    {
        public BRIDATOExceptionRubriqueInexistante(string psMessage) : base(psMessage)
        {
        }
    }
}

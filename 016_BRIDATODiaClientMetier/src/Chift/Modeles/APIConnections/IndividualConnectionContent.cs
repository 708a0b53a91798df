
namespace BRIDATO.DiaClient.Metier.Chift.Modeles.APIConnections
{
    /// <summary>
    /// Each of the three strings is described as holding at most 100 characters.
    /// </summary>
    public class IndividualConnectionContent
    {

        /// <summary>
        /// maximum size 100
        /// </summary>
        public string clientReference
        {
            get;
            set;
        }

        /// <summary>
        /// maximum size 100
        /// </summary>
        public string scopeType
        {
            get;
            set;
        }

        /// <summary>
        /// maximum size 100
        /// </summary>
        public string scopeReference
        {
            get;
            set;
        }
    }
}

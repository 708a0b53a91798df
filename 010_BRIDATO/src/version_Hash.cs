using System.Security.Cryptography;

namespace BRIDATO
{
    namespace Secu
    {


        /// <summary>
        /// Default is 0, so an uninitialized version_Hash value means Default.
        /// </summary>
        public enum version_Hash
        {
            /// <summary>
            /// Hash par défaut
            /// </summary>
            Default = 0,
            /// <summary>
            /// Hash version V1 par constance 
            /// </summary>
            V1 = 1
        }

    }

}

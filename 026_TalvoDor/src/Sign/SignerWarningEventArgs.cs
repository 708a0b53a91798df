using System;

namespace TalvoDor.Sign
{
    /// <summary>
    /// Represents parameters of a <see cref="Signer.OnWarning">Signer warning event</see>.
    /// </summary>
    public class SignerWarningEventArgs
        : EventArgs
    {
        /// <summary>
        /// Gets a message that describes the warning in English.
        /// </summary>
        public string Message { get; private set; }

        /// <summary>
        /// Gets the warning category, which defines how the warning is treated by default.
        /// </summary>
        /// <seealso cref="WarningCategory"/>
        public WarningCategory Category { get; private set; }

        /// <summary>
        /// Gets context information about the warning.
        /// </summary>
        public string Context { get; private set; }

        /// <summary>
        /// Internal so that only the library raises these events; all properties are set once here
        /// and have private setters, so handlers see fixed values.
        /// </summary>
        internal SignerWarningEventArgs(string message, WarningCategory category, string context)
        {
            Message = message;
            Category = category;
            Context = context;
        }
    }
}

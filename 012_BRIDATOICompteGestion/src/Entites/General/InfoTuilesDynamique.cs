/*
 * Groups five int counters and two strings into one data contract under the TableauDeBord
 * namespace. Its member names keep the PascalCase of the properties, unlike the lower-case names
 * of the other contracts here. No value is worked out in the class: each property stores what it
 * is given after an equality check.
 */
namespace BRIDATO.ICompte.Gestion.Entites.General
{
    using System.Runtime.Serialization;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The contract namespace ends in TableauDeBord while the C# namespace is General. Serialized
    /// data is bound to the former, so moving the class in code leaves the wire format unchanged.
    /// </summary>
    [DataContract(Namespace = "BridatoICompte.Entites.TableauDeBord")]
    [ClassInterface(ClassInterfaceType.None)]
    public class InfoTuilesDynamique : IInfoTuilesDynamique
    {
        /// <summary>
        /// The counters are plain ints with no lower bound, so a negative count is stored as given,
        /// and a member missing from incoming data reads as 0.
        /// </summary>
        private int _NombreReleveIBanque;
        [DataMember(Name = "NombreReleveIBanque")]
        public int NombreReleveIBanque
        {
            get
            {
                return this._NombreReleveIBanque;
            }
            set
            {
                if ((this._NombreReleveIBanque == value))
                {
                    return;
                }
                this._NombreReleveIBanque = value;
            }
        }
        private int _NombreFactureRefusees;
        [DataMember(Name = "NombreFactureRefusees")]
        public int NombreFactureRefusees
        {
            get
            {
                return this._NombreFactureRefusees;
            }
            set
            {
                if ((this._NombreFactureRefusees == value))
                {
                    return;
                }
                this._NombreFactureRefusees = value;
            }
        }
        private int _NombreFactureAIntegrer;
        [DataMember(Name = "NombreFactureAIntegrer")]
        public int NombreFactureAIntegrer
        {
            get
            {
                return this._NombreFactureAIntegrer;
            }
            set
            {
                if ((this._NombreFactureAIntegrer == value))
                {
                    return;
                }
                this._NombreFactureAIntegrer = value;
            }
        }
        /// <summary>
        /// MajDonneesIComptes is held as a string rather than a DateTime, so its format is whatever
        /// the producer wrote; nothing here parses or checks it.
        /// </summary>
        private string _MajDonneesIComptes;
        [DataMember(Name = "MajDonneesIComptes")]
        public string MajDonneesIComptes
        {
            get
            {
                return this._MajDonneesIComptes;
            }
            set
            {
                if ((this._MajDonneesIComptes == value))
                {
                    return;
                }
                this._MajDonneesIComptes = value;
            }
        }
        private int _NombreTachesICompta;
        [DataMember(Name = "NombreTachesICompta")]
        public int NombreTachesICompta
        {
            get
            {
                return this._NombreTachesICompta;
            }
            set
            {
                if ((this._NombreTachesICompta == value))
                {
                    return;
                }
                this._NombreTachesICompta = value;
            }
        }
        private int _NombreEcrituresAIntegrer;
        [DataMember(Name = "NombreEcrituresAIntegrer")]
        public int NombreEcrituresAIntegrer
        {
            get
            {
                return this._NombreEcrituresAIntegrer;
            }
            set
            {
                if ((this._NombreEcrituresAIntegrer == value))
                {
                    return;
                }
                this._NombreEcrituresAIntegrer = value;
            }
        }
         /// <summary>
         /// Like MajDonneesIComptes, this is an unparsed string, and it is null rather than empty
         /// until assigned.
         /// </summary>
         private string _DerniereEcritureICompta;
        [DataMember(Name = "DerniereEcritureICompta")]
        public string DerniereEcritureICompta
        {
            get
            {
                return this._DerniereEcritureICompta;
            }
            set
            {
                if ((this._DerniereEcritureICompta == value))
                {
                    return;
                }
                this._DerniereEcritureICompta = value;
            }
        }
    }
}

/*
 * Describes a task attached to a code, with its subject, note, progress and completion flag, as a
 * data contract.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace BRIDATO.ICompte.Gestion.Entites.BRIDATOBanque
{
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract(Namespace = "BridatoICompte.Entites.BRIDATOBanque")]
    public class TacheBridatoBanque : ITacheBridatoBanque
    {
        private int _Id;
        /// <summary>
        /// Nullable, so a task without a creation date holds null instead of a default date.
        /// </summary>
        private DateTime? _DateCreation;
        private string _Sujet;
        private string _Note;
        private bool _Termine;
        private int _Avancement;
        private int _BridatoCode;

        [DataMember(Name = "id")]
        public int Id
        {
            get { return _Id; }
            set
            {
                if (_Id == value)
                    return;
                _Id = value;
            }
        }

        [DataMember(Name = "dateCreation")]
        public DateTime? DateCreation
        {
            get { return _DateCreation; }
            set
            {
                if (_DateCreation == value)
                    return;
                _DateCreation = value;
            }
        }

        [DataMember(Name = "sujet")]
        public string Sujet
        {
            get { return _Sujet; }
            set
            {
                if (_Sujet == value)
                    return;
                _Sujet = value;
            }
        }

        [DataMember(Name = "note")]
        public string Note
        {
            get { return _Note; }
            set
            {
                if (_Note == value)
                    return;
                _Note = value;
            }
        }

        /// <summary>
        /// Termine and Avancement are independent: setting one does not change the other, and no
        /// code here ties progress to completion.
        /// </summary>
        [DataMember(Name = "termine")]
        public bool Termine
        {
            get { return _Termine; }
            set
            {
                if (_Termine == value)
                    return;
                _Termine = value;
            }
        }
        
        /// <summary>
        /// Any int is accepted; no range such as 0 to 100 is enforced here.
        /// </summary>
        [DataMember(Name = "avancement")]
        public int Avancement
        {
            get { return _Avancement; }
            set
            {
                if (_Avancement == value)
                    return;
                _Avancement = value;
            }
        }

        /// <summary>
        /// Holds 0 when never assigned, in the same way as Id and Avancement.
        /// </summary>
        [DataMember(Name = "bridatoCode")]
        public int BridatoCode
        {
            get { return _BridatoCode; }
            set
            {
                if (_BridatoCode == value)
                    return;
                _BridatoCode = value;
            }
        }
    }
}

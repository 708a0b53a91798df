/*
 * Stores seven values for one record as a data contract: two bools, two Int32 values and three
 * strings, each behind a property that assigns its field only when the incoming value differs.
 * Nothing is computed or checked beyond that equality test, so any string, including null, and any
 * Int32 is accepted.
 */
using System;
using System.Security.Cryptography;
using System.Runtime.Serialization;


namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    /// <summary>
    /// With no Order on the DataMember attributes, the serializer emits members alphabetically by
    /// Name, here arbogedCh, chemin, cycCode, daaId, id, inclusDa, modeleGed, so declaration order
    /// has no effect on the payload.
    /// </summary>
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class DocumentCycle : IDocumentCycle
    {

        private Int32 _Id; //$
        private String _Chemin; //$
        private String _CycCode; //$
        private Int32 _DaaId; //$
        private String _ArbogedCh; //$
        private bool _ModeleGed; //$
        private bool _InclusDa; //$

        /// <summary>
        /// Since IsRequired is not set, members missing from incoming data are left at their zero
        /// values on deserialization: 0 for the Int32 values, null for the strings and false for
        /// the bools.
        /// </summary>
        [DataMember(Name = "id")]
        public Int32 Id                                              // cle primaire
        {
            get { return _Id; }
            set
            {
                if (_Id == value) return;

                _Id = value;

            }
        }
        
        [DataMember(Name = "chemin")]
        public String Chemin
        {
            get { return _Chemin; }
            set
            {
                if (_Chemin == value) return;

                _Chemin = value;

            }
        }
        
        [DataMember(Name = "cycCode")]
        public String CycCode
        {
            get { return _CycCode; }
            set
            {
                if (_CycCode == value) return;

                _CycCode = value;

            }
        }
        
        [DataMember(Name = "daaId")]
        public Int32 DaaId
        {
            get { return _DaaId; }
            set
            {
                if (_DaaId == value) return;

                _DaaId = value;

            }
        }
        
        [DataMember(Name = "arbogedCh")]
        public String ArbogedCh
        {
            get { return _ArbogedCh; }
            set
            {
                if (_ArbogedCh == value) return;

                _ArbogedCh = value;

            }
        }
        
        [DataMember(Name = "modeleGed")]
        public bool ModeleGed
        {
            get { return _ModeleGed; }
            set
            {
                // Both bool setters compare with ==, so on a fresh instance assigning false
                // returns at once and only assigning true writes.
                if (_ModeleGed == value) return;

                _ModeleGed = value;

            }
        }
        
        [DataMember(Name = "inclusDa")]
        public bool InclusDa
        {
            get { return _InclusDa; }
            set
            {
                if (_InclusDa == value) return;

                _InclusDa = value;

            }
        }
    }
}

/*
 * Carries one record as a plain data contract with seven fields, each behind a property whose
 * getter returns the field and whose setter assigns it after an equality check that skips equal
 * values. All seven properties carry DataMember, so DataContractSerializer writes and reads each
 * of them under its camelCase Name, and no other logic runs on get or set.
 */
using System;
using System.Security.Cryptography;
using System.Runtime.Serialization;


namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    /// <summary>
    /// The serialized shape comes from this namespace and the DataMember Names, not from the C#
    /// identifiers: renaming a property leaves the contract unchanged, while editing a Name breaks
    /// existing payloads. ClassInterface None gives COM callers no class interface, so they reach
    /// the object only through IDocumentCompte.
    /// </summary>
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class DocumentCompte : IDocumentCompte
    {

        private Int32 _Id; //$
        private String _CptCode; //$
        private Int32 _DaaId; //$
        private String _ArbogedCh; //$
        private String _Lib; //$
        private DateTime _Date; //$
        private bool _DocInclusDa; //$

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
        
        [DataMember(Name = "cptCode")]
        public String CptCode
        {
            get { return _CptCode; }
            set
            {
                if (_CptCode == value) return;

                _CptCode = value;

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
        
        [DataMember(Name = "lib")]
        public String Lib
        {
            get { return _Lib; }
            set
            {
                if (_Lib == value) return;

                _Lib = value;

            }
        }
        
        [DataMember(Name = "date")]
        public DateTime Date
        {
            get { return _Date; }
            set
            {
                // DateTime == compares ticks only, so setting the same instant with another Kind
                // returns here and keeps the stored Kind.
                if (_Date == value) return;

                _Date = value;

            }
        }
        
        [DataMember(Name = "docInclusDa")]
        public bool DocInclusDa
        {
            get { return _DocInclusDa; }
            set
            {
                if (_DocInclusDa == value) return;

                _DocInclusDa = value;

            }
        }
    }
}

/*
 * Presents a BRIDATOEnrType_idepot record: identifier, label, family, default and processing
 * flags, allowed extensions, maximum document size and a collaborator-only flag. Several getters
 * derive values instead of passing them through: a fallback label, a nullable family, and a list
 * of extensions split from one stored string. All values are only read from the record.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.Entite;

namespace BRIDATO.DiaClient.Metier.DiaClient.Entite
{
    public class BRIDATOEntitePaniereType : BRIDATOEntiteDia
    {
        /// <summary>
        /// Protected rather than private, so subclasses can read the wrapped record directly.
        /// </summary>
        protected BRIDATOEnrType_idepot _type;

        public BRIDATOEntitePaniereType()
        {

        }

        public BRIDATOEntitePaniereType(BRIDATOBddDiaClientCnx cnxDia, BRIDATOEnrType_idepot type) : base(cnxDia)
        {
            _type = type;
        }

        public long Id
        {
            get
            {
                return _type.idId;
            }
            set
            {

            }
        }

        public string Libelle
        {
            get
            {
                // Null and empty labels both fall back to the fixed text "Panière sans libellé",
                // so a display never shows a blank label.
                if(!String.IsNullOrEmpty(_type.sLibelle))
                {
                    return _type.sLibelle;
                }

                return "Panière sans libellé";
            }
            set
            {

            }
        }

        public BRIDATOEnumFamilleType? Famille
        {
            get
            {
                // Undefined integers give null rather than a cast value outside the enumeration.
                if (Enum.IsDefined(typeof(BRIDATOEnumFamilleType), _type.iType))
                {
                    return (BRIDATOEnumFamilleType)_type.iType;
                }

                return null;
            }
            set
            {

            }
        }

        public bool Defaut
        {
            get
            {
                return _type.bDefaut;
            }
            set
            {

            }
        }

        public bool Traitement
        {
            get
            {
                return _type.bTraitement;
            }
            set
            {

            }
        }

        public List<string> ExtensionsAutorisees
        {
            get
            {
                // A new list is built on each read, so changes made to a returned list never reach
                // the record.
                var listeExtensions = new List<string>();

                if (!String.IsNullOrEmpty(_type.sExtensions))
                {
                    // Split keeps empty entries: "pdf;docx" gives pdf and docx, while "pdf;" gives
                    // pdf and an empty string. No trimming or case change is applied.
                    string[] extensions = _type.sExtensions.Split(';');

                    if(extensions.Length > 0)
                    {
                        listeExtensions = extensions.ToList();
                    }
                    
                    return listeExtensions;
                }

                // Null or empty stored text gives null rather than an empty list, so callers must
                // check for null before iterating.
                return null;
            }
            set
            {

            }
        }

        public int TailleMaximaleAutorisee
        {
            get
            {
                return _type.iTailledocmax;
            }
            set
            {

            }
        }

        public bool CollaborateurUniquement
        {
            get
            {
                return _type.bCollab;
            }
            set
            {

            }
        }
    }
}

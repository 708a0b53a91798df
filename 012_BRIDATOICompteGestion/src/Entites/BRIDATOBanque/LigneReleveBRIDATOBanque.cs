/*
 * Carries one statement line (ids, label, date, extra label, debit and credit), its breakdown
 * lines and the id and origin of a linked document, as a WCF data contract reached by COM clients
 * only through ILigneReleveBRIDATOBanque. Each property setter returns early when the new value
 * equals the stored one. ToBridatoBanqueInfo turns the line into the database-layer
 * BridatoBanqueInfo, wrapping IdDocument and OrgDocument in a BridatoBanqueDocument to obtain
 * LiGed. Wire names come from the camelCase DataMember names, so renaming a C# property leaves the
 * contract unchanged.
 */
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using System;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace BRIDATO.ICompte.Gestion.Entites.BRIDATOBanque
{
    /// <summary>
    /// LigneReleve BRIDATOBanque
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [DataContract(Namespace = "BridatoICompte.Entites.BRIDATOBanque")]
    public class LigneReleveBRIDATOBanque : ILigneReleveBRIDATOBanque
    {
        #region Membres

        /// <summary>
        /// With no initializers, IdDocument is 0 and OrgDocument holds the enum's zero value. This
        /// differs from the -1 / Aucun defaults used by BridatoBanqueDocument's parameterless
        /// constructor.
        /// </summary>
        int _Id;
        int _Code;
        int _LiCode;
        string _Lib;
        /// <summary>
        /// Nullable: a line without a date holds null here, not DateTime.MinValue.
        /// </summary>
        DateTime? _Date;
        string _Libcplt;
        double _Deb;
        double _Cre;
        /// <summary>
        /// Breakdown lines are kept as a plain array and are not carried over by
        /// ToBridatoBanqueInfo.
        /// </summary>
        LigneVentilationBridatoBanque[] _LignesVentilation;
        /// <summary>
        /// _IdDocument and _OrgDocument are combined into one BridatoBanqueDocument by
        /// ToBridatoBanqueInfo.
        /// </summary>
        long _IdDocument;
        OrigineDocument _OrgDocument;
        #endregion

        #region Propriétés

        /// <summary>
        /// Id
        /// </summary>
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

        /// <summary>
        /// Code
        /// </summary>
        [DataMember(Name = "code")]
        public int Code
        {
            get { return _Code; }
            set
            {
                if (_Code == value)
                    return;
                _Code = value;
            }
        }

        /// <summary>
        /// LiCode
        /// </summary>
        [DataMember(Name = "liCode")]
        public int LiCode
        {
            get { return _LiCode; }
            set
            {
                if (_LiCode == value)
                    return;
                _LiCode = value;
            }
        }

        /// <summary>
        /// Lib
        /// </summary>
        [DataMember(Name = "lib")]
        public string Lib
        {
            get { return _Lib; }
            set
            {
                if (_Lib == value)
                    return;
                _Lib = value;
            }
        }

        /// <summary>
        /// Date
        /// </summary>
        [DataMember(Name = "date")]
        public DateTime? Date
        {
            get { return _Date; }
            set
            {
                // Comparison on DateTime? treats two nulls as equal and a null against a value as
                // different, so clearing a set date does store null.
                if (_Date == value)
                    return;
                _Date = value;
            }
        }

        /// <summary>
        /// Libcplt
        /// </summary>
        [DataMember(Name = "libcplt")]
        public string Libcplt
        {
            get { return _Libcplt; }
            set
            {
                if (_Libcplt == value)
                    return;
                _Libcplt = value;
            }
        }

        /// <summary>
        /// Deb
        /// </summary>
        [DataMember(Name = "deb")]
        public double Deb
        {
            get { return _Deb; }
            set
            {
                // For double, NaN never equals NaN, so assigning NaN always writes the field; 0.1
                // + 0.2 and 0.3 also count as different values.
                if (_Deb == value)
                    return;
                _Deb = value;
            }
        }

        /// <summary>
        /// Cre
        /// </summary>
        [DataMember(Name = "cre")]
        public double Cre
        {
            get { return _Cre; }
            set
            {
                if (_Cre == value)
                    return;
                _Cre = value;
            }
        }

        /// <summary>
        /// LignesVentilation
        /// </summary>
        [DataMember(Name = "lignesVentilation")]
        public LigneVentilationBridatoBanque[] LignesVentilation
        {
            get { return _LignesVentilation; }
            set
            {
                // Array equality is by reference: a new array with the same lines is still
                // assigned, and changes made inside the held array bypass this setter.
                if (_LignesVentilation == value)
                    return;
                _LignesVentilation = value;
            }
        }

        /// <summary>
        /// id du document lié à la ligne de relevé BRIDATOBanque
        /// </summary>
        [DataMember(Name = "idDocument")]
        public long IdDocument
        {
            // IdDocument is a long, matching BridatoBanqueDocument.Id, while Id and Code are int.
            get { return _IdDocument; }
            set
            {
                if (_IdDocument == value)
                    return;
                _IdDocument = value;
            }
        }

        /// <summary>
        /// provenance du document lié à la ligne de relevé BRIDATOBanque
        /// </summary>
        [DataMember(Name = "orgDocument")]
        public OrigineDocument OrgDocument
        {
            get { return _OrgDocument; }
            set
            {
                if (_OrgDocument == value)
                    return;
                _OrgDocument = value;
            }
        }

        #endregion

        /// <summary>
        /// Représentation d'une ligne de relevé BRIDATOBanque en BridatoBanqueInfo (couche base de données)
        /// </summary>
        /// <returns></returns>
        public BridatoBanqueInfo ToBridatoBanqueInfo()
        {
            // Copies the scalar fields, replaces a null Date with default(DateTime), which is
            // DateTime.MinValue, and hands the document link to
            // UtilsBridatoBanque.BridatoBanqueDocumentToLiGed.
            return new BridatoBanqueInfo()
            {
                Id = Id,
                Code = Code,
                LiCode = LiCode,
                Lib = Lib,
                Date = Date ?? default(DateTime),
                Libcplt = Libcplt,
                Deb = Deb,
                Cre = Cre,
                LiGed = UtilsBridatoBanque.BridatoBanqueDocumentToLiGed(new BridatoBanqueDocument(IdDocument, OrgDocument))
            };
        }

    }
}

/*
 * Carries one record of many independent values as a serializable data contract: flags, double
 * totals, strings and ints. Most properties follow one pattern: a camelCase DataMember over a
 * private field, with a setter that returns early when the value is unchanged. The exceptions are
 * Annee and Mois. They are nullable ints without DataMember, so the serializer never sees them.
 * Their values travel through AnneeStr and MoisStr instead, which share the same backing fields.
 * Writing either form of a pair changes what the other returns. The string forms map null to ""
 * and parse text back to an int. No member computes one total from another.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    /// <summary>
    /// The XML namespace is this literal, and the contract name defaults to "CerfaTva".
    /// ClassInterfaceType.None leaves ICerfaTva as the only COM-visible surface.
    /// </summary>
    [DataContract(Namespace = "BridatoICompte.Entites.Dossier.D_Compta")]
    [ClassInterface(ClassInterfaceType.None)]
    public class CerfaTva : ICerfaTva
    {
        #region Attributs
        private int _Id;
        /// <summary>
        /// _Annee and _Mois each back two properties: a nullable int for code and a string for the
        /// serializer. Both properties read and write the same field.
        /// </summary>
        private int? _Annee;
        private int? _Mois;
        private bool _Edite;
        private bool _Transmis;
        private bool _Compta;
        /// <summary>
        /// The doubles below are separate fields. Nothing in this class adds, subtracts or checks
        /// one against another, so any relation between, for example, CumCaHt and CumCaTva is kept
        /// by the code that sets them.
        /// </summary>
        private double _CumCaHt;
        private double _CumCaTva;
        private double _DejaDeclHt;
        private double _DejaDeclTva;
        private double _CumCaHtEnc;
        private double _CumCaTvaEnc;
        private double _CumCaHtEncSaisie;
        private double _CumCaTvaEncSaisie;
        /// <summary>
        /// String fields start as null. The setters compare strings by value with ==, so assigning
        /// an equal string from a different instance is skipped.
        /// </summary>
        private string _SaisieEnc;
        private string _Remb;
        /// <summary>
        /// _DaaId is a plain int, not a nullable one. An unset value reads as 0 and cannot be told
        /// apart from an assigned 0.
        /// </summary>
        private int _DaaId;
        private bool _Acompte;
        private bool _Groupe;
        private string _DosReg;
        private double _CumFHt;
        private double _CumFTva;
        private double _DejaDeclHtDec;
        private double _DejaDeclTvaDec;
        private double _CumFHtDec;
        private double _CumFTvaDec;
        private double _CumFHtDecSaisie;
        private double _CumFTvaDecSaisie;
        private string _SaisieDec;
        #endregion

        #region Propriétés
        [DataMember(Name = "id")]
        public int Id
        {
            set
            {
                if (_Id == value)
                    return;
                _Id = value;
            }
            get
            {
                return _Id;
            }
        }

        /// <summary>
        /// This property has no DataMember, so under DataContract's opt-in rule it is not
        /// serialized; its value moves only through AnneeStr. Lifted == treats null as equal to
        /// null, so assigning null over null is skipped.
        /// </summary>
        public int? Annee
        {
            set
            {
                if (_Annee == value)
                    return;
                _Annee = value;
            }
            get
            {
                return _Annee;
            }
        }

        [DataMember(Name = "anneeStr")]
        public string AnneeStr
        {
            get
            {
                // Null maps to "". Any other value uses int.ToString under the current culture, so
                // 7 gives "7". The setter maps "" back to null, so a null survives a round trip.
                return _Annee == null ? "" : _Annee.ToString();
            }

            set
            {
                // Null or "" gives null. Any other text goes to int.Parse, which throws
                // FormatException for "abc" or "  " and OverflowException beyond the int range.
                // Bad text therefore fails deserialization rather than storing null. This setter
                // has no equality check, so every assignment writes the field.
                _Annee = (string.IsNullOrEmpty(value) ? (int?)null : int.Parse(value));
            }
        }

        /// <summary>
        /// This property uses the same pattern as Annee. It is not serialized itself and reaches
        /// the payload only through MoisStr over _Mois.
        /// </summary>
        public int? Mois
        {
            set
            {
                if (_Mois == value)
                    return;
                _Mois = value;
            }
            get
            {
                return _Mois;
            }
        }

        [DataMember(Name = "moisStr")]
        public string MoisStr
        {
            get
            {
                return _Mois == null ? "" : _Mois.ToString();
            }

            set
            {
                // The parse rules match AnneeStr: "12" gives 12 and "" gives null. No range is
                // checked, so "13" or "-1" is stored as parsed.
                _Mois = (string.IsNullOrEmpty(value) ? (int?)null : int.Parse(value));
            }
        }

        [DataMember(Name = "edite")]
        public bool Edite
        {
            set
            {
                if (_Edite == value)
                    return;
                _Edite = value;
            }
            get
            {
                return _Edite;
            }
        }

        [DataMember(Name = "transmis")]
        public bool Transmis
        {
            set
            {
                if (_Transmis == value)
                    return;
                _Transmis = value;
            }
            get
            {
                return _Transmis;
            }
        }

        [DataMember(Name = "compta")]
        public bool Compta
        {
            set
            {
                if (_Compta == value)
                    return;
                _Compta = value;
            }
            get
            {
                return _Compta;
            }
        }

        [DataMember(Name = "cumCaHt")]
        public double CumCaHt
        {
            set
            {
                // NaN never equals NaN, so assigning NaN always writes. -0.0 equals 0.0, so -0.0
                // over a stored 0.0 is skipped. Every double setter in this class behaves the same
                // way.
                if (_CumCaHt == value)
                    return;
                _CumCaHt = value;
            }
            get
            {
                return _CumCaHt;
            }
        }

        [DataMember(Name = "cumCaTva")]
        public double CumCaTva
        {
            set
            {
                if (_CumCaTva == value)
                    return;
                _CumCaTva = value;
            }
            get
            {
                return _CumCaTva;
            }
        }

        [DataMember(Name = "dejaDeclHt")]
        public double DejaDeclHt
        {
            set
            {
                if (_DejaDeclHt == value)
                    return;
                _DejaDeclHt = value;
            }
            get
            {
                return _DejaDeclHt;
            }
        }

        [DataMember(Name = "dejaDeclTva")]
        public double DejaDeclTva
        {
            set
            {
                if (_DejaDeclTva == value)
                    return;
                _DejaDeclTva = value;
            }
            get
            {
                return _DejaDeclTva;
            }
        }

        [DataMember(Name = "cumCaHtEnc")]
        public double CumCaHtEnc
        {
            set
            {
                if (_CumCaHtEnc == value)
                    return;
                _CumCaHtEnc = value;
            }
            get
            {
                return _CumCaHtEnc;
            }
        }

        [DataMember(Name = "cumCaTvaEnc")]
        public double CumCaTvaEnc
        {
            set
            {
                if (_CumCaTvaEnc == value)
                    return;
                _CumCaTvaEnc = value;
            }
            get
            {
                return _CumCaTvaEnc;
            }
        }

        [DataMember(Name = "cumCaHtEncSaisie")]
        public double CumCaHtEncSaisie
        {
            set
            {
                if (_CumCaHtEncSaisie == value)
                    return;
                _CumCaHtEncSaisie = value;
            }
            get
            {
                return _CumCaHtEncSaisie;
            }
        }

        [DataMember(Name = "cumCaTvaEncSaisie")]
        public double CumCaTvaEncSaisie
        {
            set
            {
                if (_CumCaTvaEncSaisie == value)
                    return;
                _CumCaTvaEncSaisie = value;
            }
            get
            {
                return _CumCaTvaEncSaisie;
            }
        }

        [DataMember(Name = "saisieEnc")]
        public string SaisieEnc
        {
            set
            {
                if (_SaisieEnc == value)
                    return;
                _SaisieEnc = value;
            }
            get
            {
                return _SaisieEnc;
            }
        }

        [DataMember(Name = "remb")]
        public string Remb
        {
            set
            {
                if (_Remb == value)
                    return;
                _Remb = value;
            }
            get
            {
                return _Remb;
            }
        }

        [DataMember(Name = "daaId")]
        public int DaaId
        {
            set
            {
                if (_DaaId == value)
                    return;
                _DaaId = value;
            }
            get
            {
                return _DaaId;
            }
        }

        [DataMember(Name = "acompte")]
        public bool Acompte
        {
            set
            {
                if (_Acompte == value)
                    return;
                _Acompte = value;
            }
            get
            {
                return _Acompte;
            }
        }

        [DataMember(Name = "groupe")]
        public bool Groupe
        {
            set
            {
                if (_Groupe == value)
                    return;
                _Groupe = value;
            }
            get
            {
                return _Groupe;
            }
        }

        [DataMember(Name = "dosReg")]
        public string DosReg
        {
            set
            {
                if (_DosReg == value)
                    return;
                _DosReg = value;
            }
            get
            {
                return _DosReg;
            }
        }

        [DataMember(Name = "cumFHt")]
        public double CumFHt
        {
            set
            {
                if (_CumFHt == value)
                    return;
                _CumFHt = value;
            }
            get
            {
                return _CumFHt;
            }
        }

        [DataMember(Name = "cumFTva")]
        public double CumFTva
        {
            set
            {
                if (_CumFTva == value)
                    return;
                _CumFTva = value;
            }
            get
            {
                return _CumFTva;
            }
        }

        [DataMember(Name = "dejaDeclHtDec")]
        public double DejaDeclHtDec
        {
            set
            {
                if (_DejaDeclHtDec == value)
                    return;
                _DejaDeclHtDec = value;
            }
            get
            {
                return _DejaDeclHtDec;
            }
        }

        [DataMember(Name = "dejaDeclTvaDec")]
        public double DejaDeclTvaDec
        {
            set
            {
                if (_DejaDeclTvaDec == value)
                    return;
                _DejaDeclTvaDec = value;
            }
            get
            {
                return _DejaDeclTvaDec;
            }
        }

        [DataMember(Name = "cumFHtDec")]
        public double CumFHtDec
        {
            set
            {
                if (_CumFHtDec == value)
                    return;
                _CumFHtDec = value;
            }
            get
            {
                return _CumFHtDec;
            }
        }

        [DataMember(Name = "cumFTvaDec")]
        public double CumFTvaDec
        {
            set
            {
                if (_CumFTvaDec == value)
                    return;
                _CumFTvaDec = value;
            }
            get
            {
                return _CumFTvaDec;
            }
        }

        [DataMember(Name = "cumFHtDecSaisie")]
        public double CumFHtDecSaisie
        {
            set
            {
                if (_CumFHtDecSaisie == value)
                    return;
                _CumFHtDecSaisie = value;
            }
            get
            {
                return _CumFHtDecSaisie;
            }
        }

        [DataMember(Name = "cumFTvaDecSaisie")]
        public double CumFTvaDecSaisie
        {
            set
            {
                if (_CumFTvaDecSaisie == value)
                    return;
                _CumFTvaDecSaisie = value;
            }
            get
            {
                return _CumFTvaDecSaisie;
            }
        }

        [DataMember(Name = "saisieDec")]
        public string SaisieDec
        {
            set
            {
                if (_SaisieDec == value)
                    return;
                _SaisieDec = value;
            }
            get
            {
                return _SaisieDec;
            }
        }
        #endregion
    }
}

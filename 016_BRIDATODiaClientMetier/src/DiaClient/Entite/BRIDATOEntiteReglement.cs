/*
 * Wraps a BRIDATOEnrReglement record, exposing its code, label, type and subtype. The two integer
 * codes are turned into their enumerations, with a fallback member when a stored value has no
 * match. Only Code writes back to the record.
 */
using System;

using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.Dossier.Enum;
using BRIDATO.DiaClient.Metier.Entite;

namespace BRIDATO.DiaClient.Metier.DiaClient.Entite
{
    public class BRIDATOEntiteReglement : BRIDATOEntiteDia
    {
        private BRIDATOEnrReglement _reglement;

        public BRIDATOEntiteReglement()
        {

        }

        public BRIDATOEntiteReglement(BRIDATOBddDiaClientCnx cnxDia, BRIDATOEnrReglement reglement)
            : base(cnxDia)
        {
            _reglement = reglement;
        }

        public string Code
        {
            get
            {
                return _reglement.sCode;
            }
            set
            {
                _reglement.sCode = value;
            }
        }

        public string Libelle
        {
            get
            {
                return _reglement.sLibelle;
            }
            set
            {

            }
        }

        public BRIDATOEnumTypeReglement IType
        {
            get
            {
                // Example: a stored iType with no member returns _NON_DEFINI instead of a cast of
                // that number.
                if(Enum.IsDefined(typeof(BRIDATOEnumTypeReglement), _reglement.iType))
                {
                    return (BRIDATOEnumTypeReglement)_reglement.iType;
                }

                return BRIDATOEnumTypeReglement._NON_DEFINI;
            }
            set
            {

            }
        }

        public BRIDATOEnumSousTypeReglement ISousType
        {
            get
            {
                // The subtype is checked against its own enumeration only. A valid type can
                // therefore come with _NON_DEFINI as subtype, or the other way round, because the
                // two are never checked against each other.
                if (Enum.IsDefined(typeof(BRIDATOEnumSousTypeReglement), _reglement.iSoustype))
                {
                    return (BRIDATOEnumSousTypeReglement)_reglement.iSoustype;
                }

                return BRIDATOEnumSousTypeReglement._NON_DEFINI;
            }
            set
            {

            }
        }
    }
}

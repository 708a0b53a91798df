/*
 * Wraps a BRIDATOEnrNaf record, exposing its code, description, type and version. Only Code writes
 * back to the record. IType converts the stored integer into the type enumeration, with a fallback
 * member for unknown values.
 */
using System;

using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.Dossier.Enum;
using BRIDATO.DiaClient.Metier.Entite;

namespace BRIDATO.DiaClient.Metier.DiaClient.Entite
{
    public class BRIDATOEntiteNaf : BRIDATOEntiteDia
    {
        private BRIDATOEnrNaf _naf;

        public BRIDATOEntiteNaf()
        {

        }

        public BRIDATOEntiteNaf(BRIDATOBddDiaClientCnx cnxDia, BRIDATOEnrNaf naf)
            : base(cnxDia)
        {
            _naf = naf;
        }

        public string Code
        {
            get
            {
                return _naf.sCode;
            }
            set
            {
                _naf.sCode = value;
            }
        }

        public string Description
        {
            get
            {
                return _naf.sDescription;
            }
            set
            {

            }
        }

        public BRIDATOEnumTypeNaf IType
        {
            get
            {
                // A stored integer with no matching member maps to _NON_DEFINI, so callers always
                // get a defined enumeration value and can test for that member rather than for an
                // arbitrary number.
                if(Enum.IsDefined(typeof(BRIDATOEnumTypeNaf), _naf.iType))
                {
                    return (BRIDATOEnumTypeNaf)_naf.iType;
                }

                return BRIDATOEnumTypeNaf._NON_DEFINI;
            }
            set
            {

            }
        }

        public int IVersion
        {
            get
            {
                return _naf.iVersion;
            }
            set
            {

            }
        }
    }
}

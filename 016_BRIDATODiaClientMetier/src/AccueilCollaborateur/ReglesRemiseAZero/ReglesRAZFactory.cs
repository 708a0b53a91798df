/*
 * Maps an indicator to its rule object, creating a new instance on each call.
 */
using BRIDATO.DiaClient.Metier.AccueilCollaborateur.Enum;
using BRIDATO.DiaClient.Metier.AccueilCollaborateur.ReglesRemiseAZero.ReglesRAZ;

namespace BRIDATO.DiaClient.Metier.AccueilCollaborateur.ReglesRemiseAZero
{
    public static class ReglesRAZFactory
    {
        public static IReglesRemiseAZero ObtenirRegleRAZ(BRIDATOEnumIndicateur indicateur)
        {
            // CET maps to the CVAE rule class; TVA, IS and TS map to rules of the same name.
            switch (indicateur)
            {
                case BRIDATOEnumIndicateur.TVA:
                    return new ReglesRAZ_TVA();
                case BRIDATOEnumIndicateur.IS:
                    return new ReglesRAZ_IS();
                case BRIDATOEnumIndicateur.CET:
                    return new ReglesRAZ_CVAE();
                case BRIDATOEnumIndicateur.TS:
                    return new ReglesRAZ_TS();
            }
            // Any other indicator value, including ones outside the listed cases, gets the default
            // rule rather than null.
            return new ReglesRAZParDefaut();
        }
    }
}

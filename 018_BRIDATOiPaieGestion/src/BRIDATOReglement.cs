/*
 * Pairs code sCode with the label that BRIDATOChaine.getlibelleReglement returns for it. The
 * parameterless constructor leaves both fields null.
 */
using System;
using BRIDATO.Util;

namespace BRIDATO.iPaie.Gestion
{
    public class BRIDATOReglement
    {
        public String sCode;
        public String sLibelle;

        public BRIDATOReglement()
        {

        }

        public BRIDATOReglement(string code)
        {
            sLibelle = BRIDATOChaine.getlibelleReglement(code);
            sCode = code;
        }
    }
}

/*
 * One VAT form line: a reference, double HT and TVA amounts, a text, and a CT_CODE with the same
 * name as CerfaTVA's key.
 */
using System;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta
{
    public class LigneCerfaTvaCompta
    {
        public Int32 LCT_CODE { get; set; }
        public string LCT_REF { get; set; }
        public double LCT_HT { get; set; }
        public double LCT_TVA { get; set; }
        public string LCT_TEXTE { get; set; }

        public Int32 CT_CODE { get; set; }
    }
}

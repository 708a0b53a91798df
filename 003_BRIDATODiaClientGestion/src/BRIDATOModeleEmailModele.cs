/*
 * Adds an order number and a family to the e-mail model record; Clone makes a shallow
 * MemberwiseClone copy.
 */
using System;

namespace BRIDATO.DiaClient.Gestion
{
    public class BRIDATOModeleEmailModele : BRIDATOEnrModele_email_mem, ICloneable
    {

        public Int32 ordre;
        public BRIDATOEnumModeleEmailFamille famille;


        public BRIDATOModeleEmailModele() { } //constructeur vide

        public Object Clone()
        {
            return this.MemberwiseClone();
        }

    }
}

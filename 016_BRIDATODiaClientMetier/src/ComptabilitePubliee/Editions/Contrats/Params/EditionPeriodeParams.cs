/*
 * Adds a mandatory date range to the edition parameters. The range is normalised to whole days and
 * validated for presence and order.
 */
using System;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Params
{
    public abstract class EditionPeriodeParams : EditionParamsBase
    {
        public DateTime DateDebut { get; set; }
        public DateTime DateFin { get; set; }

        public override void Normaliser()
        {
            base.Normaliser();
            // Dropping the time part lets a same-day range pass Valider even if DateFin was
            // captured earlier in the day than DateDebut.
            DateDebut = DateDebut.Date;
            DateFin = DateFin.Date;
        }

        public override void Valider()
        {
            base.Valider();

            // An unset DateTime equals DateTime.MinValue, which is treated as missing.
            if (DateDebut == default(DateTime))
                throw new ArgumentException("DateDebut est obligatoire.");

            if (DateFin == default(DateTime))
                throw new ArgumentException("DateFin est obligatoire.");

            if (DateFin < DateDebut)
                throw new ArgumentException("DateFin doit être >= DateDebut.");
        }

        public string FormatPeriodeFr()
        {
            return "Du " + DateDebut.ToString("dd/MM/yyyy") + " au " + DateFin.ToString("dd/MM/yyyy");
        }
    }
}

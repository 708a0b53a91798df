/*
 * Keeps a per-address count of invoices for each month and year, read and written through a table
 * object that is built lazily on the inherited cnxDia connection. Read methods return records
 * keyed by address, or null when the period has none. Both IncrementerConsommation overloads fetch
 * the address's record for the period. If it is missing, they call SupprimerConsommationsAnciennes
 * and start a new record. They then add to the count, save it, and pass the new total to
 * BRIDATOMetierJetonWeb.IncrementerPalierFacture.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.iIxviNex.Metier;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee
{
    public class BRIDATOMetierConsommationFacture : BRIDATOMetierDia
    {
        /// <summary>
        /// Backing field for TableAdressePdpConsommation; stays null until the property is first
        /// read.
        /// </summary>
        private BRIDATOTableAdresse_pdp_consommation _tableAdressePdpConsommation;

        private BRIDATOTableAdresse_pdp_consommation TableAdressePdpConsommation
        {
            get
            {
                // The table object is created once on first use and then reused for every later
                // call on this instance.
                if (_tableAdressePdpConsommation == null)
                {
                    _tableAdressePdpConsommation = new BRIDATOTableAdresse_pdp_consommation(cnxDia);
                }
                return _tableAdressePdpConsommation;
            }
        }

        public BRIDATOMetierConsommationFacture(BRIDATOBddDiaClientCnx _cnx) : base(_cnx) { }

        public Dictionary<long, BRIDATOEnrAdresse_pdp_consommation> RecupererConsommationPeriodeSpecifique(IEnumerable<long> idsAdresses, int annee, int mois)
        {
            var consommation = TableAdressePdpConsommation.RecupererConsommationPeriode(idsAdresses, annee, mois);
            // A null or empty result returns null rather than an empty dictionary, so callers must
            // check for null.
            if (consommation?.Any() != true)
                return null;
            // When several records share an idAdr, only the first is kept, so two rows for address
            // 7 give one entry.
            return consommation.GroupBy(s => s.idAdr).ToDictionary(s => s.Key, z => z.First());
        }

        public long RecupererConsommationTotalePeriode(int annee, int mois)
        {
            return TableAdressePdpConsommation.RecupererConsommationTotalePeriode(annee, mois);
        }

        public Dictionary<long, BRIDATOEnrAdresse_pdp_consommation> RecupererConsommationPeriodeCourante(IEnumerable<long> idsAdresses)
        {
            // The period comes from local time, and month and year are read in two separate calls.
            int mois = DateTime.Now.Month;
            int annee = DateTime.Now.Year;
            return RecupererConsommationPeriodeSpecifique(idsAdresses, annee, mois);
        }

        public async Task IncrementerConsommation(long idAdr, int mois, int annee)
        {
            BRIDATOEnrAdresse_pdp_consommation enrConsommation = TableAdressePdpConsommation.RecupererConsommationPeriode(new[] { idAdr }, annee, mois).FirstOrDefault();
            if (enrConsommation == null)
            {
                TableAdressePdpConsommation.SupprimerConsommationsAnciennes(idAdr, mois, annee);
                enrConsommation = new BRIDATOEnrAdresse_pdp_consommation
                {
                    idAdr = idAdr,
                    iMois = mois,
                    iAnnee = annee
                };
            }
            enrConsommation.iNombreFactures++;
            TableAdressePdpConsommation.SauvegardeEnregistrement(enrConsommation);
            // The updated total is passed, not the increment, so a count going from 3 to 4 sends
            // 4.
            await new BRIDATOMetierJetonWeb(cnxDia).IncrementerPalierFacture(idAdr, enrConsommation.iNombreFactures);
        }

        public async Task<BRIDATOEnrAdresse_pdp_consommation> IncrementerConsommation(long idAdr, int mois, int annee, int nombreFactures)
        {
            BRIDATOEnrAdresse_pdp_consommation enrConsommation = TableAdressePdpConsommation.RecupererConsommationPeriode(new[] { idAdr }, annee, mois).FirstOrDefault();
            if (enrConsommation == null)
            {
                TableAdressePdpConsommation.SupprimerConsommationsAnciennes(idAdr, mois, annee);
                enrConsommation = new BRIDATOEnrAdresse_pdp_consommation
                {
                    idAdr = idAdr,
                    iMois = mois,
                    iAnnee = annee
                };
            }
            // nombreFactures is added without checks; with an existing count of 3 and
            // nombreFactures 2, the method saves 5, passes 5 and returns the record.
            enrConsommation.iNombreFactures += nombreFactures;
            TableAdressePdpConsommation.SauvegardeEnregistrement(enrConsommation);
            await new BRIDATOMetierJetonWeb(cnxDia).IncrementerPalierFacture(idAdr, enrConsommation.iNombreFactures);
            return enrConsommation;
        }
    }
}

/*
 * Presents an exercise record held in _exercice as typed properties. Text and flag properties pass
 * straight through to the record's fields. The three dates are stored as strings and converted to
 * and from nullable DateTime by BRIDATODate in the dateRepere format. The parameterless
 * constructor starts from a new empty record, while the other wraps a given record and hands the
 * connection to BRIDATOEntiteDia.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.Entite;
using BRIDATO.Util;
using System;

namespace BRIDATO.DiaClient.Metier.DiaClient.Entite
{
    public class BRIDATOEntiteExercice : BRIDATOEntiteDia
    {
        private BRIDATOEnrExercice _exercice;
        public BRIDATOEntiteExercice() : base()
        {
            this._exercice = new BRIDATOEnrExercice();
        }


        public BRIDATOEntiteExercice(BRIDATOBddDiaClientCnx cnxDia, BRIDATOEnrExercice exercice) : base(cnxDia)
        {
            this._exercice = exercice;
        }

        public string Code
        {
            get { return _exercice.sCode; }
            set { _exercice.sCode = value; }
        }

        public Nullable<DateTime> DateDebut
        {
            get
            {
                // If the stored string fails to convert for any reason, such as being empty or
                // malformed, the getter returns null instead of throwing, so callers must handle a
                // missing date.
                try
                {
                    return BRIDATODate.DateChaineVersDateTime(_exercice.dDateDeb, BRIDATODate.Format.dateRepere);

                }catch(Exception ex )
                {
                    return null;
                }
            }
            // A null assignment is ignored and leaves the stored string as it was, so a start date
            // cannot be cleared through this property.
            set { if (value.HasValue) _exercice.dDateDeb = BRIDATODate.DateTimeVersDateChaine(value.Value, BRIDATODate.Format.dateRepere); }
        }

        public Nullable<DateTime> DateFin
        {
            get
            {
                // Same rule as DateDebut: any exception while converting the stored end date reads
                // as null.
                try
                {
                    return BRIDATODate.DateChaineVersDateTime(_exercice.dDateFin, BRIDATODate.Format.dateRepere);

                }
                catch (Exception ex)
                {
                    return null;
                }

                }
            // Null is ignored here too, so the previous end date stays in the record.
            set { if (value.HasValue) _exercice.dDateFin = BRIDATODate.DateTimeVersDateChaine(value.Value, BRIDATODate.Format.dateRepere); }
        }


        public bool Cloture
        {
            get { return _exercice.bCloture; }
            set { _exercice.bCloture = value; }
        }

        public bool Courant
        {
            get { return _exercice.bCourant; }
            set { _exercice.bCourant = value; }
        }

        public string CodePrecedent
        {
            get { return _exercice.sCodePrecedent; }
            set { _exercice.sCodePrecedent = value; }
        }

        public Nullable<DateTime> DateCloture
        {
            get
            {
                try
                {
                    return BRIDATODate.DateChaineVersDateTime(_exercice.dDateCloture, BRIDATODate.Format.dateRepere);
                }
                catch (Exception ex)
                {
                    return null;
                }

            }
            // As with the other dates, null leaves dDateCloture untouched rather than clearing it.
            set { if (value.HasValue) _exercice.dDateCloture = BRIDATODate.DateTimeVersDateChaine(value.Value, BRIDATODate.Format.dateRepere); }
        }

    }
}

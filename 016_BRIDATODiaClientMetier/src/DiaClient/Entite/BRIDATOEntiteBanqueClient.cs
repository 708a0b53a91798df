/*
 * Exposes the fields of a DiaClient Gestion Banque record as properties of a DIA entity. The
 * record comes with the connection through the second constructor and is kept in _banque. Each
 * getter reads from it at call time, so the values follow the record's current state. The two date
 * properties convert stored strings through BRIDATODate with the NUMBER_SHORT format and yield
 * null when that conversion throws.
 */
using BRIDATO.DiaClient.Metier.Entite;
using BRIDATO.Util;
using System;

namespace BRIDATO.DiaClient.Metier.DiaClient.Entite
{
    public class BRIDATOEntiteBanqueClient : BRIDATOEntiteDia
    {
        /// <summary>
        /// Source of every property value; only the constructor that receives it sets it, so the
        /// parameterless constructor leaves it unset.
        /// </summary>
        private BRIDATO.DiaClient.Gestion.Banque _banque;

        public BRIDATOEntiteBanqueClient() : base()
        {
        }

        /// <summary>
        /// Passes the connection on to BRIDATOEntiteDia and keeps the record whose values the
        /// properties return.
        /// </summary>
        public BRIDATOEntiteBanqueClient(BRIDATOBddDiaClientCnx cnxDia, BRIDATO.DiaClient.Gestion.Banque banque) : base(cnxDia)
        {
            _banque = banque;
        }

        public string Libelle
        {
            // Like the other string properties, returns the record's value as it stands, with no
            // trimming or null substitution.
            get { return _banque.Libelle; }
            set
            {
            }
        }

        public string Domiciliation
        {
            get { return _banque.Domiciliation; }
            set
            {
            }
        }

        public string RIB
        {
            get { return _banque.RIB; }
            set
            {
            }
        }

        public string IBAN
        {
            get { return _banque.IBAN; }
            set
            {
            }
        }

        public string BIC
        {
            get { return _banque.BIC; }
            set
            {
            }
        }

        public string Adresse1
        {
            get { return _banque.Adresse1; }
            set
            {
            }
        }

        public string Adresse2
        {
            get { return _banque.Adresse2; }
            set
            {
            }
        }

        public string Adresse3
        {
            get { return _banque.Adresse3; }
            set
            {
            }
        }

        public string CodePostal
        {
            get { return _banque.CodePostal; }
            set
            {
            }
        }

        public string Ville
        {
            get { return _banque.Ville; }
            set
            {
            }
        }

        public string Pays
        {
            get { return _banque.Pays; }
            set
            {
            }
        }

        public string RelTypeLibelle
        {
            get { return _banque.RelTypeLibelle; }
            set
            {
            }
        }

        public string RelTypeCode
        {
            get { return _banque.RelTypeCode; }
            set
            {
            }
        }

        public string RUM
        {
            get { return _banque.RUM; }
            set
            {
            }
        }

        public DateTime? DateRum
        {
            get
            {
                try
                {
                    // Any exception thrown by the conversion yields null instead of reaching the
                    // caller.
                    return BRIDATODate.DateChaineVersDateTime(_banque.dDateRum,BRIDATODate.Format.NUMBER_SHORT);
                }
                catch(Exception)
                {
                    return null;
                }
            }
            set
            {
            }
        }

        public DateTime? DateFrst
        {
            get
            {
                try
                {
                    // Same conversion and null fallback as DateRum, applied to the dDateFrst
                    // string.
                    return BRIDATODate.DateChaineVersDateTime(_banque.dDateFrst, BRIDATODate.Format.NUMBER_SHORT);

                }
                catch
                {
                    return null;
                }
            }
            set
            {
            }
        }

        public bool IsDefaut
        {
            get { return _banque.isDefaut; }
            set
            {
            }
        }

        public bool IsBanqueClient
        {
            get { return _banque.isBanqueClient; }
            set
            {
            }
        }

    }
}

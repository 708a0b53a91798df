/*
 * Links company codes to accounting server addresses by keeping rows in a web parameter table
 * under section COMPTAENTREPRISE and entry SERVER. Each row holds a company code and an address of
 * the form host:port. This instance's own address is the connection's server name, cut at its
 * first colon, followed by the port passed to the constructor. Affiliating adds a row only when
 * that exact code and address pair is not already stored. Disaffiliating loads the matching rows
 * and deletes the first one. A row with an empty company code serves as the default address.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.SQL;
using BRIDATO.Util.Parametres;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace BRIDATO.iCompta.Metier
{
    public class BRIDATOMetierComptaEntrepriseWeb : BRIDATOMetier
    {
        private const string SECTION_CEW = "COMPTAENTREPRISE";
        private const string ENTREE_CEW = "SERVER";

        private BRIDATOBddCnx cnxDia;
        private BRIDATOTableWeb_parametre param;

        public string serveur
        {
            get
            {
                // Keeps the text before the first colon, so "srv:1433" gives "srv". A name with no
                // colon, or with its colon at index 0, is kept whole.
                return cnxDia.nomserveur.Substring(0, (cnxDia.nomserveur.IndexOf(":") > 0 ? cnxDia.nomserveur.IndexOf(":") : cnxDia.nomserveur.Length));
            }
        }

        public int port
        {
            get;
        }

        public string adresse
        {
            get
            {
                return serveur + ":" + port;
            }
        }

        public bool estServeurPortParDefaut
        {
            get
            {
                // True when a row with an empty company code holds exactly this instance's
                // address, which is the row that CreerValeurParDefaut writes.
                return param.recupParametres().Where(T => T.sSection == SECTION_CEW && T.sEntree == ENTREE_CEW && T.sValeur == adresse && T.sSocCode == "").Count() != 0;
            }
        }

        public BRIDATOMetierComptaEntrepriseWeb(BRIDATOBddCnx _cnx, int port)
        {
            cnxDia = _cnx;
            this.port = port;
            param = new BRIDATOTableWeb_parametre(_cnx);
        }

        public BRIDATOEnrSociete[] ObtenirListeCabinets()
        {
            BRIDATOTableSociete cab = new BRIDATOTableSociete(cnxDia);
            return cab.RecupererSocietes();
        }

        public IEnumerable<IACDEnrParametre> ObtenirParametrageCEW()
        {
            return param.recupParametres().Where(T => T.sSection == SECTION_CEW && T.sEntree == ENTREE_CEW);
        }

        public void AffilierSociete(string socCode, string sAdresse = "")
        {
            string adresseEnCours = "";

            if (string.IsNullOrEmpty(sAdresse))
            {
                adresseEnCours = adresse;
            }
            else
            {
                adresseEnCours = sAdresse;
            }

            IEnumerable<IACDEnrParametre> parametres = ObtenirParametrageCEW();

            // This duplicate check means repeated calls add nothing. Rows that give the same
            // company a different address are left in place, so a company can hold several
            // addresses.
            if (parametres.Where(T => T.sSocCode == socCode && T.sValeur == adresseEnCours).Count() == 0)
            {
                BRIDATOEnrWeb_parametre wp = new BRIDATOEnrWeb_parametre();
                wp.idId = param.getAzUUID(param.getNomTable(), 1);
                wp.sSection = SECTION_CEW;
                wp.sEntree = ENTREE_CEW;
                wp.sSocCode = socCode;
                wp.sValeur = adresseEnCours;

                param.SauvegardeEnregistrement(wp);
            }
        }

        public void DesaffilierSociete(string socCode, string sAdresse = "")
        {
            BRIDATOEnrWeb_parametre wp = new BRIDATOEnrWeb_parametre();
            wp.sSection = SECTION_CEW;
            wp.sEntree = ENTREE_CEW;
            wp.sSocCode = socCode;
            if (string.IsNullOrEmpty(sAdresse))
            {
                wp.sValeur = adresse;
            }
            else
            {
                wp.sValeur = sAdresse;
            }

            param.SQLSelectEnregistrements(new BRIDATOEnrWeb_parametre[] { wp }, "", "");

            // Only the first loaded row is deleted, even if the select returned several.
            if (param.premierEnregistrementExist())
            {
                param.DeleteEnregistrement(param.enregistrements[0]);
            }
        }

        public void CreerValeurParDefaut()
        {
            // The test only asks whether any empty-code row exists, whatever its address. A
            // default row pointing at another server therefore prevents a default for this one.
            if (ObtenirParametrageCEW().Where(T => T.sSocCode == "").Count() == 0)
            {
                AffilierSociete("", "");
            }
        }
    }
}

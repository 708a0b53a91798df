/*
 * Saves a module's colour in the web parameter store, under "STYLE_COULEUR_MODULE" and the module
 * name, using the connection supplied at construction.
 */
using BRIDATO.DiaClient.Gestion.Parametres;
using BRIDATO.SQL;
using System;


namespace BRIDATO.DiaClient.Metier
{
    public class BRIDATOMetierPersonnalisation : BRIDATOMetier
    {
        public BRIDATOMetierPersonnalisation(BRIDATOBddDiaClientCnx _cnx)
        {
            cnx = _cnx;
        }

        /// <summary>
        /// The name is upper-cased, so "ventes" and "Ventes" share one setting; a null name throws
        /// before anything is saved.
        /// </summary>
        public void setCouleurModule(string nomModule, string couleur)
        {
            ((BRIDATOParametres)new BRIDATOParametresWeb(this.cnx)).setParam("STYLE_COULEUR_MODULE", nomModule.ToUpper(), couleur);
        }
    }
}

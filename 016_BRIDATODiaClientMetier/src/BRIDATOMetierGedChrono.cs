/*
 * Creates numbering sequences and turns them into numbered labels. Ajouter stores a sequence with
 * a code, a label and a mask record built from the optional mask text. RecupererCompteur finds the
 * sequence by code and derives a key from its mask, the date and the current collaborator's code.
 * It then reads that key's counter, advances it, and fills the mask text with the value read. The
 * sequence table uses cnxDia, while the mask and counter tables are created on cnx for each call.
 */
using System;
using BRIDATO.DiaClient.Gestion;

namespace BRIDATO.DiaClient.Metier
{
    public class BRIDATOMetierGedChrono: BRIDATOMetierDia
    {
        private readonly BRIDATOTableChrono_ged tableChronoGed;
		
        #region Constructeurs

        public BRIDATOMetierGedChrono(BRIDATOBddDiaClientCnx cnx): base(cnx)
        {
            tableChronoGed = new BRIDATOTableChrono_ged(cnxDia);
        }

        #endregion
        
        public BRIDATOEnrChrono_ged[] Recuperer()
        {
            tableChronoGed.recupAll();
            return tableChronoGed.enregistrements;
        }

        public BRIDATOEnrChrono_ged Ajouter(string code, string libelle, string masque = null)
        {
            // masque may be null and is passed unchanged to CreerMasque, which returns the mask id
            // stored on the new sequence.
            var tableMasque = new BRIDATOTableMasque(cnx);

            var enrChrono = new BRIDATOEnrChrono_ged
            {
                sCode = code,
                sLibelle = libelle,
                idMsk = tableMasque.CreerMasque(masque)
            };

            return tableChronoGed.SauvegardeEnregistrement(enrChrono);
        }

        public string RecupererCompteur(string codeChrono, DateTime date)
        {
            var enrChrono = tableChronoGed.SelectUnEnregistrement(codeChrono);
            // An unknown sequence code gives an empty string rather than null, so callers cannot
            // tell it apart from a mask that resolves to nothing.
            if (enrChrono == null)
            {
                return "";
            }

            var tableMasque = new BRIDATOTableMasque(cnx);
            var sCle = tableMasque.RecupererCle(enrChrono.idMsk, date, cnxDia.collabEnCours.sCode);
            
            
            var tableCompteurMasque = new BRIDATOTableCompteur_masque(cnx);
            // The label uses the value read before RecupererCompteurSuivant is called, and that
            // call's own result is discarded.
            var valeurCompteur = tableCompteurMasque.RecupererCompteurEnCours(enrChrono.idMsk, sCle);
            tableCompteurMasque.RecupererCompteurSuivant(enrChrono.idMsk, sCle);


            var enrMasque = tableMasque.SelectUnEnregistrement(enrChrono.idMsk);
            return tableMasque.ResoudreMasque(enrMasque.sMasque, date, cnxDia.collabEnCours.sCode, valeurCompteur);
        }
    }
}

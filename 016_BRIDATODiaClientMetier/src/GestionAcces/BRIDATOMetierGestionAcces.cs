using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Metier.GestionAcces
{
    /// <summary>
    /// Gestion des accès web des dossiers : options web affectées aux dossiers (LICENCE_AFFECTATION).
    /// </summary>
    public class BRIDATOMetierGestionAcces : BRIDATOMetierDia
    {
        public BRIDATOMetierGestionAcces(BRIDATOBddDiaClientCnx cnx) : base(cnx) { }

        /// <summary>
        /// Affecte les options aux dossiers, sans contrôle des droits du collaborateur ;
        /// une option déjà affectée à un dossier n'est pas ajoutée une seconde fois.
        /// </summary>
        public void AjouterAccesSansSecurite(IEnumerable<BRIDATOEnrAdresse> adresses, IEnumerable<BRIDATOEnumOptionWeb> options)
        {
            BRIDATOTableLicence_affectation tableAffectation = new BRIDATOTableLicence_affectation(cnxDia);
            foreach (BRIDATOEnrAdresse adresse in adresses)
            {
                HashSet<int> optionsAffectees = new HashSet<int>(tableAffectation.recupereLicencesDossiers(adresse.idId).Select(T => T.iOption));
                foreach (BRIDATOEnumOptionWeb option in options.Where(T => !optionsAffectees.Contains((int)T)))
                {
                    tableAffectation.SauvegardeEnregistrement(new BRIDATOEnrLicence_affectation { idAdr = adresse.idId, iOption = (int)option });
                }
            }
        }

        /// <summary>
        /// Libellé d'une option web : la description de la tuile de même valeur (BRIDATOEnumTuile),
        /// sinon le nom de l'option.
        /// </summary>
        public static string RecupererDescription(BRIDATOEnumOptionWeb option)
        {
            return Enum.IsDefined(typeof(BRIDATOEnumTuile), (int)option) ? BRIDATOChaine.getEnumDescription((BRIDATOEnumTuile)(int)option) : option.ToString();
        }
    }
}

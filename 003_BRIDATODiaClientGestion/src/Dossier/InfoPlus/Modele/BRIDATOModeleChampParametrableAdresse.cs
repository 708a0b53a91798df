/*
 * Groups one configurable field of an address: its definition, its current value of any type, and
 * the values its list allows.
 */
using System.Collections.Generic;

namespace BRIDATO.DiaClient.Gestion.Dossier.InfoPlus.Modele
{
    public class BRIDATOModeleChampParametrableAdresse
    {
        public long IdAdresse;
        public BRIDATOEnrStructbase_chpparam Champ;
        public object Valeur;
        public List<BRIDATOEnrChpparam_liste> ValeursPossibles;
    }
}

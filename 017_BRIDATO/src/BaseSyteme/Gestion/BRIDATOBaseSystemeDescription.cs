/*
 * Generates no description content: the method always returns an empty string.
 */
using BRIDATO.SQL;
using BRIDATO.Util.Parametres;

namespace BRIDATO.BaseSyteme.Gestion
{
   public class BRIDATOBaseSystemeDescription
    {

        public string GenereDescription_INI()
        {

            return "";
        }

    }
    
}

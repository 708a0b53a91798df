using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace BRIDATO.DiaClient.Metier.EspaceClient.Erreurs
{
    /// <summary>
    /// Réprésente un message d'erreur pour le paramétrage de l'espace client
    /// </summary>
    public class BRIDATOErreurMessage
    {
        /// <summary>
        /// Plain message holder, and the base of every API error.
        /// </summary>
        public string Message { get; set; }
    }

    /// <summary>
    /// Représente une erreur de l'API pour le paramétrage de l'espace client
    /// </summary>
    public abstract class BRIDATOErreurApi : BRIDATOErreurMessage
    {
        /// <summary>
        /// Code de l'erreur interne
        /// </summary>
        public long? Code { get; set; }

        /// <inheritdoc cref="BRIDATOErreurApi"/>
        /// <param name="code">Code de l'erreur interne</param>
        /// <param name="message">Message explicite de l'erreur</param>
        protected BRIDATOErreurApi(long code, string message)
        {
            // Only this constructor sets Code. The message-only constructor leaves it null.
            this.Code = code;
            this.Message = message;
        }

        /// <inheritdoc cref="BRIDATOErreurApi"/>
        /// <param name="message">Message explicite de l'erreur</param>
        protected BRIDATOErreurApi(string message)
        {
            // Code stays null here, which marks an error without an internal code.
            this.Message = message;
        }

        public override string ToString()
        {
            // With a code, only the code is shown, e.g. "Code interne 501", and the message is
            // left out. Without a code, the message itself is returned.
            return this.Code == null ? Message : $"Code interne {this.Code.Value}";
        }
    }

    /// <summary>
    /// Contient les codes des erreurs API pour le paramétrage de l'espace client
    /// </summary>
    public static class BRIDATOErreurApiCodes
    {
        /// <summary>
        /// Vérifie que les codes ne sont pas en double pour toutes les classes contenant
        /// les codes des erreurs groupées par domaine métier
        /// </summary>
        /// <exception cref="Exception">Lance une exception en cas de codes similaires</exception>
        public static void Verifier()
        {
            // Tableau des types contenant les codes des erreurs
            var types = Assembly.GetExecutingAssembly()
                .GetExportedTypes()
                .Where(t => t.IsClass &&
                            !t.IsAbstract &&
                            typeof(IACDErreurApiCodes).IsAssignableFrom(t))
                .ToArray();

            // Collects the codes of every type already checked, in enumeration order. Each type is
            // compared against this list before its own codes are added.
            var codesErreurApi = new List<long>();

            // Itère chaque type contenant les codes des erreurs
            foreach (var type in types)
            {
                // FlattenHierarchy adds inherited public constants. Nested classes are not
                // included here: they are exported types of their own and are scanned separately.
                // So the Facturation codes do not contain the CommandeJetons codes. IsLiteral
                // together with !IsInitOnly keeps const fields and excludes static readonly ones.
                var typeCodes = type.GetFields(BindingFlags.Static |
                                               BindingFlags.Public |
                                               BindingFlags.FlattenHierarchy)
                    .Where(f => f.IsLiteral && !f.IsInitOnly) // constante
                    .Select(f => f.GetRawConstantValue()) // récupération de la valeur
                    .ToArray();

                // Si un code de ce type de codes est déjà défini dans un type parcouru précédemment
                if (codesErreurApi.Intersect(typeCodes.Cast<long>()).Any())
                {
                    // Thrown as soon as one type shares any code with an earlier type. The message
                    // names only the later type.
                    throw new Exception(
                        $"Un ou plusieurs codes définis dans la classe {type.FullName} est/sont déjà défini(s) " +
                        "dans une autre classe.");
                }

                // Cast<long> requires every constant in these types to be declared as long. A
                // boxed int constant would throw InvalidCastException.
                codesErreurApi.AddRange(typeCodes.Cast<long>());
            }
        }

        /// <summary>
        /// Codes pour les erreurs générales du paramétrage de l'espace client
        /// </summary>
        public sealed class General : IACDErreurApiCodes
        {
            /// <summary>
            /// Une exception a été lancée durant le traitement
            /// </summary>
            public const long EXCEPTION = 1;
        }

        /// <summary>
        /// Codes pour les erreurs concernant la facturation du paramétrage de l'espace client
        /// </summary>
        public sealed class Facturation : IACDErreurApiCodes
        {
            /// <summary>
            /// Erreurs concernant les commandes de jetons
            /// </summary>
            public sealed class CommandeJetons : IACDErreurApiCodes
            {
                /// <summary>
                /// Erreur lors de l'ajout de la demande
                /// </summary>
                public const long AJOUT_DEMANDE = 210;
            }

            /// <summary>
            /// Codes 220 and 221 follow the 2xx billing range of the sibling classes. Any clash
            /// with another type makes Verifier throw.
            /// </summary>
            public sealed class ValidationCommandeJetons : IACDErreurApiCodes
            {
                public const long GENERATION_NOUVELLE_LICENCE = 220;
                public const long COMMANDE_JETONS_INEXISTANTE = 221;
            }

            /// <summary>
            /// Le client n'est pas en contrat
            /// </summary>
            public const long CLIENT_PAS_EN_CONTRAT = 200;

            /// <summary>
            /// Le client n'a pas l'option iSuite expert
            /// </summary>
            public const long CLIENT_SANS_OPTION_ISUITE_EXPERT = 201;

            /// <summary>
            /// Une erreur est survenue lors de l'envoi du mail
            /// </summary>
            public const long ENVOI_MAIL = 202;

            /// <summary>
            /// Paramètres KO
            /// </summary>
            public const long PARAMETRES_INCORRECTS_OU_VIDES = 203;
        }

        /// <summary>
        /// Codes pour les erreurs concernant les outils du paramétrage de l'espace client
        /// </summary>
        public sealed class Outils : IACDErreurApiCodes
        {
            /// <summary>
            /// Erreurs concernant les URLS
            /// </summary>
            public sealed class UrlValide : IACDErreurApiCodes
            {
                /// <summary>
                /// L'URL est requise
                /// </summary>
                public const long REQUISE = 500;

                /// <summary>
                /// L'URL n'est pas valide
                /// </summary>
                public const long INVALIDE = 501;

                /// <summary>
                /// L'URL n'est pas sécurisée
                /// </summary>
                public const long NON_SECURISEE = 502;

                /// <summary>
                /// L'URL contient un port
                /// </summary>
                public const long CONTIENT_PORT = 503;
                
                /// <summary>
                /// L'URL n'est pas accessible
                /// </summary>
                public const long INACCESSIBLE = 504;
            }
        }
    }
}

/*
 * Declares the WCF contract through which a client reads, saves and calculates pay data on this
 * host. Every operation that reads or writes data takes chaineCryptee and uuid as its first two
 * arguments. The operations with no arguments cover the version check, server info and the two
 * calculation triggers. Monthly processing and hours each come as a pair of read and save
 * operations, one keyed by an array of establishment ids and one by a single contract id, both
 * with a period. Each save takes the same keys as its read.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using BRIDATO.PaieExpert.Calcul.Dossier.IJSS;
using BRIDATO.PaieExpert.Calcul.TraitementMensuel;
using BRIDATO.PaieExpert.Gestion.Dossier;
using BRIDATO.PaieExpert.Gestion.Dossier.Bulletin;

namespace Bridato.PaieExpert.WindowsService.ServiceWCF
{
    /// <summary>
    /// WCF exposes only members marked OperationContract, so a method added here without the
    /// attribute stays invisible to clients.
    /// </summary>
    [ServiceContract]
    public interface IServicePaieCalcul
    {
        /// <summary>
        /// This returns the enum so that WCF puts VersionCommunication in the published contract,
        /// and clients generated from the metadata get the type.
        /// </summary>
        [OperationContract()]
        VersionCommunication NePasUtiliser();

        /// <summary>
        /// Clients can compare this number with VersionCommunication.Valide to detect a mismatch
        /// before calling the other operations.
        /// </summary>
        [OperationContract()]
        int RecupererVersionCommunication();

        [OperationContract()]
        InfoServeur RecupererInfoServeur();

        /// <summary>
        /// The result pairs a BRIDATOEnrBulletin with its list of LigneBulletin. WSDL carries no
        /// default values, so the null default for sdbPaieEnvers applies only to C# callers of this
        /// interface; a proxy generated from the metadata sees a plain parameter.
        /// </summary>
        [OperationContract()]
        KeyValuePair<BRIDATOEnrBulletin, List<LigneBulletin>> SimulerBulletin(string chaineCryptee,
                                                                          string uuid,
                                                                          int idContrat,
                                                                          System.DateTime moisCalcul,
                                                                          BRIDATOEnrSalaire_de_base sdbPaieEnvers = null);

        [OperationContract()]
        void SauvegarderColonneTraitementMensuel(string chaineCryptee, string uuid, ColonneTraitementMensuel[] ctms);

        /// <summary>
        /// The ids array selects one or more establishments, and periode selects the month, the
        /// same way as in the hours operations further down.
        /// </summary>
        [OperationContract()]
        TraitementMensuel RecupererTraitementMensuelEtablissement(string chaineCryptee,
                                                                  string uuid,
                                                                  int[] idsEtab,
                                                                  System.DateTime periode);

        [OperationContract()]
        TraitementMensuel SauvegarderTraitementMensuelEtablissement(string chaineCryptee,
                                                                    string uuid,
                                                                    TraitementMensuel tm,
                                                                    int[] idsEtab,
                                                                    System.DateTime periode);

        [OperationContract()]
        BRIDATO.PaieExpert.Calcul.TraitementMensuel.ColonneTraitementMensuel[] RecupererColonneTraitementMensuel(
            string chaineCryptee,
            string uuid,
            int[] idsEtab,
            System.DateTime periode);

        /// <summary>
        /// This is the per-contract counterpart of the establishment operations, keyed by one
        /// contract id instead of an array.
        /// </summary>
        [OperationContract()]
        TraitementMensuel RecupererTraitementMensuelContrat(string chaineCryptee,
                                                            string uuid,
                                                            int idCtt,
                                                            System.DateTime periode);

        [OperationContract()]
        TraitementMensuel SauvegarderTraitementMensuelContrat(string chaineCryptee,
                                                              string uuid,
                                                              TraitementMensuel tm,
                                                              int idCtt,
                                                              System.DateTime periode);

        [OperationContract()]
        void SauvegarderColonneHeures(string chaineCryptee, string uuid, ColonneHeure[] colHrs);

        [OperationContract()]
        InfosHeures RecupererInfosHeuresEtablissement(string chaineCryptee,
                                                      string uuid,
                                                      int[] idsEtab,
                                                      System.DateTime periode);

        [OperationContract()]
        InfosHeures SauvegarderInfosHeuresEtablissement(string chaineCryptee,
                                                        string uuid,
                                                        InfosHeures infos,
                                                        int[] idsEtab,
                                                        System.DateTime periode);

        [OperationContract()]
        ColonneHeure[] RecupererColonneHeures(string chaineCryptee, string uuid, int[] idsEtab,
                                              System.DateTime periode);

        [OperationContract()]
        InfosHeures RecupererInfosHeuresContrat(string chaineCryptee,
                                                string uuid,
                                                int idCtt,
                                                System.DateTime periode);

        [OperationContract()]
        InfosHeures SauvegarderInfosHeuresContrat(string chaineCryptee,
                                                  string uuid,
                                                  InfosHeures infos,
                                                  int idCtt,
                                                  System.DateTime periode);

        [OperationContract()]
        LigneIJSS[] RecupererIJSS(string chaineCryptee, string uuid, int idContrat);

        [OperationContract()]
        DonneesIJSSAnterieures RecupererDonneesIJSSAnterieure(string chaineCryptee, string uuid, int idEvt);


        /// <summary>
        /// This is not marked IsOneWay, so it is request-reply. The caller waits for the service to
        /// return and receives any fault the operation raises.
        /// </summary>
        [OperationContract()]
        void DemarrerCalculBulletin();

        [OperationContract()]
        void DemarrerCalculDsn();
    }


    /// <summary>
    /// DataContractSerializer sends only the values marked EnumMember, so serializing any number
    /// other than 20 as this type fails.
    /// </summary>
    [DataContract]
    public enum VersionCommunication
    {
        /// <summary>
        /// The number 20 is what goes over the wire, so changing it changes what clients receive.
        /// </summary>
        [EnumMember]
        Valide = 20
    }
}

/*
 * Declares a contract with integer codes, text labels, a nullable date and two double amounts. It
 * also holds an array of LigneVentilationBridatoBanque and a document id, tagged by the
 * OrigineDocument enum declared alongside.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Entites.BRIDATOBanque
{
    public interface ILigneReleveBRIDATOBanque
    {
        int Id { get; set; }
        int Code { get; set; }
        int LiCode { get; set; }
        string Lib { get; set; }
        DateTime? Date { get; set; }
        string Libcplt { get; set; }
        double Deb { get; set; }
        double Cre { get; set; }
        LigneVentilationBridatoBanque[] LignesVentilation { get; set; }
        long IdDocument { get; set; }
        OrigineDocument OrgDocument { get; set; }
    }

    public enum OrigineDocument
    {
        Aucun,
        IDepot,
        IGed
    }
}

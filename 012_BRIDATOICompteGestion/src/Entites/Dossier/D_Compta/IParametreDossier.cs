/*
 * Declares one flat settable record: ten DebEx and FinEx DateTime pairs numbered 0 to 9, nine
 * MonEx strings, then a long run of bool switches, string codes, integer modes and double
 * thresholds. Several names also appear on IJournal: DupInt, RazLib, RazNumCpt, Ech, RechCpt,
 * GestionTva, Qte and Icompta. The two interfaces do not always agree on the types of these
 * members, so a value copied between them may need conversion.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IParametreDossier
    {
        int Id { get; set; }
        /// <summary>
        /// DebEx0 and FinEx0 are declared together, while DebEx1 to DebEx9 come as one block before
        /// FinEx1 to FinEx9. Matching numbers are the only link between a DebEx and a FinEx member,
        /// and none of these DateTime values can be null.
        /// </summary>
        System.DateTime DebEx0 { get; set; }
        System.DateTime FinEx0 { get; set; }
        System.DateTime DebEx1 { get; set; }
        System.DateTime DebEx2 { get; set; }
        System.DateTime DebEx3 { get; set; }
        System.DateTime DebEx4 { get; set; }
        System.DateTime DebEx5 { get; set; }
        System.DateTime DebEx6 { get; set; }
        System.DateTime DebEx7 { get; set; }
        System.DateTime DebEx8 { get; set; }
        System.DateTime DebEx9 { get; set; }
        System.DateTime FinEx1 { get; set; }
        System.DateTime FinEx2 { get; set; }
        System.DateTime FinEx3 { get; set; }
        System.DateTime FinEx4 { get; set; }
        System.DateTime FinEx5 { get; set; }
        System.DateTime FinEx6 { get; set; }
        System.DateTime FinEx7 { get; set; }
        System.DateTime FinEx8 { get; set; }
        System.DateTime FinEx9 { get; set; }
        /// <summary>
        /// MonEx runs from 1 to 9 only. There is no MonEx0 to match DebEx0 and FinEx0, so a loop
        /// from 0 to 9 over all three families has no string to read at index 0.
        /// </summary>
        string MonEx1 { get; set; }
        string MonEx2 { get; set; }
        string MonEx3 { get; set; }
        string MonEx4 { get; set; }
        string MonEx5 { get; set; }
        string MonEx6 { get; set; }
        string MonEx7 { get; set; }
        string MonEx8 { get; set; }
        string MonEx9 { get; set; }
        System.DateTime EdDef { get; set; }
        /// <summary>
        /// LongCpt and ArchHisto are bytes holding 0 to 255; an unchecked (byte)256 wraps to 0
        /// instead of failing.
        /// </summary>
        byte LongCpt { get; set; }
        byte ArchHisto { get; set; }
        /// <summary>
        /// Qte is a bool here, while IJournal declares it as a string and ILigneEcriture as a
        /// double, so one name carries three types across these interfaces.
        /// </summary>
        bool Qte { get; set; }
        string DupInt { get; set; }
        string RazLib { get; set; }
        string RazNumCpt { get; set; }
        int NbEnregN { get; set; }
        System.DateTime RevDate { get; set; }
        string CptEcartDeb { get; set; }
        string CptEcartCre { get; set; }
        string RevJnl { get; set; }
        int VerCycle { get; set; }
        string Ech { get; set; }
        /// <summary>
        /// RechCpt and GestionTva are bools here but strings on IJournal, so copying either between
        /// the two needs an explicit mapping from string to true or false.
        /// </summary>
        bool RechCpt { get; set; }
        int InfoTrans { get; set; }
        int NivAna { get; set; }
        bool Ana6 { get; set; }
        bool Ana7 { get; set; }
        bool GestionTva { get; set; }
        string CerfaTva { get; set; }
        string CerfaTvaTm { get; set; }
        bool AnnexeTva { get; set; }
        /// <summary>
        /// EcartTva, SeuilLet and CoefDeduc are doubles, so threshold comparisons inherit binary
        /// rounding; for example, 0.1 + 0.2 &gt; 0.3 is true.
        /// </summary>
        double EcartTva { get; set; }
        string NumOrgEdi { get; set; }
        string MisCode { get; set; }
        string ContrJnl { get; set; }
        string ContrDate { get; set; }
        string IdCdi { get; set; }
        string IdConseil { get; set; }
        string IdOga { get; set; }
        /// <summary>
        /// IdOgaAnnee is an int, while the neighbouring Id members are strings.
        /// </summary>
        int IdOgaAnnee { get; set; }
        string Numadh { get; set; }
        string IdRdi { get; set; }
        System.DateTime DerRan { get; set; }
        string VisaDiffCab { get; set; }
        bool RetirerCts { get; set; }
        bool SaisieEnc { get; set; }
        bool CadrerSurExo { get; set; }
        string RappBq { get; set; }
        string NumOrigLiasse { get; set; }
        string PosDebCre { get; set; }
        bool AutoVentil { get; set; }
        string ChoixSaisieStr { get; set; }
        bool ChoixTableauDeBord { get; set; }
        bool RelAdr { get; set; }
        int SaisieWeb { get; set; }
        bool GestionMultiHt { get; set; }
        bool AnaNonHierarchique { get; set; }
        bool Ana12345 { get; set; }
        bool RegroupWeb { get; set; }
        bool RelDossier { get; set; }
        int ModePublicationIcompte { get; set; }
        System.DateTime DateValeurIcompte { get; set; }
        string JnxBloq { get; set; }
        bool AssocieDia { get; set; }
        double SeuilLet { get; set; }
        string FpTexte { get; set; }
        bool MultiDevise { get; set; }
        string AffTabBord { get; set; }
        string ActFamilleOga { get; set; }
        string ActLibreOga { get; set; }
        string OriAff { get; set; }
        bool MultiDeviseDiv { get; set; }
        bool GroupeTva { get; set; }
        string DosPaie { get; set; }
        string Cabdos { get; set; }
        string AnaLibN1 { get; set; }
        string AnaLibN2 { get; set; }
        string AnaLibN3 { get; set; }
        string CltLib { get; set; }
        string MasqueRum { get; set; }
        int TaillePied { get; set; }
        bool RanDupNotes { get; set; }
        bool EnvoiEmailCli { get; set; }
        bool MailBridatoBanque { get; set; }
        bool DaFmSdpbg { get; set; }
        bool DaFmDcf { get; set; }
        bool DaFmCg { get; set; }
        bool DaFmArch { get; set; }
        bool DaNcNc { get; set; }
        string TrfJnl { get; set; }
        bool InitEcrSimu { get; set; }
        string FourLib { get; set; }
        bool PasexprimEuro { get; set; }
        bool BridatoBanqueLet { get; set; }
        bool UrlPiece { get; set; }
        bool DesactiveOcr { get; set; }
        bool CptValidation { get; set; }
        string AffDateEdition { get; set; }
        int HistoWeb { get; set; }
        string SituTva { get; set; }
        double CoefDeduc { get; set; }
        string ImportMeg { get; set; }
        bool RanSuppLienDa { get; set; }
        bool Icompta { get; set; }
        System.DateTime DateBlocEnt { get; set; }
        bool AdherScons { get; set; }
        string Saisie { get; set; }
        bool LetPartiel { get; set; }
    }
}

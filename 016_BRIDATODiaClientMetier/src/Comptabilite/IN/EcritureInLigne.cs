/*
 * One movement line of type 2 within an entry. Its ChampIn attributes lay the properties out into
 * fixed columns, up to 822 characters wide. Instances come only from CreerDebit or CreerCredit,
 * which fix the date, account, journal, currency and the side that carries the amount; every other
 * property is set afterwards. Some values are written at two or three column ranges, and constant
 * properties fill reserved columns with blanks or a zero.
 */
using System;
namespace BRIDATO.DiaClient.Metier.Comptabilite.IN;

using BRIDATO.DiaClient.Metier.Comptabilite.IN.Attributs;

public sealed class EcritureInLigne : LigneIn
{
    /// <summary>
    /// Exactly one of debit and credit is given a value by the factory methods, and the other stays
    /// null; CodeDebutCredit and Montant tell the side from which one is null.
    /// </summary>
    private readonly double? debit;
    private readonly double? credit;
    /// <summary>
    /// Read only when Devise is not euro; the TauxChange setter replaces the default of 1.
    /// </summary>
    private double tauxChange = 1;

    // ---------------------------------------------- Constructeur ---------------------------------------------------- //

    private EcritureInLigne(DateTime dateImputation, string compte, double? debit, double? credit, string journal, char devise)
    {
        // The date is written in columns 4 to 9 as yyMMdd, so only the day is kept and the time is
        // dropped.
        Date = dateImputation;
        Compte = compte;
        this.debit = debit;
        this.credit = credit;
        Journal = journal;
        Devise = devise;
    }

    // ----------------------------------------------- Accesseurs ----------------------------------------------------- //

    [ChampIn(2, 3)]
    public int JL => 0;

    [ChampInDate(4, 9, ChampInDateAttribute.AAMMJJ)]
    public DateTime Date { get; }

    /// <summary>
    /// Written at three places with widths 5, 8 and 16; text is cut on the right to fit each one,
    /// so the 5-column copy may be truncated while the wider copies hold the whole value.
    /// </summary>
    [ChampIn(10, 14)]
    [ChampIn(173, 180)]
    [ChampIn(529, 544)]
    public string? Piece { get; set; }

    /// <summary>
    /// Widths are 32 and 50; a longer label is cut in the first field before the second.
    /// </summary>
    [ChampIn(15, 46)]
    [ChampIn(601, 650)]
    public string? Libelle { get; set; }

    [ChampIn(47, 59)]
    public string Compte { get; }

    /// <summary>
    /// On the debit side this gives 0 for a positive amount and 2 otherwise; on the credit side, 1
    /// for a positive amount and 3 otherwise. A debit of -50 therefore writes 2 here and 5000 in
    /// the amount columns.
    /// </summary>
    [ChampIn(60, 60)]
    public int CodeDebutCredit
    {
        get
        {
            if (debit is not null)
            { return debit > 0 ? 0 : 2; }
            else
            { return credit > 0 ? 1 : 3; }
        }
    }

    /// <summary>
    /// The sign is dropped because CodeDebutCredit already carries it. With 2 implied decimals,
    /// 1234.56 is written as 123456, padded to 12 columns in one place and to 14 in the other.
    /// </summary>
    [ChampInDecimalToInt(61, 72, 2)]
    [ChampInDecimalToInt(809, 822, 2)]
    public double Montant => Math.Abs(debit ?? credit!.Value);

    /// <summary>
    /// If left unset, the default date is written as six zeros.
    /// </summary>
    [ChampInDate(73, 78, ChampInDateAttribute.AAMMJJ)]
    public DateTime Echeance { get; set; }

    /// <summary>
    /// The default "R" is padded to "R " in this two-column field.
    /// </summary>
    [ChampIn(79, 80)]
    public string ModeReglement { get; set; } = "R";

    [ChampIn(81, 81)]
    public string Let => "";

    [ChampIn(82, 82)]
    public int Ano { get; set; }

    [ChampIn(83, 94)]
    public string? CompteAnalytique { get; set; }

    [ChampIn(95, 124)]
    [ChampIn(694, 743)]
    public string? IntituleCompte { get; set; }

    [ChampIn(125, 128)]
    public string Journal { get; }

    [ChampIn(129, 129)]
    public string? TypeJournal { get; set; }

    [ChampIn(130, 139)]
    public string Eic => "";

    [ChampIn(140, 141)]
    [ChampIn(688, 692)]
    public string? Lettrage { get; set; }

    [ChampIn(142, 142)]
    public string Trans => "";

    [ChampIn(143, 154)]
    public string? CompteDivers { get; set; }

    /// <summary>
    /// The constructor always overwrites this initializer, since both factories pass a currency.
    /// </summary>
    [ChampIn(155, 155)]
    public char Devise { get; } = ValeursDevise.Euro;

    [ChampIn(156, 159)]
    public int Anciennete { get; set; }

    /// <summary>
    /// Six columns in yyyyMM form, so only the month is kept; an unset date writes zeros.
    /// </summary>
    [ChampInDate(160, 165, ChampInDateAttribute.AAAAMM)]
    public DateTime DateRapprochement { get; set; }

    [ChampIn(166, 166)]
    public string? LettrageSurNP1 { get; set; }

    [ChampIn(167, 172)]
    public string EICCCP => "";

    [ChampIn(181, 185)]
    [ChampIn(457, 476)]
    public string? CodeAnalytique1 { get; set; }

    [ChampIn(186, 190)]
    [ChampIn(477, 496)]
    public string? CodeAnalytique2 { get; set; }

    [ChampIn(191, 195)]
    [ChampIn(497, 516)]
    public string? CodeAnalytique3 { get; set; }

    [ChampIn(196, 259)]
    public string? LibelleAnalytique { get; set; }

    [ChampIn(260, 275)]
    [ChampIn(305, 336)]
    public string? Reference { get; set; }

    [ChampIn(276, 291)]
    public string? CodeTva { get; set; }

    [ChampIn(292, 304)]
    public string? CompteTransfert { get; set; }

    [ChampIn(337, 346)]
    public string DaaId => "";

    [ChampIn(347, 378)]
    public string? ResAz { get; set; }

    /// <summary>
    /// Written as O or N.
    /// </summary>
    [ChampIn(379, 379)]
    public bool Extournable { get; set; }

    /// <summary>
    /// Four implied decimals: 2.5 is written as 25000, zero-padded to 12 columns.
    /// </summary>
    [ChampInDecimalToInt(380, 391, 4)]
    public double Quantite { get; set; }

    [ChampIn(392, 392)]
    public string? QuantiteUnite { get; set; }

    [ChampIn(393, 424)]
    public string? ReferenceGed { get; set; }

    [ChampIn(425, 456)]
    public string? ReferenceGedLigne { get; set; }

    /// <summary>
    /// Five implied decimals: a rate of 1.08 writes 108000. For a euro line the stored rate is
    /// ignored and 1 is written, which comes out as 100000.
    /// </summary>
    [ChampInDecimalToInt(517, 528, 5)]
    public double TauxChange
    {
        get { return Devise == ValeursDevise.Euro ? 1 : tauxChange; }
        set { tauxChange = value; }
    }

    /// <summary>
    /// These dates use plain ChampIn, so an 8-column field takes the yyyyMMdd prefix and an unset
    /// date writes eight zeros.
    /// </summary>
    [ChampIn(545, 552)]
    public DateTime FinValiditeTva { get; set; }

    [ChampIn(553, 560)]
    public DateTime DateValidite { get; set; }

    [ChampIn(561, 570)]
    public string? CollaborateurValidation { get; set; }

    [ChampIn(571, 578)]
    public DateTime DateDeSaisie { get; set; }

    [ChampIn(579, 588)]
    public string? CollaborateurSaisie { get; set; }

    /// <summary>
    /// As a long, this is zero-padded on the left and throws if it has more than 12 digits.
    /// </summary>
    [ChampIn(589, 600)]
    public long IdentifiantFec { get; set; }

    [ChampIn(651, 655)]
    public string? Uni { get; set; }

    /// <summary>
    /// Plain ChampIn writes a double as its culture-dependent text, left-aligned and without
    /// implied decimals; null writes blanks.
    /// </summary>
    [ChampIn(656, 667)]
    public double? QuantiteAnalytique { get; set; }

    [ChampIn(668, 687)]
    public string? NumeroFacture { get; set; }

    [ChampIn(693, 693)]
    public bool LettragePartiel { get; set; }

    [ChampIn(744, 763)]
    public string? Libre1 { get; set; }

    [ChampIn(764, 783)]
    public string? Libre2 { get; set; }

    [ChampInDecimalToInt(784, 795, 4)]
    public double Quantite2 { get; set; }

    [ChampIn(796, 800)]
    public string? Unite2 { get; set; }

    [ChampIn(801, 808)]
    public DateTime DateLettrage { get; set; }

    // ----------------------------------------------- Methodes ------------------------------------------------------- //

    public static EcritureInLigne CreerDebit(DateTime dateImputation, string compte, double montant, string journal, char devise = ValeursDevise.Euro)
    { return new EcritureInLigne(dateImputation, compte, montant, null, journal, devise); }

    /// <summary>
    /// Both factories keep the amount's sign as given and leave the other side null;
    /// CodeDebutCredit reads the sign, while Montant writes the absolute value.
    /// </summary>
    public static EcritureInLigne CreerCredit(DateTime dateImputation, string compte, double montant, string journal, char devise = ValeursDevise.Euro)
    { return new EcritureInLigne(dateImputation, compte, null, montant, journal, devise); }


    /// <inheritdoc />
    protected override char GetTypeLigne() => '2';

    #region Constantes
    public static class CategorieCompte
    {
        public const char Client = 'C';
        public const char Fournisseur = 'F';
        public const char General = 'G';
        public const char Analytique = 'X';
    }
    #endregion
}

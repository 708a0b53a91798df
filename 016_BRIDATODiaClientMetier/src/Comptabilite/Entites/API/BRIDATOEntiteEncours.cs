/*
 * Carries one line of an outstanding-balance listing: date, document reference, label, debit,
 * credit and an Evolution amount.
 */
using System;
namespace BRIDATO.DiaClient.Metier.Comptabilite.Entites.API;

public class BRIDATOEntiteEncours
{
    public DateTime Date { get; set; }
    public string? Piece { get; set; }
    public string? Libelle { get; set; }
    public decimal Debit { get; set; }
    public decimal Credit { get; set; }
    public decimal Evolution { get; set; }
}

/*
 * Lettering options for a ledger query: a TypeLettrage value, and partial lettering included by
 * default.
 */
using BRIDATO.DiaClient.Metier.Comptabilite.Enums.Compta;
using System;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta
{
    public class LettrageGrandLivre
    {
        public TypeLettrage Type { get; set; }
        public bool RecupererLettragePartiel { get; set; } = true;
    }
}

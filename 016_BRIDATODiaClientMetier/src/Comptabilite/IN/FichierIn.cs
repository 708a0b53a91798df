/*
 * Collects lines from entries or single lines, in the order they are added, and writes each one as
 * a formatted row to a file in Windows-1252. Any existing file is replaced. On .NET Core and
 * later, code page 1252 is only available once CodePagesEncodingProvider has been registered.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Text;

namespace BRIDATO.DiaClient.Metier.Comptabilite.IN;

public class FichierIn : IContenuIn
{
    private readonly List<LigneIn> lignesIn = new();

    public void Ajouter(IContenuIn structure)
    { lignesIn.AddRange(structure.LignesIn); }

    public void EcrireFichier(string cheminFichier)
    {
        using var stream = new StreamWriter(cheminFichier, false, encodage);
        foreach (var ligne in LignesIn)
        { stream.WriteLine(ligne); }
    }

    public async Task EcrireFichierAsync(string cheminFichier)
    {
        using var stream = new StreamWriter(cheminFichier, false, encodage);
        foreach (var ligne in LignesIn)
        {
            // Each line is laid out by reflection in LigneIn.ToString when it is written.
            string str = ligne.ToString();
            await stream.WriteLineAsync(str);
        }
    }

    #region Attributs

    /// <inheritdoc />
    public IEnumerable<LigneIn> LignesIn => lignesIn;

    static readonly Encoding encodage = Encoding.GetEncoding(1252);

    #endregion
}

using System.Runtime.CompilerServices;

// 016 (BRIDATODiaClientMetier) utilise les tables internes de l'iCompta.
[assembly: InternalsVisibleTo("BRIDATODiaClientMetier")]

using System.Runtime.CompilerServices;

// 016 (BRIDATODiaClientMetier) utilise les tables internes de l'iPaie ; les tests aussi.
[assembly: InternalsVisibleTo("BRIDATODiaClientMetier")]
[assembly: InternalsVisibleTo("BRIDATOiPaieGestionTests")]

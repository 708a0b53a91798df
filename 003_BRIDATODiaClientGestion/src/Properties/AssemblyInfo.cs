using System.Runtime.CompilerServices;

// Les parties dont le code utilise les types internes de la gestion DiaClient.
[assembly: InternalsVisibleTo("BRIDATODiaClientMetier")]
[assembly: InternalsVisibleTo("ProxyWdl")]
[assembly: InternalsVisibleTo("BRIDATODiaClientGestionTests")]

using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Les informations générales relatives à un assembly sont contrôlées par 
// le jeu d'attributs suivant. Changez les valeurs de ces attributs pour modifier les informations
// associées à un assembly.
[assembly: AssemblyTitle("BRINOREL")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Editeur Exemple")]
[assembly: AssemblyProduct("BRIDATO")]
[assembly: AssemblyCopyright("Copyright ©  2022")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// L'affectation de la valeur false à ComVisible rend les types invisibles dans cet assembly 
// aux composants COM.  Si vous devez accéder à un type dans cet assembly à partir de 
// COM, affectez la valeur true à l'attribut ComVisible pour ce type.
[assembly: ComVisible(false)]

// Le GUID suivant concerne l'ID de la typelib si ce projet est exposé à COM
[assembly: Guid("203e2d1f-25b9-4374-9b57-60a7d8b54f4d")]

// Les informations de version pour un assembly se composent des quatre valeurs suivantes :
//
//      Version principale
//      Version secondaire
//      Numéro de build
//      Révision
//
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]

// Les autres parties utilisent les types internes de l'ORM (ACDSQL, BRIDATOOutilsMySql, BRIDATOLicence...).
[assembly: InternalsVisibleTo("BRIDATOBaseSytemeMetier")]
[assembly: InternalsVisibleTo("BRIDATODiaClientGestion")]
[assembly: InternalsVisibleTo("BRIDATO.ICompte.Gestion")]
[assembly: InternalsVisibleTo("BRIDATODiaClientMetier")]
[assembly: InternalsVisibleTo("BRIDATO.Systeme")]
[assembly: InternalsVisibleTo("BRIDATOiPaieGestion")]
[assembly: InternalsVisibleTo("BridatoPaieExpertWindowsService")]
[assembly: InternalsVisibleTo("TALRAVEX")]
[assembly: InternalsVisibleTo("ProxyWdl")]
[assembly: InternalsVisibleTo("BRIDATOTests")]

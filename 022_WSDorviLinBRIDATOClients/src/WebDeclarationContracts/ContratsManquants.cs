// Types que nomment les contrats de déclaration web sans que leur définition soit ici : seulement ce que les contrats en utilisent.
namespace WSDorviLinBRIDATOClients.WebDeclarationContracts
{
    public class FileParameter { }
    public class RestWebDeclaration { }
    public class RestWebDeclarationList { }
    public class RestWebDeclarationSearchForm { }
}

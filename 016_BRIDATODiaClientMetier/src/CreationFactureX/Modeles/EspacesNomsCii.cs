/*
 * Namespace URIs for Cross Industry Invoice XML, one for each usual prefix (rsm, ram, udt, qdt),
 * plus the XML Schema instance namespace. The URI, not the prefix, decides element identity, so
 * these strings must match exactly.
 */
namespace BRIDATO.DiaClient.Metier.CreationFactureX.Modeles;

public static class EspacesNomsCii
{
    public const string Rsm = "urn:un:unece:uncefact:data:standard:CrossIndustryInvoice:100";
    public const string Ram = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100";
    public const string Udt = "urn:un:unece:uncefact:data:standard:UnqualifiedDataType:100";
    public const string Qdt = "urn:un:unece:uncefact:data:standard:QualifiedDataType:100";
    public const string Xsi = "http://www.w3.org/2001/XMLSchema-instance";
}

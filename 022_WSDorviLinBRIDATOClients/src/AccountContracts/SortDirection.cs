namespace WSDorviLinBRIDATOClients.AccountContracts
{
    /// <summary>
    /// Direction de tri des résultats
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum SortDirection
    {
        [System.Runtime.Serialization.EnumMember(Value = @"ASC")]
        ASC = 0,
        [System.Runtime.Serialization.EnumMember(Value = @"DESC")]
        DESC = 1,
    }
}

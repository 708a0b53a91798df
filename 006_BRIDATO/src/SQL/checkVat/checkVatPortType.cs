namespace BRIDATO.SQL.checkVat
{
    using System;
    using System.CodeDom.Compiler;
    using System.ServiceModel;
    using System.Xml.Serialization;

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(Namespace="urn:ec.europa.eu:taxud:vies:services:checkVat", ConfigurationName="checkVat.checkVatPortType")]
    public interface checkVatPortType
    {
        [OperationContract(Action="", ReplyAction="*")]
        checkVatResponse checkVat(checkVatRequest request);
        
        [OperationContract(Action="", ReplyAction="*")]
        checkVatApproxResponse checkVatApprox(checkVatApproxRequest request);
    }
}

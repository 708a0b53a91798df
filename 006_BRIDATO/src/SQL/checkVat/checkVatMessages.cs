namespace BRIDATO.SQL.checkVat
{
    using System;
    using System.ServiceModel;

    // Message contracts and client of the VIES checkVat service
    // (urn:ec.europa.eu:taxud:vies:services:checkVat), as the service reference generates them.

    [MessageContract(WrapperName = "checkVat", WrapperNamespace = "urn:ec.europa.eu:taxud:vies:services:checkVat:types", IsWrapped = true)]
    public partial class checkVatRequest
    {
        /// <summary>
        /// Order gives the element order in the SOAP body, which must follow the service schema:
        /// countryCode comes before vatNumber.
        /// </summary>
        [MessageBodyMember(Namespace = "urn:ec.europa.eu:taxud:vies:services:checkVat:types", Order = 0)]
        public string countryCode;
        [MessageBodyMember(Namespace = "urn:ec.europa.eu:taxud:vies:services:checkVat:types", Order = 1)]
        public string vatNumber;

        public checkVatRequest() { }
        public checkVatRequest(string countryCode, string vatNumber)
        {
            this.countryCode = countryCode;
            this.vatNumber = vatNumber;
        }
    }

    [MessageContract(WrapperName = "checkVatResponse", WrapperNamespace = "urn:ec.europa.eu:taxud:vies:services:checkVat:types", IsWrapped = true)]
    public partial class checkVatResponse
    {
        [MessageBodyMember(Namespace = "urn:ec.europa.eu:taxud:vies:services:checkVat:types", Order = 0)]
        public string countryCode;
        [MessageBodyMember(Namespace = "urn:ec.europa.eu:taxud:vies:services:checkVat:types", Order = 1)]
        public string vatNumber;
        [MessageBodyMember(Namespace = "urn:ec.europa.eu:taxud:vies:services:checkVat:types", Order = 2)]
        public DateTime requestDate;
        [MessageBodyMember(Namespace = "urn:ec.europa.eu:taxud:vies:services:checkVat:types", Order = 3)]
        public bool valid;
        [MessageBodyMember(Namespace = "urn:ec.europa.eu:taxud:vies:services:checkVat:types", Order = 4)]
        public string name;
        [MessageBodyMember(Namespace = "urn:ec.europa.eu:taxud:vies:services:checkVat:types", Order = 5)]
        public string address;
    }

    [MessageContract(WrapperName = "checkVatApprox", WrapperNamespace = "urn:ec.europa.eu:taxud:vies:services:checkVat:types", IsWrapped = true)]
    public partial class checkVatApproxRequest
    {
        /// <summary>
        /// The approximate request carries only the two keys, and its response holds no name or
        /// address.
        /// </summary>
        [MessageBodyMember(Namespace = "urn:ec.europa.eu:taxud:vies:services:checkVat:types", Order = 0)]
        public string countryCode;
        [MessageBodyMember(Namespace = "urn:ec.europa.eu:taxud:vies:services:checkVat:types", Order = 1)]
        public string vatNumber;
    }

    [MessageContract(WrapperName = "checkVatApproxResponse", WrapperNamespace = "urn:ec.europa.eu:taxud:vies:services:checkVat:types", IsWrapped = true)]
    public partial class checkVatApproxResponse
    {
        [MessageBodyMember(Namespace = "urn:ec.europa.eu:taxud:vies:services:checkVat:types", Order = 0)]
        public string countryCode;
        [MessageBodyMember(Namespace = "urn:ec.europa.eu:taxud:vies:services:checkVat:types", Order = 1)]
        public string vatNumber;
        [MessageBodyMember(Namespace = "urn:ec.europa.eu:taxud:vies:services:checkVat:types", Order = 2)]
        public DateTime requestDate;
        [MessageBodyMember(Namespace = "urn:ec.europa.eu:taxud:vies:services:checkVat:types", Order = 3)]
        public bool valid;
    }

    public partial class checkVatPortTypeClient : ClientBase<checkVatPortType>, checkVatPortType
    {
        /// <summary>
        /// This is the only constructor: binding and address always come from the caller, and no
        /// configuration endpoint is read.
        /// </summary>
        public checkVatPortTypeClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) { }

        /// <summary>
        /// Explicit implementation, reached only through the checkVatPortType interface; the public
        /// checkVat below wraps it.
        /// </summary>
        checkVatResponse checkVatPortType.checkVat(checkVatRequest request)
        {
            return base.Channel.checkVat(request);
        }

        checkVatApproxResponse checkVatPortType.checkVatApprox(checkVatApproxRequest request)
        {
            return base.Channel.checkVatApprox(request);
        }

        /// <summary>
        /// countryCode and vatNumber are ref because they are overwritten with the values the
        /// response echoes; the return value is requestDate.
        /// </summary>
        public DateTime checkVat(ref string countryCode, ref string vatNumber, out bool valid, out string name, out string address)
        {
            // A fault or communication failure throws here, before any ref or out argument is
            // assigned.
            checkVatResponse retVal = ((checkVatPortType)this).checkVat(new checkVatRequest(countryCode, vatNumber));
            countryCode = retVal.countryCode;
            vatNumber = retVal.vatNumber;
            valid = retVal.valid;
            name = retVal.name;
            address = retVal.address;
            return retVal.requestDate;
        }
    }
}

/*
 * Lets a WCF operation marked with BRIDATOAttributConserverReferencesObjets serialize its data
 * contracts with object references preserved. On both client and service side, the attribute hands
 * the work to a DataContractSerializerOperationBehavior subclass whose two CreateSerializer
 * overloads build a DataContractSerializer with preserveObjectReferences on. Shared or cyclic
 * object graphs therefore keep their identity across the call instead of being written as separate
 * copies.
 */
using System;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Collections.Generic;
using System.ServiceModel;
using System.Runtime.Serialization.Json;

namespace BRIDATO.WCF
{
    public class BRIDATOAttributConserverReferencesObjets : Attribute, IOperationBehavior
    {
        /// <summary>
        /// Nothing is added to the binding and nothing is validated; only the two apply methods
        /// act.
        /// </summary>
        public void AddBindingParameters(OperationDescription description, BindingParameterCollection parameters) { }

        /// <summary>
        /// A new behaviour is built from the same description on each apply, and it installs
        /// serialization that calls the overrides below.
        /// </summary>
        public void ApplyClientBehavior(System.ServiceModel.Description.OperationDescription description, System.ServiceModel.Dispatcher.ClientOperation proxy) { ((IOperationBehavior)new ACDWCFDataContractSerialiszerOperationBehavior(description)).ApplyClientBehavior(description, proxy); }

        public void ApplyDispatchBehavior(System.ServiceModel.Description.OperationDescription description, System.ServiceModel.Dispatcher.DispatchOperation dispatch) { ((IOperationBehavior)new ACDWCFDataContractSerialiszerOperationBehavior(description)).ApplyDispatchBehavior(description, dispatch); }

        public void Validate(OperationDescription description) { }
    }

    public class ACDWCFDataContractSerialiszerOperationBehavior : DataContractSerializerOperationBehavior
    {
        public ACDWCFDataContractSerialiszerOperationBehavior(OperationDescription operationDescription) : base(operationDescription) { }

        public override XmlObjectSerializer CreateSerializer(Type type, string name, string ns, IList<Type> knownTypes)
        {
            return CreateDataContractSerializer(type, name, ns, knownTypes);
        }

        static XmlObjectSerializer CreateDataContractSerializer(Type type, string name, string ns, IList<Type> knownTypes)
        {
            // Arguments in order: at most 32767 objects in a graph, extension data kept
            // (ignoreExtensionDataObject false), references preserved, and no surrogate.
            return new DataContractSerializer(type, name, ns, knownTypes, 32767, false, true, (IDataContractSurrogate)null);
        }

        public override XmlObjectSerializer CreateSerializer(Type type, XmlDictionaryString name, XmlDictionaryString ns, IList<Type> knownTypes)
        {
            // Same settings for the XmlDictionaryString overload, so both creation paths produce
            // identical serializers.
            return new DataContractSerializer(type, name, ns, knownTypes, 32767, false, true, (IDataContractSurrogate)null);
        }
    }

}

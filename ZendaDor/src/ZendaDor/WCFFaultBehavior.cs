using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace ZendaDor
{
    /// <summary>
    /// [WCFFaultBehavior] on the service class (IServiceBehavior) or on its contract (IContractBehavior)
    /// installs an error handler on the service's channel dispatchers: an exception thrown in an
    /// operation reaches the caller as a FaultException carrying the exception's message.
    /// Mono's WCF takes no behaviour attributes from the service class or its contract: there the host factory
    /// below (ZendaDor.svc: Factory="ZendaDor.WCFFaultServiceHostFactory") adds the attribute to the service.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, AllowMultiple = false)]
    public sealed class WCFFaultBehaviorAttribute : Attribute, IServiceBehavior, IContractBehavior, IErrorHandler
    {
        private static void AddTo(ChannelDispatcher loDispatcher)
        {
            // the attribute stands on both the class and the interface: one handler per dispatcher
            if (loDispatcher != null && !loDispatcher.ErrorHandlers.OfType<WCFFaultBehaviorAttribute>().Any())
                loDispatcher.ErrorHandlers.Add(new WCFFaultBehaviorAttribute());
        }

        void IServiceBehavior.ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            foreach (ChannelDispatcherBase loDispatcher in serviceHostBase.ChannelDispatchers)
                AddTo(loDispatcher as ChannelDispatcher);
        }

        void IServiceBehavior.AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters) { }

        void IServiceBehavior.Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase) { }

        void IContractBehavior.ApplyDispatchBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint, DispatchRuntime dispatchRuntime)
        {
            AddTo(dispatchRuntime.ChannelDispatcher);
        }

        void IContractBehavior.AddBindingParameters(ContractDescription contractDescription, ServiceEndpoint endpoint, BindingParameterCollection bindingParameters) { }

        void IContractBehavior.ApplyClientBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint, ClientRuntime clientRuntime) { }

        void IContractBehavior.Validate(ContractDescription contractDescription, ServiceEndpoint endpoint) { }

        public bool HandleError(Exception error)
        {
            return true;
        }

        public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
        {
            // a fault the operation raised itself goes out as it is (Mono sends any fault no handler provides as
            // "internal error"); other exceptions, and faults without a code (Mono can't write those), go out with their message
            FaultException loFault = error as FaultException;
            if (loFault == null || loFault.Code == null || string.IsNullOrEmpty(loFault.Code.Name))
                loFault = new FaultException(new FaultReason(error.Message), version.Envelope == EnvelopeVersion.Soap11
                    ? new FaultCode("Server", "http://schemas.xmlsoap.org/soap/envelope/") : new FaultCode("Receiver", "http://www.w3.org/2003/05/soap-envelope"),
                    loFault == null ? null : loFault.Action);
            fault = Message.CreateMessage(version, loFault.CreateMessageFault(), loFault.Action);
        }
    }

    /// <summary>
    /// Host factory that puts [WCFFaultBehavior] of the service class or of one of its contracts into the service
    /// description when the runtime has not done so itself (Mono).
    /// </summary>
    public class WCFFaultServiceHostFactory : ServiceHostFactory
    {
        public override ServiceHostBase CreateServiceHost(string constructorString, Uri[] baseAddresses)
        {
            // Mono's ServiceHostFactory does not implement this overload: the .svc's Service type is resolved here
            return CreateServiceHost(System.Web.Compilation.BuildManager.GetType(constructorString, true), baseAddresses);
        }

        protected override ServiceHost CreateServiceHost(Type serviceType, Uri[] baseAddresses)
        {
            ServiceHost loHost = base.CreateServiceHost(serviceType, baseAddresses);
            WCFFaultBehaviorAttribute loBehavior = new[] { serviceType }.Concat(serviceType.GetInterfaces())
                .Select(t => (WCFFaultBehaviorAttribute)Attribute.GetCustomAttribute(t, typeof(WCFFaultBehaviorAttribute)))
                .FirstOrDefault(a => a != null);
            if (loBehavior != null && !loHost.Description.Behaviors.OfType<WCFFaultBehaviorAttribute>().Any())
                loHost.Description.Behaviors.Add(loBehavior);
            return loHost;
        }
    }
}

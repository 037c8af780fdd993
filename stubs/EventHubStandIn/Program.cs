// Stands in for the Azure Event Hubs service: an AMQP listener on amqp://localhost:5672 that takes
// what Azure.Messaging.EventHubs sends with UseDevelopmentEmulator=true and prints one line for each
// event received, the hub path it was sent to and its body as UTF-8 text.
using System;
using System.Text;
using System.Threading;
using Amqp;
using Amqp.Framing;
using Amqp.Listener;
using Amqp.Sasl;

namespace EventHubStandIn
{
    class Program
    {
        static void Main(string[] args)
        {
            var host = new ContainerHost(new Address("amqp://localhost:5672"));
            host.Listeners[0].SASL.EnableMechanism("MSSBCBS", SaslProfile.Anonymous);
            host.RegisterRequestProcessor("$cbs", new CbsProcessor());
            host.RegisterLinkProcessor(new HubLinkProcessor());
            host.Open();

            Console.WriteLine("Event Hubs stand-in listening on amqp://localhost:5672");
            Thread.Sleep(Timeout.Infinite);
        }
    }

    /// <summary>
    /// Accepts every put-token request, since the stand-in checks no tokens.
    /// </summary>
    class CbsProcessor : IRequestProcessor
    {
        public int Credit => 100;

        public void Process(RequestContext requestContext)
        {
            var response = new Message { ApplicationProperties = new ApplicationProperties() };
            response.ApplicationProperties["status-code"] = 202;
            requestContext.Complete(response);
        }
    }

    /// <summary>
    /// Takes each sender link to a hub; the client refuses every event as too large unless the
    /// attach names a MaxMessageSize.
    /// </summary>
    class HubLinkProcessor : ILinkProcessor
    {
        public void Process(AttachContext attachContext)
        {
            attachContext.Attach.MaxMessageSize = 1024 * 1024;
            string hubPath = ((Target)attachContext.Attach.Target).Address;
            attachContext.Complete(new TargetLinkEndpoint(new HubProcessor(hubPath), attachContext.Link), 100);
        }
    }

    class HubProcessor : IMessageProcessor
    {
        private readonly string hubPath;

        public HubProcessor(string hubPath)
        {
            this.hubPath = hubPath;
        }

        public int Credit => 100;

        public void Process(MessageContext messageContext)
        {
            string body = Encoding.UTF8.GetString((byte[])messageContext.Message.Body);
            Console.WriteLine("{0} > Event for {1}: {2}", DateTime.Now, hubPath, body);
            messageContext.Complete();
        }
    }
}

// Replaces EventHubClient and EventData of the WindowsAzure.ServiceBus client, which is not served
// here; sending is handed on to the EventHubProducerClient of Azure.Messaging.EventHubs.
using AzureEventData = global::Azure.Messaging.EventHubs.EventData;
using EventHubProducerClient = global::Azure.Messaging.EventHubs.Producer.EventHubProducerClient;

namespace Microsoft.ServiceBus.Messaging
{
    public class EventHubClient
    {
        private readonly EventHubProducerClient producer;

        private EventHubClient(EventHubProducerClient producer)
        {
            this.producer = producer;
        }

        public static EventHubClient CreateFromConnectionString(string connectionString, string path)
        {
            return new EventHubClient(new EventHubProducerClient(connectionString, path));
        }

        /// <summary>
        /// Sends the data as one event and waits for it, so a failed send throws to the caller.
        /// </summary>
        public void Send(EventData data)
        {
            producer.SendAsync(new[] { data.Event }).GetAwaiter().GetResult();
        }
    }

    public class EventData
    {
        internal AzureEventData Event { get; }

        public EventData(byte[] byteArray)
        {
            Event = new AzureEventData(byteArray);
        }
    }
}

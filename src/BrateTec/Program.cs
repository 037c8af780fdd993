/*
 * Entry point that hands control to the sender's endless loop.
 */
namespace BrateTec
{
    class Program
    {

        static void Main(string[] args)
        {
            MELMEZAEventHubSender.start();
        }
    }
}

/*
 * Endlessly sends fabricated race results. It reads config.xml beside the executable into
 * MELMEZAConfig and opens one EventHubClient from its connection string and hub name. Each pass
 * builds a random MELMEZATimeResult tagged with the configured measure point, sends it as UTF-8
 * JSON and sleeps. Errors while loading the config or creating the client are not caught and leave
 * start. Errors inside a pass go to Log.txt and the console in red, and the loop continues.
 */
using System;
using System.Text;
using System.Threading;
using Microsoft.ServiceBus;
using Microsoft.ServiceBus.Messaging;
using BrateTec.Model;
using Newtonsoft.Json;
using sytetix.com.elralio.CopyWS.Model;
using System.IO;
using BrateTec.Helper;


namespace BrateTec
{
    public static class MELMEZAEventHubSender
    {
        public static void start()
        {

            MELMEZAFileLogger.WriteLog("Start");


            MELMEZAConfig melmezaConfig;
            string PathConfigFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.xml");
            melmezaConfig = new MELMEZAConfig();
            melmezaConfig.lade(PathConfigFile);

            var eventHubClient = EventHubClient.CreateFromConnectionString(melmezaConfig.ServiceBus, melmezaConfig.eventHubName);

            while (true)
            {
                try
                {
                    MELMEZATimeResult timeresult = new MELMEZATimeResult();
                    timeresult.MeasurePoint = melmezaConfig.MeasureLocation;


                    var serializedString = JsonConvert.SerializeObject(timeresult);

                    Console.WriteLine("{0} > Sending Time Keep Event: {1}", timeresult.CreationDate, timeresult.id.ToString());
                    eventHubClient.Send(new EventData(Encoding.UTF8.GetBytes(serializedString)));
                }
                catch (Exception exception)
                {

                    MELMEZAFileLogger.WriteLog(exception.ToString());

                    Console.ForegroundColor = ConsoleColor.Red;
                    Console.WriteLine("{0} > Exception: {1}", DateTime.Now, exception.Message);
                    Console.ResetColor();
                }

                // Interval is in milliseconds. The pause follows both success and failure, so a
                // failing hub is retried once per interval.
                Thread.Sleep(melmezaConfig.Interval);
            }
        }
    }
}

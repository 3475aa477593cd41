/*
 * Hosts a REST service that logs each POSTed call record and hands it to one process-wide
 * callback, while the GET operation returns a fixed record. startService opens the host, and
 * registerCallBack can run at any time; calls that arrive before a callback is registered are only
 * logged.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.ComponentModel;

using System.Reflection;
using log4net;
using log4net.Layout;


namespace ZalmeTro
{
    /// <summary>
    /// Record passed in both directions; the data contract serializes all three string members.
    /// </summary>
    [DataContract]
    public class CallData
    {
        [DataMember]
        public string action;
        [DataMember]
        public string data1;
        [DataMember]
        public string data2;
    }

    public class CallService : ICall
    {
        /// <summary>
        /// Shared by every service instance; it is null until registerCallBack runs, and each
        /// registration replaces the previous one.
        /// </summary>
        public  static IRestServerCallback restServerCb = null;

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);


        /// <summary>
        /// Both arguments are only printed; the returned record always holds the same three
        /// constants.
        /// </summary>
        public CallData Add(string n1, string n2)
        {
            Console.WriteLine("Received Add({0},{1})", n1, n2);

            Console.WriteLine("Return: {0}", 0);
            CallData msg = new CallData();
            msg.action = "ID1";
            msg.data1  = "ALEX";
            msg.data2  = "44" ;

            return msg;
        }

        public void CallAction(CallData call)
        {
            Console.WriteLine("Received CallAction ({0},{1}, {2})", call.action, call.data1, call.data2);
            // Null fields become empty text in this concatenation rather than throwing.
            log.Info ( "Received CallAction " + call.action + " " +
                                                call.data1  + " " +
                                                call.data2    );

            // Without a registered callback, handling ends after logging.
            if (restServerCb != null) restServerCb.CallActionCb (call);

        }


        public static void  registerCallBack(IRestServerCallback cb)
        {
            log.Info ("## registerCallBack ## ");
            restServerCb = cb;
        }


        /// <summary>
        /// On success the host stays open but is kept in no field. On a CommunicationException or
        /// another SystemException the host is aborted and the error is logged, not rethrown.
        /// </summary>
        public static void startService()
        {
            ServiceHost host = new ServiceHost(typeof(CallService));
            for (int i = 0; i < host.Description.Endpoints.Count; i++)
                log.Info ("start REST service at base address :" + host.Description.Endpoints[i].Address.Uri );
            try
            {
                host.Open();
                Console.WriteLine("The service is ready.");
                log.Info("The service is ready.");
            }
            catch (CommunicationException ce)
            {
                Console.WriteLine("An exception occurred: {0}", ce.Message);
                log.Error("start REST serviceerror " + ce.Message);
                host.Abort();
            }
            catch (System.SystemException se)
            { 
                Console.WriteLine("An exception occurred: {0}", se.Message);
                Console.WriteLine("Service not started");
                log.Error("start REST service error " + se.Message);
                log.Error("Service not started");
                host.Abort();
            }
        }


    }
}

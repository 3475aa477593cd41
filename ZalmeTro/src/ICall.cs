/*
 * Declares the web contract (a JSON GET at Add/{n1}/{n2} and a POST at Call taking a CallData
 * body) and the callback interface that receives POSTed records.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;



namespace ZalmeTro
{
    [ServiceContract]
    public interface ICall
    {
        [OperationContract]
        [WebGet(UriTemplate = "Add/{n1}/{n2}", ResponseFormat = WebMessageFormat.Json)]
        CallData Add(string n1, string n2);

        [OperationContract]
        [WebInvoke(UriTemplate = "Call", Method = "POST")]
        void CallAction(CallData call);
    }


	public interface IRestServerCallback
    {
        void CallActionCb (CallData call);
    }
}

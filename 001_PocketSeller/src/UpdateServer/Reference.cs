/*
 * Client proxy for an update web service that calls it over SOAP in document/literal wrapped
 * style. ServiceMain sends the calls, and UpdateInfo carries the Url, IsAvaible and NewVersion
 * fields read from the XML reply. Each operation comes in two forms: a blocking call through
 * Invoke, and a Begin/End pair through BeginInvoke and EndInvoke. For the pair, the IAsyncResult
 * returned by Begin must be passed to the matching End to get the result. Arguments travel in an
 * object array in the order the service expects, and the first element of the returned array is
 * cast to the result type.
 */
namespace Pocket_Seller.UpdateServer {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ServiceMainSoap", Namespace="http://tempuri.org/")]
    public class ServiceMain : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public ServiceMain() {
            // The endpoint defaults to a local address, so a caller reaching any other server must
            // set Url before the first call.
            this.Url = "http://localhost/AUpdate/ServiceMain.asmx";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/HelloWorld", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string HelloWorld() {
            // Sends an empty argument array; the single string reply is the first element of the
            // results.
            object[] results = this.Invoke("HelloWorld", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHelloWorld(System.AsyncCallback callback, object asyncState) {
            // Returns at once. The callback runs when the reply arrives, and EndHelloWorld must
            // then be given this IAsyncResult.
            return this.BeginInvoke("HelloWorld", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public string EndHelloWorld(System.IAsyncResult asyncResult) {
            // Blocks until the call started by BeginHelloWorld completes, and rethrows any error
            // that call raised.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetUpdateInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Pocket_Seller.UpdateServer.UpdateInfo GetUpdateInfo(string App, string Cpu, string Ver) {
            // App, Cpu and Ver are sent as three parameters in this order.
            object[] results = this.Invoke("GetUpdateInfo", new object[] {
                        App,
                        Cpu,
                        Ver});
            // The reply is deserialised into UpdateInfo, whose fields come back unset if the reply
            // leaves them out.
            return ((Pocket_Seller.UpdateServer.UpdateInfo)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetUpdateInfo(string App, string Cpu, string Ver, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking; EndGetUpdateInfo returns its result.
            return this.BeginInvoke("GetUpdateInfo", new object[] {
                        App,
                        Cpu,
                        Ver}, callback, asyncState);
        }
        
        /// <remarks/>
        public Pocket_Seller.UpdateServer.UpdateInfo EndGetUpdateInfo(System.IAsyncResult asyncResult) {
            // Takes the IAsyncResult from BeginGetUpdateInfo and waits for the reply if it has not
            // arrived yet.
            object[] results = this.EndInvoke(asyncResult);
            return ((Pocket_Seller.UpdateServer.UpdateInfo)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetUpdateInfoExt", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Pocket_Seller.UpdateServer.UpdateInfo GetUpdateInfoExt(string App, string Cpu, string Ver, string NrSer, string NrLic, string FrmNazwa, string FrmAdres1, string FrmAdres2, string FrmNip) {
            // Works like GetUpdateInfo but sends six more values after Ver, in this order: NrSer,
            // NrLic, FrmNazwa, FrmAdres1, FrmAdres2 and FrmNip.
            object[] results = this.Invoke("GetUpdateInfoExt", new object[] {
                        App,
                        Cpu,
                        Ver,
                        NrSer,
                        NrLic,
                        FrmNazwa,
                        FrmAdres1,
                        FrmAdres2,
                        FrmNip});
            // The reply has the same UpdateInfo shape as the shorter call.
            return ((Pocket_Seller.UpdateServer.UpdateInfo)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetUpdateInfoExt(string App, string Cpu, string Ver, string NrSer, string NrLic, string FrmNazwa, string FrmAdres1, string FrmAdres2, string FrmNip, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form of GetUpdateInfoExt; the argument order must match the blocking
            // call exactly.
            return this.BeginInvoke("GetUpdateInfoExt", new object[] {
                        App,
                        Cpu,
                        Ver,
                        NrSer,
                        NrLic,
                        FrmNazwa,
                        FrmAdres1,
                        FrmAdres2,
                        FrmNip}, callback, asyncState);
        }
        
        /// <remarks/>
        public Pocket_Seller.UpdateServer.UpdateInfo EndGetUpdateInfoExt(System.IAsyncResult asyncResult) {
            // Completes a call started by BeginGetUpdateInfoExt, and rethrows any error that call
            // raised.
            object[] results = this.EndInvoke(asyncResult);
            return ((Pocket_Seller.UpdateServer.UpdateInfo)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class UpdateInfo {
        
        /// <remarks/>
        public string Url;
        
        /// <remarks/>
        public bool IsAvaible;
        
        /// <remarks/>
        public string NewVersion;
    }
}

/*
 * Acts as a SOAP client proxy for a remote calorie service, built on SoapHttpClientProtocol. Each
 * operation is offered as a blocking call and as a Begin/End pair, all routed through Invoke,
 * BeginInvoke and EndInvoke. The name passed to these must match the method carrying the
 * SoapDocumentMethod attribute, because the protocol looks up the operation by that name.
 */
namespace Elvotra.nu.mine.pellebex {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="Service1Soap", Namespace="http://tempuri.org/")]
    public class Service1 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public Service1() {
            // Default endpoint; assign Url after construction to target another server.
            this.Url = "http://calorie-sync.example:9090/Service1.asmx";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/HelloWorld", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string HelloWorld() {
            // Invoke returns the response values as an array, and the single string result sits at
            // index 0.
            object[] results = this.Invoke("HelloWorld", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHelloWorld(System.AsyncCallback callback, object asyncState) {
            // Returns at once; pass the IAsyncResult to EndHelloWorld to get the string or the
            // call's fault.
            return this.BeginInvoke("HelloWorld", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public string EndHelloWorld(System.IAsyncResult asyncResult) {
            // EndInvoke blocks until the call completes and rethrows any SOAP fault as an
            // exception.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/uploadCalories", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void uploadCalories(System.Xml.XmlNode adocument) {
            // The XmlNode is sent as the only request argument; nothing is returned, but a fault
            // surfaces as an exception.
            this.Invoke("uploadCalories", new object[] {
                        adocument});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginuploadCalories(System.Xml.XmlNode adocument, System.AsyncCallback callback, object asyncState) {
            // Complete with EnduploadCalories using the returned IAsyncResult.
            return this.BeginInvoke("uploadCalories", new object[] {
                        adocument}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EnduploadCalories(System.IAsyncResult asyncResult) {
            // Needed even without a result, to observe completion and faults.
            this.EndInvoke(asyncResult);
        }
    }
}

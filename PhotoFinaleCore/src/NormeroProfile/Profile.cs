#pragma warning disable 1591

namespace PhotoFinaleCore.NormeroProfile {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;
    
    
    /// <summary>
    /// The debugger steps over these members; the binding name links the class to the service's
    /// SOAP binding.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ProfileSoap", Namespace="http://www.photoservices.example/ws")]
    public class Profile : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public Profile() {
            // The cast requires the configuration value to be a string or null; the address
            // applies to every call on this instance.
            this.Url = (string)Config.GetValue("Profile Service URL");
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.photoservices.example/ws/GetDealer", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.photoservices.example/ws")]
        public string GetDealer([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.photoservices.example/ws")] string accountName) {
            // Bare style puts accountName directly in the SOAP body; Invoke blocks and raises a
            // SOAP fault as an exception.
            object[] results = this.Invoke("GetDealer", new object[] {
                        accountName});
            // A reply lacking the element gives null here, because casting null to string does not
            // throw.
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetDealer(string accountName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDealer", new object[] {
                        accountName}, callback, asyncState);
        }
        
        public string EndGetDealer(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.photoservices.example/ws/UpdateDealer", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public void UpdateDealer([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.photoservices.example/ws")] string accountName, [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.photoservices.example/ws")] string profileXml, [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.photoservices.example/ws")] string userName, [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.photoservices.example/ws")] string password) {
            // The four arguments become four sibling body elements in parameter order; userName
            // and password travel as ordinary body elements, not through the proxy's Credentials
            // property.
            this.Invoke("UpdateDealer", new object[] {
                        accountName,
                        profileXml,
                        userName,
                        password});
        }
        
        public System.IAsyncResult BeginUpdateDealer(string accountName, string profileXml, string userName, string password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateDealer", new object[] {
                        accountName,
                        profileXml,
                        userName,
                        password}, callback, asyncState);
        }
        
        /// <summary>
        /// Must be given the IAsyncResult from BeginUpdateDealer; with no return value it only
        /// waits and throws any error from the request.
        /// </summary>
        public void EndUpdateDealer(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.photoservices.example/ws/GetUser", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.photoservices.example/ws")]
        public string GetUser([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.photoservices.example/ws")] string userName, [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.photoservices.example/ws")] string password) {
            // The user name and password are the only inputs, sent as two body elements in this
            // order.
            object[] results = this.Invoke("GetUser", new object[] {
                        userName,
                        password});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// The callback, if any, runs when the request completes, and asyncState comes back through
        /// AsyncState.
        /// </summary>
        public System.IAsyncResult BeginGetUser(string userName, string password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetUser", new object[] {
                        userName,
                        password}, callback, asyncState);
        }
        
        public string EndGetUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Element 0 holds the reply string, or null if the reply carried no element.
            return ((string)(results[0]));
        }
    }
}

#pragma warning restore 1591

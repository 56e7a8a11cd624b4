/*
 * Client proxy for a remote SOAP order service, keyed by account name. GetService and
 * UpdateService read and write a per-account string, GetOrders fetches a string for an account,
 * and GetOrderPhotos maps an array of order identifiers to an array of strings. Requests go out
 * through the SoapHttpClientProtocol base class to the address read from configuration in the
 * constructor. Each operation has a blocking form plus a Begin/End pair, and each End method must
 * be given the IAsyncResult from its matching Begin call. Every operation uses the bare parameter
 * style, so arguments are direct children of the SOAP body.
 */
#pragma warning disable 1591

namespace PhotoFinaleCore.NormeroOrderService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;
    
    
    /// <summary>
    /// The debugger steps over these members, and the binding name links the class to the service's
    /// SOAP binding.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="OrderServiceSoap", Namespace="http://www.photoservices.example/ws")]
    public class OrderService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public OrderService() {
            // The configuration value must be a string or null for this cast to succeed; it fixes
            // the endpoint for every call on this instance.
            this.Url = (string)Config.GetValue("Order Service URL");
        }
        
        /// <summary>
        /// Bare style sends accountName as a single element directly in the SOAP body, qualified by
        /// its XmlElement namespace; the return attribute expects the reply element in that same
        /// namespace.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.photoservices.example/ws/GetService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.photoservices.example/ws")]
        public string GetService([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.photoservices.example/ws")] string accountName) {
            // Invoke blocks until the reply arrives and turns a SOAP fault into an exception.
            object[] results = this.Invoke("GetService", new object[] {
                        accountName});
            // Casting to string accepts null, so a reply without the element yields null here
            // rather than an exception.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// The callback, if any, runs on completion, and asyncState is handed back through
        /// AsyncState.
        /// </summary>
        public System.IAsyncResult BeginGetService(string accountName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetService", new object[] {
                        accountName}, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult from BeginGetService; it waits for the reply and throws
        /// any error the request raised.
        /// </summary>
        public string EndGetService(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.photoservices.example/ws/UpdateService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public void UpdateService([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.photoservices.example/ws")] string accountName, [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.photoservices.example/ws")] string orderServiceXml) {
            // The account name and the new string go out as two sibling body elements in this
            // order; with no return value, finishing without an exception is the only sign of
            // success.
            this.Invoke("UpdateService", new object[] {
                        accountName,
                        orderServiceXml});
        }
        
        public System.IAsyncResult BeginUpdateService(string accountName, string orderServiceXml, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateService", new object[] {
                        accountName,
                        orderServiceXml}, callback, asyncState);
        }
        
        public void EndUpdateService(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Same request shape as GetService: one account name in, one string element back.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.photoservices.example/ws/GetOrders", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.photoservices.example/ws")]
        public string GetOrders([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.photoservices.example/ws")] string accountName) {
            object[] results = this.Invoke("GetOrders", new object[] {
                        accountName});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetOrders(string accountName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetOrders", new object[] {
                        accountName}, callback, asyncState);
        }
        
        public string EndGetOrders(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// XmlArray and XmlArrayItem write orderIds as a wrapper element holding one child per
        /// identifier, and the reply array is read back the same way.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.photoservices.example/ws/GetOrderPhotos", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.photoservices.example/ws")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.photoservices.example/ws")]
        public string[] GetOrderPhotos([System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.photoservices.example/ws")] [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.photoservices.example/ws")] string[] orderIds) {
            object[] results = this.Invoke("GetOrderPhotos", new object[] {
                        orderIds});
            // Nothing here checks that the returned array's length or order matches orderIds.
            return ((string[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetOrderPhotos(string[] orderIds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetOrderPhotos", new object[] {
                        orderIds}, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult from BeginGetOrderPhotos; the cast gives null if the reply
        /// held no array.
        /// </summary>
        public string[] EndGetOrderPhotos(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
    }
}

#pragma warning restore 1591

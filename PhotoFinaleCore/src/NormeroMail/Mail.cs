#pragma warning disable 1591

namespace PhotoFinaleCore.NormeroMail {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// The debugger steps over these members, and the designer category makes the class open as
    /// code; the binding name ties the class to the service's SOAP binding.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="MailSoap", Namespace="http://mailservices.example/")]
    public class Mail : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public Mail() {
            // The configuration value must be a string or null, since the cast throws for any
            // other type; every call made on this instance goes to this address.
            this.Url = (string)Config.GetValue("Mail Service URL");
        }
        
        /// <summary>
        /// Wrapped style puts sender, subject and body inside one request element named after the
        /// operation, and Literal use writes them as plain schema-typed XML.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mailservices.example/CreateMessage", RequestNamespace="http://mailservices.example/", ResponseNamespace="http://mailservices.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int CreateMessage(string sender, string subject, string body) {
            // Invoke blocks until the response arrives and raises a SOAP fault as an exception, so
            // no result is read after a failed call.
            object[] results = this.Invoke("CreateMessage", new object[] {
                        sender,
                        subject,
                        body});
            // Element 0 of the results holds the operation's return value; unboxing it to int
            // throws if the reply carried no value.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// The callback, if given, runs when the request completes, and asyncState comes back
        /// through the result's AsyncState.
        /// </summary>
        public System.IAsyncResult BeginCreateMessage(string sender, string subject, string body, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateMessage", new object[] {
                        sender,
                        subject,
                        body}, callback, asyncState);
        }
        
        /// <summary>
        /// Must be given the IAsyncResult from BeginCreateMessage; it waits for completion and
        /// throws any error the request raised.
        /// </summary>
        public int EndCreateMessage(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mailservices.example/SendMessage", RequestNamespace="http://mailservices.example/", ResponseNamespace="http://mailservices.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SendMessage(int messageID, string[] recipients) {
            // The results are discarded because the operation returns nothing; success shows only
            // as the absence of an exception.
            this.Invoke("SendMessage", new object[] {
                        messageID,
                        recipients});
        }
        
        public System.IAsyncResult BeginSendMessage(int messageID, string[] recipients, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SendMessage", new object[] {
                        messageID,
                        recipients}, callback, asyncState);
        }
        
        public void EndSendMessage(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// The returned integer identifies the new attachment and is what AddAttachmentData expects
        /// as attachmentID; filesize goes out as a 64-bit value.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mailservices.example/AddAttachment", RequestNamespace="http://mailservices.example/", ResponseNamespace="http://mailservices.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int AddAttachment(int messageID, string filename, long filesize) {
            object[] results = this.Invoke("AddAttachment", new object[] {
                        messageID,
                        filename,
                        filesize});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginAddAttachment(int messageID, string filename, long filesize, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddAttachment", new object[] {
                        messageID,
                        filename,
                        filesize}, callback, asyncState);
        }
        
        public int EndAddAttachment(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mailservices.example/AddAttachmentData", RequestNamespace="http://mailservices.example/", ResponseNamespace="http://mailservices.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddAttachmentData(int attachmentID, int dataSection, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data) {
            this.Invoke("AddAttachmentData", new object[] {
                        attachmentID,
                        dataSection,
                        data});
        }
        
        public System.IAsyncResult BeginAddAttachmentData(int attachmentID, int dataSection, byte[] data, System.AsyncCallback callback, object asyncState) {
            // Sends the same request as AddAttachmentData, found by the operation name passed to
            // BeginInvoke.
            return this.BeginInvoke("AddAttachmentData", new object[] {
                        attachmentID,
                        dataSection,
                        data}, callback, asyncState);
        }
        
        /// <summary>
        /// Must be given the IAsyncResult from BeginAddAttachmentData; it only waits and surfaces
        /// errors, since there is no return value.
        /// </summary>
        public void EndAddAttachmentData(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
    }
}

#pragma warning restore 1591

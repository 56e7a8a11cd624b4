/*
 * Fetches a dealer's profile by id from a remote SOAP service, either as a blocking call or as a
 * Begin/End pair, and maps the XML reply onto DealerProfile. The service address comes from a
 * configuration value read in the Dealer constructor.
 */
namespace PhotoFinaleCore.CyneTia
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="DealerSoap", Namespace="http://www.cynetia.example")]
    public class Dealer : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public Dealer() {
            // The cast throws if the configured value is not a string.
            this.Url = (string)Config.GetValue("Dealer Service URL");
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cynetia.example/GetProfile", RequestNamespace="http://www.cynetia.example", ResponseNamespace="http://www.cynetia.example", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DealerProfile GetProfile(int dealerId) {
            // Invoke sends the id as the single wrapped parameter and returns the reply's parts,
            // of which the first is the profile.
            object[] results = this.Invoke("GetProfile", new object[] {
                        dealerId});
            return ((DealerProfile)(results[0]));
        }
        
        /// <summary>
        /// Starts the same call without blocking; pass the returned IAsyncResult to EndGetProfile
        /// to get the profile.
        /// </summary>
        public System.IAsyncResult BeginGetProfile(int dealerId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetProfile", new object[] {
                        dealerId}, callback, asyncState);
        }
        
        public DealerProfile EndGetProfile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DealerProfile)(results[0]));
        }
    }

    /// <summary>
    /// When the reply is read, its elements in the service namespace fill these public fields by
    /// name.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cynetia.example")]
    public class DealerProfile {
        
        public int Id;
        
        public string Name;
        
        public string EMail;
        
        public string Phone;
        
        public string Fax;
        
        public string WebSite;
        
        public string OrderSite;
        
        public string Icon;
        
        public string Logo;
        
        public string OrderLogo;
        
        public string PromotionMessage;
        
        public string PromotionSite;
        
        public string OrderServiceUserName;
        
        public string OrderServicePassword;
        
        public System.DateTime LastUpdated;
    }
}

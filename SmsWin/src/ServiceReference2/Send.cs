namespace SmsWin.ServiceReference2 {
    
    
    /// <summary>
    /// SOAP client of the SMS web gateway; its URL is the application setting
    /// SmsWin_ServiceReference2_Send.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SendSoap", Namespace="http://tempuri.org/")]
    public partial class Send : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public Send() {
            this.Url = global::SmsWin.Properties.Settings.Default.SmsWin_ServiceReference2_Send;
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SendSimpleSMS", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] SendSimpleSMS(string username, string password, string[] to, string from, string text, bool isFlash) {
            object[] results = this.Invoke("SendSimpleSMS", new object[] {
                        username,
                        password,
                        to,
                        from,
                        text,
                        isFlash});
            return ((string[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SendByBaseNumber2", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SendByBaseNumber2(string username, string password, string text, string to, int bodyId) {
            object[] results = this.Invoke("SendByBaseNumber2", new object[] {
                        username,
                        password,
                        text,
                        to,
                        bodyId});
            return ((string)(results[0]));
        }
    }
}

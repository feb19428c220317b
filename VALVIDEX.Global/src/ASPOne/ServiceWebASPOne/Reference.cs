#pragma warning disable 1591
// Proxy SOAP du service de dépôt ASPOne, à la manière de ceux que wsdl.exe génère pour JeDeclare (VALVIDEX.Global.JeDeclare) et
// Ralbenex (VALVIDEX.Global.Ralbenex) : l'authentification du compte rend un jeton, le dépôt de l'interchange se fait avec ce jeton.

namespace VALVIDEX.Global.ASPOne.ServiceWebASPOne {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2053.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="DepotServiceSoap", Namespace="http://tempuri.org/")]
    public partial class DepotService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public DepotService() {
            this.Url = global::VALVIDEX.Global.Properties.Settings.Default.VALVIDEX_Global_ASPOne_ServiceWebASPOne_DepotService;
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Authentification", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Authentification(string compte, string motDePasse) {
            object[] results = this.Invoke("Authentification", new object[] {
                        compte,
                        motDePasse});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeposeInterchange", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DeposeInterchange(string jeton, string numeroHabilitation, string sujet, string typeProcedure, string nomFichier, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] pieceJointe, out string message) {
            object[] results = this.Invoke("DeposeInterchange", new object[] {
                        jeton,
                        numeroHabilitation,
                        sujet,
                        typeProcedure,
                        nomFichier,
                        pieceJointe});
            message = ((string)(results[1]));
            return ((string)(results[0]));
        }
    }
}

#pragma warning restore 1591

#pragma warning disable 1591

namespace VALVIDEX.Global.Ralbenex.ServiceWebRALBENEX {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2053.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WSFluxSoap", Namespace="http://tempuri.org/")]
    public partial class WSFlux : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public WSFlux() {
            this.Url = global::VALVIDEX.Global.Ralbenex.Properties.Settings.Default.VALVIDEX_Global_Ralbenex_ServiceWebRALBENEX_WSFlux;
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeposerFichierSansControle", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DeposerFichierSansControle(string nomFichier, long taille, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] contenu, string checksum, string numCollab, out int numChrono) {
            object[] results = this.Invoke("DeposerFichierSansControle", new object[] {
                        nomFichier,
                        taille,
                        contenu,
                        checksum,
                        numCollab});
            numChrono = ((int)(results[1]));
            return ((string)(results[0]));
        }
    }
}

#pragma warning restore 1591

#pragma warning disable 1591

namespace VALVIDEX.Global.JeDeclare.ServiceWebJeDeclare {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://experian.com/communicationV2/schemas")]
    public partial class RemiseADispositionAccuseRequest {
        
        private Authentification authentificationField;
        
        private Identification identificationField;
        
        private RequeteRadAccuse requeteRadAccuseField;
        
        /// <remarks/>
        public Authentification Authentification {
            get {
                return this.authentificationField;
            }
            set {
                this.authentificationField = value;
            }
        }
        
        /// <remarks/>
        public Identification Identification {
            get {
                return this.identificationField;
            }
            set {
                this.identificationField = value;
            }
        }
        
        /// <remarks/>
        public RequeteRadAccuse RequeteRadAccuse {
            get {
                return this.requeteRadAccuseField;
            }
            set {
                this.requeteRadAccuseField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://experian.com/communicationV2/schemas")]
    public partial class Authentification {
        
        private string motDePasseField;
        
        private string nomField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string motDePasse {
            get {
                return this.motDePasseField;
            }
            set {
                this.motDePasseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string nom {
            get {
                return this.nomField;
            }
            set {
                this.nomField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://experian.com/communicationV2/schemas")]
    public partial class InfoListe {
        
        private string numeroField;
        
        private string statutField;
        
        private string typeDePieceField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string numero {
            get {
                return this.numeroField;
            }
            set {
                this.numeroField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string statut {
            get {
                return this.statutField;
            }
            set {
                this.statutField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string typeDePiece {
            get {
                return this.typeDePieceField;
            }
            set {
                this.typeDePieceField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://experian.com/communicationV2/schemas")]
    public partial class InfoListeV2 {
        
        private string numeroField;
        
        private string statutField;
        
        private string typeDePieceField;
        
        private string numeroADSField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string numero {
            get {
                return this.numeroField;
            }
            set {
                this.numeroField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string statut {
            get {
                return this.statutField;
            }
            set {
                this.statutField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string typeDePiece {
            get {
                return this.typeDePieceField;
            }
            set {
                this.typeDePieceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string numeroADS {
            get {
                return this.numeroADSField;
            }
            set {
                this.numeroADSField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://experian.com/communicationV2/schemas")]
    public partial class Identification {
        
        private string editeurField;
        
        private string logicielField;
        
        private string versionField;

        private bool unzipField;
        
        public Identification() {
            this.unzipField = false;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string editeur {
            get {
                return this.editeurField;
            }
            set {
                this.editeurField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string logiciel {
            get {
                return this.logicielField;
            }
            set {
                this.logicielField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool unzip {
            get {
                return this.unzipField;
            }
            set {
                this.unzipField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://experian.com/communicationV2/schemas")]
    public partial class RequeteRadAccuse {
        
        private string numeroADSField;
        
        private string typeAccuseField;
        
        /// <remarks/>
        public string numeroADS {
            get {
                return this.numeroADSField;
            }
            set {
                this.numeroADSField = value;
            }
        }
        
        /// <remarks/>
        public string typeAccuse {
            get {
                return this.typeAccuseField;
            }
            set {
                this.typeAccuseField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://experian.com/communicationV2/schemas")]
    public partial class RemiseADispositionAccuseResponse {
        
        private string codeRetourField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string codeRetour {
            get {
                return this.codeRetourField;
            }
            set {
                this.codeRetourField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://experian.com/communicationV2/schemas")]
    public partial class ListeDisponibiliteV2Request {
        
        private Authentification authentificationField;
        
        private Identification identificationField;
        
        private RequeteListe requeteListeField;
        
        /// <remarks/>
        public Authentification Authentification {
            get {
                return this.authentificationField;
            }
            set {
                this.authentificationField = value;
            }
        }
        
        /// <remarks/>
        public Identification Identification {
            get {
                return this.identificationField;
            }
            set {
                this.identificationField = value;
            }
        }
        
        /// <remarks/>
        public RequeteListe RequeteListe {
            get {
                return this.requeteListeField;
            }
            set {
                this.requeteListeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://experian.com/communicationV2/schemas")]
    public partial class RequeteListe {
        
        private string dateDebutField;
        
        private string dateFinField;
        
        private string statutPieceField;
        
        private string typeDeListeField;
        
        private string typeProcedureField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string dateDebut {
            get {
                return this.dateDebutField;
            }
            set {
                this.dateDebutField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string dateFin {
            get {
                return this.dateFinField;
            }
            set {
                this.dateFinField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string statutPiece {
            get {
                return this.statutPieceField;
            }
            set {
                this.statutPieceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string typeDeListe {
            get {
                return this.typeDeListeField;
            }
            set {
                this.typeDeListeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string typeProcedure {
            get {
                return this.typeProcedureField;
            }
            set {
                this.typeProcedureField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://experian.com/communicationV2/schemas")]
    public partial class ListeDisponibiliteV2Response {
        
        private string codeRetourField;
        
        private InfoListeV2[] listeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string codeRetour {
            get {
                return this.codeRetourField;
            }
            set {
                this.codeRetourField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute("item", IsNullable=false)]
        public InfoListeV2[] liste {
            get {
                return this.listeField;
            }
            set {
                this.listeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://experian.com/communicationV2/schemas")]
    public partial class RemiseADispositionReceptionRequest {
        
        private Authentification authentificationField;
        
        private Identification identificationField;
        
        private RequeteRadReception requeteRadReceptionField;
        
        /// <remarks/>
        public Authentification Authentification {
            get {
                return this.authentificationField;
            }
            set {
                this.authentificationField = value;
            }
        }
        
        /// <remarks/>
        public Identification Identification {
            get {
                return this.identificationField;
            }
            set {
                this.identificationField = value;
            }
        }
        
        /// <remarks/>
        public RequeteRadReception RequeteRadReception {
            get {
                return this.requeteRadReceptionField;
            }
            set {
                this.requeteRadReceptionField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2053.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CommunicationV2Soap11", Namespace="http://experian.com/communicationV2/schemas")]
    public partial class CommunicationV2Service : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback RemiseADispositionAccuseOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListeDisponibiliteV2OperationCompleted;
        
        private System.Threading.SendOrPostCallback RemiseADispositionReceptionOperationCompleted;
        
        private System.Threading.SendOrPostCallback DemandeAccuseOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeposeInterchangeOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListeDisponibiliteOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeposeIncidentOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public CommunicationV2Service() {
            this.Url = global::VALVIDEX.Global.JeDeclare.Properties.Settings.Default.VALVIDEX_Global_JeDeclare_ServiceWebJeDeclare_CommunicationV2Service;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event RemiseADispositionAccuseCompletedEventHandler RemiseADispositionAccuseCompleted;
        
        /// <remarks/>
        public event ListeDisponibiliteV2CompletedEventHandler ListeDisponibiliteV2Completed;
        
        /// <remarks/>
        public event RemiseADispositionReceptionCompletedEventHandler RemiseADispositionReceptionCompleted;
        
        /// <remarks/>
        public event DemandeAccuseCompletedEventHandler DemandeAccuseCompleted;
        
        /// <remarks/>
        public event DeposeInterchangeCompletedEventHandler DeposeInterchangeCompleted;
        
        /// <remarks/>
        public event ListeDisponibiliteCompletedEventHandler ListeDisponibiliteCompleted;
        
        /// <remarks/>
        public event DeposeIncidentCompletedEventHandler DeposeIncidentCompleted;

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("RemiseADispositionAccuseResponse", Namespace="http://experian.com/communicationV2/schemas")]
        public RemiseADispositionAccuseResponse RemiseADispositionAccuse([System.Xml.Serialization.XmlElementAttribute(Namespace="http://experian.com/communicationV2/schemas")] RemiseADispositionAccuseRequest RemiseADispositionAccuseRequest) {
            object[] results = this.Invoke("RemiseADispositionAccuse", new object[] {
                        RemiseADispositionAccuseRequest});
            return ((RemiseADispositionAccuseResponse)(results[0]));
        }
        
        /// <remarks/>
        public void RemiseADispositionAccuseAsync(RemiseADispositionAccuseRequest RemiseADispositionAccuseRequest) {
            this.RemiseADispositionAccuseAsync(RemiseADispositionAccuseRequest, null);
        }
        
        /// <remarks/>
        public void RemiseADispositionAccuseAsync(RemiseADispositionAccuseRequest RemiseADispositionAccuseRequest, object userState) {
            if ((this.RemiseADispositionAccuseOperationCompleted == null)) {
                this.RemiseADispositionAccuseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemiseADispositionAccuseOperationCompleted);
            }
            this.InvokeAsync("RemiseADispositionAccuse", new object[] {
                        RemiseADispositionAccuseRequest}, this.RemiseADispositionAccuseOperationCompleted, userState);
        }
        
        private void OnRemiseADispositionAccuseOperationCompleted(object arg) {
            if ((this.RemiseADispositionAccuseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemiseADispositionAccuseCompleted(this, new RemiseADispositionAccuseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("ListeDisponibiliteV2Response", Namespace="http://experian.com/communicationV2/schemas")]
        public ListeDisponibiliteV2Response ListeDisponibiliteV2([System.Xml.Serialization.XmlElementAttribute(Namespace="http://experian.com/communicationV2/schemas")] ListeDisponibiliteV2Request ListeDisponibiliteV2Request) {
            object[] results = this.Invoke("ListeDisponibiliteV2", new object[] {
                        ListeDisponibiliteV2Request});
            return ((ListeDisponibiliteV2Response)(results[0]));
        }
        
        /// <remarks/>
        public void ListeDisponibiliteV2Async(ListeDisponibiliteV2Request ListeDisponibiliteV2Request) {
            this.ListeDisponibiliteV2Async(ListeDisponibiliteV2Request, null);
        }
        
        /// <remarks/>
        public void ListeDisponibiliteV2Async(ListeDisponibiliteV2Request ListeDisponibiliteV2Request, object userState) {
            if ((this.ListeDisponibiliteV2OperationCompleted == null)) {
                this.ListeDisponibiliteV2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnListeDisponibiliteV2OperationCompleted);
            }
            this.InvokeAsync("ListeDisponibiliteV2", new object[] {
                        ListeDisponibiliteV2Request}, this.ListeDisponibiliteV2OperationCompleted, userState);
        }
        
        private void OnListeDisponibiliteV2OperationCompleted(object arg) {
            if ((this.ListeDisponibiliteV2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListeDisponibiliteV2Completed(this, new ListeDisponibiliteV2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("RemiseADispositionReceptionResponse", Namespace="http://experian.com/communicationV2/schemas")]
        public RemiseADispositionReceptionResponse RemiseADispositionReception([System.Xml.Serialization.XmlElementAttribute(Namespace="http://experian.com/communicationV2/schemas")] RemiseADispositionReceptionRequest RemiseADispositionReceptionRequest) {
            object[] results = this.Invoke("RemiseADispositionReception", new object[] {
                        RemiseADispositionReceptionRequest});
            return ((RemiseADispositionReceptionResponse)(results[0]));
        }
        
        /// <remarks/>
        public void RemiseADispositionReceptionAsync(RemiseADispositionReceptionRequest RemiseADispositionReceptionRequest) {
            this.RemiseADispositionReceptionAsync(RemiseADispositionReceptionRequest, null);
        }
        
        /// <remarks/>
        public void RemiseADispositionReceptionAsync(RemiseADispositionReceptionRequest RemiseADispositionReceptionRequest, object userState) {
            if ((this.RemiseADispositionReceptionOperationCompleted == null)) {
                this.RemiseADispositionReceptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemiseADispositionReceptionOperationCompleted);
            }
            this.InvokeAsync("RemiseADispositionReception", new object[] {
                        RemiseADispositionReceptionRequest}, this.RemiseADispositionReceptionOperationCompleted, userState);
        }
        
        private void OnRemiseADispositionReceptionOperationCompleted(object arg) {
            if ((this.RemiseADispositionReceptionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemiseADispositionReceptionCompleted(this, new RemiseADispositionReceptionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("DemandeAccuseResponse", Namespace="http://experian.com/communicationV2/schemas")]
        public DemandeAccuseResponse DemandeAccuse([System.Xml.Serialization.XmlElementAttribute(Namespace="http://experian.com/communicationV2/schemas")] DemandeAccuseRequest DemandeAccuseRequest) {
            object[] results = this.Invoke("DemandeAccuse", new object[] {
                        DemandeAccuseRequest});
            return ((DemandeAccuseResponse)(results[0]));
        }
        
        /// <remarks/>
        public void DemandeAccuseAsync(DemandeAccuseRequest DemandeAccuseRequest) {
            this.DemandeAccuseAsync(DemandeAccuseRequest, null);
        }
        
        /// <remarks/>
        public void DemandeAccuseAsync(DemandeAccuseRequest DemandeAccuseRequest, object userState) {
            if ((this.DemandeAccuseOperationCompleted == null)) {
                this.DemandeAccuseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDemandeAccuseOperationCompleted);
            }
            this.InvokeAsync("DemandeAccuse", new object[] {
                        DemandeAccuseRequest}, this.DemandeAccuseOperationCompleted, userState);
        }
        
        private void OnDemandeAccuseOperationCompleted(object arg) {
            if ((this.DemandeAccuseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DemandeAccuseCompleted(this, new DemandeAccuseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("DeposeInterchangeResponse", Namespace="http://experian.com/communicationV2/schemas")]
        public DeposeInterchangeResponse DeposeInterchange([System.Xml.Serialization.XmlElementAttribute(Namespace="http://experian.com/communicationV2/schemas")] DeposeInterchangeRequest DeposeInterchangeRequest) {
            object[] results = this.Invoke("DeposeInterchange", new object[] {
                        DeposeInterchangeRequest});
            return ((DeposeInterchangeResponse)(results[0]));
        }
        
        /// <remarks/>
        public void DeposeInterchangeAsync(DeposeInterchangeRequest DeposeInterchangeRequest) {
            this.DeposeInterchangeAsync(DeposeInterchangeRequest, null);
        }
        
        /// <remarks/>
        public void DeposeInterchangeAsync(DeposeInterchangeRequest DeposeInterchangeRequest, object userState) {
            if ((this.DeposeInterchangeOperationCompleted == null)) {
                this.DeposeInterchangeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeposeInterchangeOperationCompleted);
            }
            this.InvokeAsync("DeposeInterchange", new object[] {
                        DeposeInterchangeRequest}, this.DeposeInterchangeOperationCompleted, userState);
        }
        
        private void OnDeposeInterchangeOperationCompleted(object arg) {
            if ((this.DeposeInterchangeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeposeInterchangeCompleted(this, new DeposeInterchangeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("ListeDisponibiliteResponse", Namespace="http://experian.com/communicationV2/schemas")]
        public ListeDisponibiliteResponse ListeDisponibilite([System.Xml.Serialization.XmlElementAttribute(Namespace="http://experian.com/communicationV2/schemas")] ListeDisponibiliteRequest ListeDisponibiliteRequest) {
            object[] results = this.Invoke("ListeDisponibilite", new object[] {
                        ListeDisponibiliteRequest});
            return ((ListeDisponibiliteResponse)(results[0]));
        }
        
        /// <remarks/>
        public void ListeDisponibiliteAsync(ListeDisponibiliteRequest ListeDisponibiliteRequest) {
            this.ListeDisponibiliteAsync(ListeDisponibiliteRequest, null);
        }
        
        /// <remarks/>
        public void ListeDisponibiliteAsync(ListeDisponibiliteRequest ListeDisponibiliteRequest, object userState) {
            if ((this.ListeDisponibiliteOperationCompleted == null)) {
                this.ListeDisponibiliteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListeDisponibiliteOperationCompleted);
            }
            this.InvokeAsync("ListeDisponibilite", new object[] {
                        ListeDisponibiliteRequest}, this.ListeDisponibiliteOperationCompleted, userState);
        }
        
        private void OnListeDisponibiliteOperationCompleted(object arg) {
            if ((this.ListeDisponibiliteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListeDisponibiliteCompleted(this, new ListeDisponibiliteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("DeposeIncidentResponse", Namespace="http://experian.com/communicationV2/schemas")]
        public DeposeIncidentResponse DeposeIncident([System.Xml.Serialization.XmlElementAttribute(Namespace="http://experian.com/communicationV2/schemas")] DeposeIncidentRequest DeposeIncidentRequest) {
            object[] results = this.Invoke("DeposeIncident", new object[] {
                        DeposeIncidentRequest});
            return ((DeposeIncidentResponse)(results[0]));
        }
        
        /// <remarks/>
        public void DeposeIncidentAsync(DeposeIncidentRequest DeposeIncidentRequest) {
            this.DeposeIncidentAsync(DeposeIncidentRequest, null);
        }
        
        /// <remarks/>
        public void DeposeIncidentAsync(DeposeIncidentRequest DeposeIncidentRequest, object userState) {
            if ((this.DeposeIncidentOperationCompleted == null)) {
                this.DeposeIncidentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeposeIncidentOperationCompleted);
            }
            this.InvokeAsync("DeposeIncident", new object[] {
                        DeposeIncidentRequest}, this.DeposeIncidentOperationCompleted, userState);
        }
        
        private void OnDeposeIncidentOperationCompleted(object arg) {
            if ((this.DeposeIncidentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeposeIncidentCompleted(this, new DeposeIncidentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}

#pragma warning restore 1591

namespace Lanlefen.Plugin.Wfrt {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="LanleFenRuntimeServiceSoap", Namespace="http://tempuri.org/")]
    public partial class LanleFenRuntimeService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private AuthenticationToken authenticationTokenValueField;
        
        /// <remarks/>
        public LanleFenRuntimeService() {
            this.Url = global::Lanlefen.Plugin.Properties.Settings.Default.Lanlefen_Plugin_Wfrt_LanleFenRuntimeService;
        }
        
        public AuthenticationToken AuthenticationTokenValue {
            get {
                return this.authenticationTokenValueField;
            }
            set {
                this.authenticationTokenValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationTokenValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteTempDataFiles", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteTempDataFiles(string fileName) {
            this.Invoke("DeleteTempDataFiles", new object[] {
                        fileName});
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationTokenValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveFileData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SaveFileData(string fileName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data) {
            this.Invoke("SaveFileData", new object[] {
                        fileName,
                        data});
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class AuthenticationToken : System.Web.Services.Protocols.SoapHeader {
        
        private System.Guid idField;
        
        /// <remarks/>
        public System.Guid Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum MessageLevel {
        
        /// <remarks/>
        Information,
        
        /// <remarks/>
        Warning,
        
        /// <remarks/>
        Error,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum WfMessageLevel {
        
        /// <remarks/>
        Information,
        
        /// <remarks/>
        Warning,
        
        /// <remarks/>
        Error,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum ConnectorTypes {
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        Csv,
        
        /// <remarks/>
        FixedLength,
        
        /// <remarks/>
        XmlSchema,
        
        /// <remarks/>
        Xml,
        
        /// <remarks/>
        MsSql,
        
        /// <remarks/>
        SoapWs,
        
        /// <remarks/>
        BacsMap,
        
        /// <remarks/>
        BarclaysGenericSif,
        
        /// <remarks/>
        SwiftMT101,
        
        /// <remarks/>
        SwiftMT103,
        
        /// <remarks/>
        SwiftMT198,
        
        /// <remarks/>
        SwiftMT940,
        
        /// <remarks/>
        SwiftMT141,
        
        /// <remarks/>
        SwiftMT942,
        
        /// <remarks/>
        SwiftMT103Plus,
        
        /// <remarks/>
        Nacha,
        
        /// <remarks/>
        UnicreditSepa123,
        
        /// <remarks/>
        GeneralPayment,
        
        /// <remarks/>
        BacsReportAddacs,
        
        /// <remarks/>
        BacsReportAwacs,
        
        /// <remarks/>
        BacsReportAuddis,
        
        /// <remarks/>
        BacsReportInput,
        
        /// <remarks/>
        BacsReportWithdrawal,
        
        /// <remarks/>
        BacsReportArrival,
        
        /// <remarks/>
        BacsReportArudd,
        
        /// <remarks/>
        BacsReportArucs,
        
        /// <remarks/>
        DdmsUkPayer,
        
        /// <remarks/>
        DdmsUkVariable,
        
        /// <remarks/>
        BoASepa113,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void GetThreadModelCompletedEventHandler(object sender, GetThreadModelCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void GetVersionCompletedEventHandler(object sender, GetVersionCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void PingCompletedEventHandler(object sender, PingCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void IsTokenValidCompletedEventHandler(object sender, IsTokenValidCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void RefreshLogLevelCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void SaveFileDataCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void SplitDataFileCompletedEventHandler(object sender, SplitDataFileCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void DeleteTempDataFilesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void GetPaymentInstructionsDataTableCompletedEventHandler(object sender, GetPaymentInstructionsDataTableCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void InvokeLargeFileMappingFromClientCompletedEventHandler(object sender, InvokeLargeFileMappingFromClientCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void InvokeLargeFileMappingFromClientForResponseCompletedEventHandler(object sender, InvokeLargeFileMappingFromClientForResponseCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void InvokeMappingCompletedEventHandler(object sender, InvokeMappingCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void InvokeMappingForResponseCompletedEventHandler(object sender, InvokeMappingForResponseCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void InvokeMappingFromClientCompletedEventHandler(object sender, InvokeMappingFromClientCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void InvokeMappingFromDiagramStringCompletedEventHandler(object sender, InvokeMappingFromDiagramStringCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void InvokeWorkflowFromAssetIdCompletedEventHandler(object sender, InvokeWorkflowFromAssetIdCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void InvokeWorkflowFromDiagramStringCompletedEventHandler(object sender, InvokeWorkflowFromDiagramStringCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public partial class GetThreadModelCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal GetThreadModelCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public partial class GetVersionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal GetVersionCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public partial class PingCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal PingCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public partial class IsTokenValidCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal IsTokenValidCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public partial class SplitDataFileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal SplitDataFileCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public partial class GetPaymentInstructionsDataTableCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal GetPaymentInstructionsDataTableCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public partial class InvokeLargeFileMappingFromClientCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal InvokeLargeFileMappingFromClientCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public partial class InvokeLargeFileMappingFromClientForResponseCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal InvokeLargeFileMappingFromClientForResponseCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public partial class InvokeMappingCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal InvokeMappingCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public partial class InvokeMappingForResponseCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal InvokeMappingForResponseCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public partial class InvokeMappingFromClientCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal InvokeMappingFromClientCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public partial class InvokeMappingFromDiagramStringCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal InvokeMappingFromDiagramStringCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public partial class InvokeWorkflowFromAssetIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal InvokeWorkflowFromAssetIdCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public partial class InvokeWorkflowFromDiagramStringCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal InvokeWorkflowFromDiagramStringCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
}

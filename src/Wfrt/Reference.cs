namespace Lanlefen.Plugin.Wfrt {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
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
}

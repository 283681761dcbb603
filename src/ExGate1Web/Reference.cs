/*
 * A SOAP client reaches a remote mail service through ExGate1, which sends one monitor email made
 * of a subject, an info line, a body and an HTML flag, either blocking or in the background. Each
 * new proxy takes its address from the shared Settings instance, so the config file can change it.
 * Settings exposes that address through a synchronized singleton. The event-args class carries a
 * byte-array result and throws any stored error before returning it.
 */
namespace StartDriverInstallation.ExGate1Web {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Web.Services.WebServiceBindingAttribute(Name="ExGate1Soap", Namespace="http://tempuri.org/")]
    public class ExGate1 : global::System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Built on the first async send and then reused for every later async call on this proxy.
        /// </summary>
        private global::System.Threading.SendOrPostCallback SendMonitorEmailOperationCompleted;
        
        public ExGate1() {
            // Read once per proxy; setting Url later changes only this instance.
            this.Url = global::StartDriverInstallation.Properties.Settings.Default.WebTalk_ExGate1Web_ExGate1;
        }
        
        /// <summary>
        /// Document/literal wrapped style sends the four arguments as child elements of one
        /// SendMonitorEmail element in parameter order; the listener in stubs/ExGate1.cs reads them
        /// by position, so the order must not change.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SendMonitorEmail", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SendMonitorEmail(string subject, string info, string body, bool isHtml) {
            // Blocks until the reply arrives; SOAP faults and HTTP failures come back as
            // exceptions.
            this.Invoke("SendMonitorEmail", new object[] {
                        subject,
                        info,
                        body,
                        isHtml});
        }
        
        public void SendMonitorEmailAsync(string subject, string info, string body, bool isHtml) {
            if ((this.SendMonitorEmailOperationCompleted == null)) {
                this.SendMonitorEmailOperationCompleted = new global::System.Threading.SendOrPostCallback(this.OnSendMonitorEmailOperationCompleted);
            }
            this.InvokeAsync("SendMonitorEmail", new object[] {
                        subject,
                        info,
                        body,
                        isHtml}, this.SendMonitorEmailOperationCompleted, null);
        }
        
        /// <summary>
        /// The handler ignores its argument, so async callers get no notice of completion or of
        /// errors.
        /// </summary>
        private void OnSendMonitorEmailOperationCompleted(object arg) {
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetLatestBlockedSerialsCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Values unpacked from the reply; index 0 holds the return value.
        /// </summary>
        private object[] results;
        
        internal GetLatestBlockedSerialsCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public byte[] Result {
            get {
                // Throws the stored error if the call failed or was cancelled, so Result never
                // hands back a partial reply.
                this.RaiseExceptionIfNecessary();
                // A null first entry comes back as null rather than throwing.
                return ((byte[])(this.results[0]));
            }
        }
    }
}

namespace StartDriverInstallation.Properties {

    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// One shared settings instance, wrapped by Synchronized so reads from several threads are
        /// serialized.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        /// <summary>
        /// Every call returns the same synchronized instance, so all proxies share one settings
        /// object.
        /// </summary>
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Marked as the web service URL, so the address can be set in the config file. The default
        /// applies otherwise, and with no setter it is read-only at runtime.
        /// </summary>
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.webgate.example/ExGate1.asmx")]
        public string WebTalk_ExGate1Web_ExGate1 {
            get {
                // The indexer key is the property name, so renaming the property without renaming
                // this string breaks the lookup.
                return ((string)(this["WebTalk_ExGate1Web_ExGate1"]));
            }
        }
    }
}

namespace TelriVik.Program.elleren {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ellerenSoap", Namespace="http://service.vendor.example/elleren/")]
    public class elleren : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback encryptOperationCompleted;
        
        private System.Threading.SendOrPostCallback decryptOperationCompleted;
        
        private System.Threading.SendOrPostCallback errorOperationCompleted;
        
        private System.Threading.SendOrPostCallback maintenanceOperationCompleted;
        
        private System.Threading.SendOrPostCallback getSystemTimeOperationCompleted;
        
        private System.Threading.SendOrPostCallback chkLicenseKindOperationCompleted;
        
        private System.Threading.SendOrPostCallback getLicenseKindOperationCompleted;
        
        private System.Threading.SendOrPostCallback chkSerialKeyOperationCompleted;
        
        private System.Threading.SendOrPostCallback athLicenseOperationCompleted;
        
        private System.Threading.SendOrPostCallback chkCancelKeyOperationCompleted;
        
        private System.Threading.SendOrPostCallback creCancelKeyOperationCompleted;
        
        private System.Threading.SendOrPostCallback insLicenseDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback cncLicenseOperationCompleted;
        
        private System.Threading.SendOrPostCallback delLicenseDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback athAgencyLicenseOperationCompleted;
        
        private System.Threading.SendOrPostCallback creCancelKeyFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback cncAgencyLicenseOperationCompleted;
        
        private System.Threading.SendOrPostCallback getDeviceProfileOperationCompleted;
        
        private System.Threading.SendOrPostCallback getSoftwareOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public elleren() {
            this.Url = global::TelriVik.Program.Properties.Settings.Default.AppWebcProgram_elleren_elleren;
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
        
        public event encryptCompletedEventHandler encryptCompleted;
        
        public event decryptCompletedEventHandler decryptCompleted;
        
        public event errorCompletedEventHandler errorCompleted;
        
        public event maintenanceCompletedEventHandler maintenanceCompleted;
        
        public event getSystemTimeCompletedEventHandler getSystemTimeCompleted;
        
        public event chkLicenseKindCompletedEventHandler chkLicenseKindCompleted;
        
        public event getLicenseKindCompletedEventHandler getLicenseKindCompleted;
        
        public event chkSerialKeyCompletedEventHandler chkSerialKeyCompleted;
        
        public event athLicenseCompletedEventHandler athLicenseCompleted;
        
        public event chkCancelKeyCompletedEventHandler chkCancelKeyCompleted;
        
        public event creCancelKeyCompletedEventHandler creCancelKeyCompleted;
        
        public event insLicenseDataCompletedEventHandler insLicenseDataCompleted;
        
        public event cncLicenseCompletedEventHandler cncLicenseCompleted;
        
        public event delLicenseDataCompletedEventHandler delLicenseDataCompleted;
        
        public event athAgencyLicenseCompletedEventHandler athAgencyLicenseCompleted;
        
        public event creCancelKeyFileCompletedEventHandler creCancelKeyFileCompleted;

        public event cncAgencyLicenseCompletedEventHandler cncAgencyLicenseCompleted;

        public event getDeviceProfileCompletedEventHandler getDeviceProfileCompleted;

        public event getSoftwareCompletedEventHandler getSoftwareCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.vendor.example/elleren/encrypt", RequestNamespace="http://service.vendor.example/elleren/", ResponseNamespace="http://service.vendor.example/elleren/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("outString")]
        public string encrypt(int flag, string inString, string localeID, out string errorID, out string errorMsg) {
            object[] results = this.Invoke("encrypt", new object[] {
                        flag,
                        inString,
                        localeID});
            errorID = ((string)(results[1]));
            errorMsg = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        public void encryptAsync(int flag, string inString, string localeID) {
            this.encryptAsync(flag, inString, localeID, null);
        }
        
        public void encryptAsync(int flag, string inString, string localeID, object userState) {
            if ((this.encryptOperationCompleted == null)) {
                this.encryptOperationCompleted = new System.Threading.SendOrPostCallback(this.OnencryptOperationCompleted);
            }
            this.InvokeAsync("encrypt", new object[] {
                        flag,
                        inString,
                        localeID}, this.encryptOperationCompleted, userState);
        }
        
        private void OnencryptOperationCompleted(object arg) {
            if ((this.encryptCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.encryptCompleted(this, new encryptCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.vendor.example/elleren/decrypt", RequestNamespace="http://service.vendor.example/elleren/", ResponseNamespace="http://service.vendor.example/elleren/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("outString")]
        public string decrypt(int flag, string inString, string localeID, out string errorID, out string errorMsg) {
            object[] results = this.Invoke("decrypt", new object[] {
                        flag,
                        inString,
                        localeID});
            errorID = ((string)(results[1]));
            errorMsg = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        public void decryptAsync(int flag, string inString, string localeID) {
            this.decryptAsync(flag, inString, localeID, null);
        }
        
        public void decryptAsync(int flag, string inString, string localeID, object userState) {
            if ((this.decryptOperationCompleted == null)) {
                this.decryptOperationCompleted = new System.Threading.SendOrPostCallback(this.OndecryptOperationCompleted);
            }
            this.InvokeAsync("decrypt", new object[] {
                        flag,
                        inString,
                        localeID}, this.decryptOperationCompleted, userState);
        }
        
        private void OndecryptOperationCompleted(object arg) {
            if ((this.decryptCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.decryptCompleted(this, new decryptCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.vendor.example/elleren/error", RequestNamespace="http://service.vendor.example/elleren/", ResponseNamespace="http://service.vendor.example/elleren/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("errorMsg")]
        public string error(string errorID, string localeID) {
            object[] results = this.Invoke("error", new object[] {
                        errorID,
                        localeID});
            return ((string)(results[0]));
        }
        
        public void errorAsync(string errorID, string localeID) {
            this.errorAsync(errorID, localeID, null);
        }
        
        public void errorAsync(string errorID, string localeID, object userState) {
            if ((this.errorOperationCompleted == null)) {
                this.errorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnerrorOperationCompleted);
            }
            this.InvokeAsync("error", new object[] {
                        errorID,
                        localeID}, this.errorOperationCompleted, userState);
        }
        
        private void OnerrorOperationCompleted(object arg) {
            if ((this.errorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.errorCompleted(this, new errorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.vendor.example/elleren/maintenance", RequestNamespace="http://service.vendor.example/elleren/", ResponseNamespace="http://service.vendor.example/elleren/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("maintenanceFlag")]
        public int maintenance() {
            object[] results = this.Invoke("maintenance", new object[0]);
            return ((int)(results[0]));
        }
        
        public void maintenanceAsync() {
            this.maintenanceAsync(null);
        }
        
        public void maintenanceAsync(object userState) {
            if ((this.maintenanceOperationCompleted == null)) {
                this.maintenanceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnmaintenanceOperationCompleted);
            }
            this.InvokeAsync("maintenance", new object[0], this.maintenanceOperationCompleted, userState);
        }
        
        private void OnmaintenanceOperationCompleted(object arg) {
            if ((this.maintenanceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.maintenanceCompleted(this, new maintenanceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.vendor.example/elleren/getSystemTime", RequestNamespace="http://service.vendor.example/elleren/", ResponseNamespace="http://service.vendor.example/elleren/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("getFlag")]
        public string getSystemTime(string localeID, out string systemTime, out string errorID, out string errorMsg) {
            object[] results = this.Invoke("getSystemTime", new object[] {
                        localeID});
            systemTime = ((string)(results[1]));
            errorID = ((string)(results[2]));
            errorMsg = ((string)(results[3]));
            return ((string)(results[0]));
        }
        
        public void getSystemTimeAsync(string localeID) {
            this.getSystemTimeAsync(localeID, null);
        }
        
        public void getSystemTimeAsync(string localeID, object userState) {
            if ((this.getSystemTimeOperationCompleted == null)) {
                this.getSystemTimeOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSystemTimeOperationCompleted);
            }
            this.InvokeAsync("getSystemTime", new object[] {
                        localeID}, this.getSystemTimeOperationCompleted, userState);
        }
        
        private void OngetSystemTimeOperationCompleted(object arg) {
            if ((this.getSystemTimeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSystemTimeCompleted(this, new getSystemTimeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.vendor.example/elleren/chkLicenseKind", RequestNamespace="http://service.vendor.example/elleren/", ResponseNamespace="http://service.vendor.example/elleren/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("licenseKindFlag")]
        public string chkLicenseKind(string serialKey, string localeID, out string bootPermitFlag, out string errorID, out string errorMsg) {
            object[] results = this.Invoke("chkLicenseKind", new object[] {
                        serialKey,
                        localeID});
            bootPermitFlag = ((string)(results[1]));
            errorID = ((string)(results[2]));
            errorMsg = ((string)(results[3]));
            return ((string)(results[0]));
        }
        
        public void chkLicenseKindAsync(string serialKey, string localeID) {
            this.chkLicenseKindAsync(serialKey, localeID, null);
        }
        
        public void chkLicenseKindAsync(string serialKey, string localeID, object userState) {
            if ((this.chkLicenseKindOperationCompleted == null)) {
                this.chkLicenseKindOperationCompleted = new System.Threading.SendOrPostCallback(this.OnchkLicenseKindOperationCompleted);
            }
            this.InvokeAsync("chkLicenseKind", new object[] {
                        serialKey,
                        localeID}, this.chkLicenseKindOperationCompleted, userState);
        }
        
        private void OnchkLicenseKindOperationCompleted(object arg) {
            if ((this.chkLicenseKindCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.chkLicenseKindCompleted(this, new chkLicenseKindCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.vendor.example/elleren/getLicenseKind", RequestNamespace="http://service.vendor.example/elleren/", ResponseNamespace="http://service.vendor.example/elleren/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("licenseKindFlag")]
        public string getLicenseKind(string serialKey, string localeID, out string productCode, out string demoLimit, out string bootPermitFlag, out string errorID, out string errorMsg) {
            object[] results = this.Invoke("getLicenseKind", new object[] {
                        serialKey,
                        localeID});
            productCode = ((string)(results[1]));
            demoLimit = ((string)(results[2]));
            bootPermitFlag = ((string)(results[3]));
            errorID = ((string)(results[4]));
            errorMsg = ((string)(results[5]));
            return ((string)(results[0]));
        }
        
        public void getLicenseKindAsync(string serialKey, string localeID) {
            this.getLicenseKindAsync(serialKey, localeID, null);
        }
        
        public void getLicenseKindAsync(string serialKey, string localeID, object userState) {
            if ((this.getLicenseKindOperationCompleted == null)) {
                this.getLicenseKindOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetLicenseKindOperationCompleted);
            }
            this.InvokeAsync("getLicenseKind", new object[] {
                        serialKey,
                        localeID}, this.getLicenseKindOperationCompleted, userState);
        }
        
        private void OngetLicenseKindOperationCompleted(object arg) {
            if ((this.getLicenseKindCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getLicenseKindCompleted(this, new getLicenseKindCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.vendor.example/elleren/chkSerialKey", RequestNamespace="http://service.vendor.example/elleren/", ResponseNamespace="http://service.vendor.example/elleren/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("resultCD")]
        public string chkSerialKey(string serialKey, string localeID, out string errorID, out string errorMsg) {
            object[] results = this.Invoke("chkSerialKey", new object[] {
                        serialKey,
                        localeID});
            errorID = ((string)(results[1]));
            errorMsg = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        public void chkSerialKeyAsync(string serialKey, string localeID) {
            this.chkSerialKeyAsync(serialKey, localeID, null);
        }
        
        public void chkSerialKeyAsync(string serialKey, string localeID, object userState) {
            if ((this.chkSerialKeyOperationCompleted == null)) {
                this.chkSerialKeyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnchkSerialKeyOperationCompleted);
            }
            this.InvokeAsync("chkSerialKey", new object[] {
                        serialKey,
                        localeID}, this.chkSerialKeyOperationCompleted, userState);
        }
        
        private void OnchkSerialKeyOperationCompleted(object arg) {
            if ((this.chkSerialKeyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.chkSerialKeyCompleted(this, new chkSerialKeyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.vendor.example/elleren/athLicense", RequestNamespace="http://service.vendor.example/elleren/", ResponseNamespace="http://service.vendor.example/elleren/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("cancelKey")]
        public string athLicense(string serialKey, string pcID, string localeID, out string authData, out string errorID, out string errorMsg) {
            object[] results = this.Invoke("athLicense", new object[] {
                        serialKey,
                        pcID,
                        localeID});
            authData = ((string)(results[1]));
            errorID = ((string)(results[2]));
            errorMsg = ((string)(results[3]));
            return ((string)(results[0]));
        }
        
        public void athLicenseAsync(string serialKey, string pcID, string localeID) {
            this.athLicenseAsync(serialKey, pcID, localeID, null);
        }
        
        public void athLicenseAsync(string serialKey, string pcID, string localeID, object userState) {
            if ((this.athLicenseOperationCompleted == null)) {
                this.athLicenseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnathLicenseOperationCompleted);
            }
            this.InvokeAsync("athLicense", new object[] {
                        serialKey,
                        pcID,
                        localeID}, this.athLicenseOperationCompleted, userState);
        }
        
        private void OnathLicenseOperationCompleted(object arg) {
            if ((this.athLicenseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.athLicenseCompleted(this, new athLicenseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.vendor.example/elleren/chkCancelKey", RequestNamespace="http://service.vendor.example/elleren/", ResponseNamespace="http://service.vendor.example/elleren/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("authFlag")]
        public string chkCancelKey(string serialKey, string pcID, string localeID, out string errorID, out string errorMsg) {
            object[] results = this.Invoke("chkCancelKey", new object[] {
                        serialKey,
                        pcID,
                        localeID});
            errorID = ((string)(results[1]));
            errorMsg = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        public void chkCancelKeyAsync(string serialKey, string pcID, string localeID) {
            this.chkCancelKeyAsync(serialKey, pcID, localeID, null);
        }
        
        public void chkCancelKeyAsync(string serialKey, string pcID, string localeID, object userState) {
            if ((this.chkCancelKeyOperationCompleted == null)) {
                this.chkCancelKeyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnchkCancelKeyOperationCompleted);
            }
            this.InvokeAsync("chkCancelKey", new object[] {
                        serialKey,
                        pcID,
                        localeID}, this.chkCancelKeyOperationCompleted, userState);
        }
        
        private void OnchkCancelKeyOperationCompleted(object arg) {
            if ((this.chkCancelKeyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.chkCancelKeyCompleted(this, new chkCancelKeyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.vendor.example/elleren/creCancelKey", RequestNamespace="http://service.vendor.example/elleren/", ResponseNamespace="http://service.vendor.example/elleren/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("cancelKey")]
        public string creCancelKey(string pcID, string localeID, out string errorID, out string errorMsg) {
            object[] results = this.Invoke("creCancelKey", new object[] {
                        pcID,
                        localeID});
            errorID = ((string)(results[1]));
            errorMsg = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        public void creCancelKeyAsync(string pcID, string localeID) {
            this.creCancelKeyAsync(pcID, localeID, null);
        }
        
        public void creCancelKeyAsync(string pcID, string localeID, object userState) {
            if ((this.creCancelKeyOperationCompleted == null)) {
                this.creCancelKeyOperationCompleted = new System.Threading.SendOrPostCallback(this.OncreCancelKeyOperationCompleted);
            }
            this.InvokeAsync("creCancelKey", new object[] {
                        pcID,
                        localeID}, this.creCancelKeyOperationCompleted, userState);
        }
        
        private void OncreCancelKeyOperationCompleted(object arg) {
            if ((this.creCancelKeyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.creCancelKeyCompleted(this, new creCancelKeyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.vendor.example/elleren/insLicenseData", RequestNamespace="http://service.vendor.example/elleren/", ResponseNamespace="http://service.vendor.example/elleren/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("resultCD")]
        public string insLicenseData(string serialKey, string pcID, string cancelKey, string authData, string localeID, out string errorID, out string errorMsg) {
            object[] results = this.Invoke("insLicenseData", new object[] {
                        serialKey,
                        pcID,
                        cancelKey,
                        authData,
                        localeID});
            errorID = ((string)(results[1]));
            errorMsg = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        public void insLicenseDataAsync(string serialKey, string pcID, string cancelKey, string authData, string localeID) {
            this.insLicenseDataAsync(serialKey, pcID, cancelKey, authData, localeID, null);
        }
        
        public void insLicenseDataAsync(string serialKey, string pcID, string cancelKey, string authData, string localeID, object userState) {
            if ((this.insLicenseDataOperationCompleted == null)) {
                this.insLicenseDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OninsLicenseDataOperationCompleted);
            }
            this.InvokeAsync("insLicenseData", new object[] {
                        serialKey,
                        pcID,
                        cancelKey,
                        authData,
                        localeID}, this.insLicenseDataOperationCompleted, userState);
        }
        
        private void OninsLicenseDataOperationCompleted(object arg) {
            if ((this.insLicenseDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.insLicenseDataCompleted(this, new insLicenseDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.vendor.example/elleren/cncLicense", RequestNamespace="http://service.vendor.example/elleren/", ResponseNamespace="http://service.vendor.example/elleren/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("licenseCancelFlag")]
        public string cncLicense(string serialKey, string pcID, string cancelKey, string authDate, string localeID, out string errorID, out string errorMsg) {
            object[] results = this.Invoke("cncLicense", new object[] {
                        serialKey,
                        pcID,
                        cancelKey,
                        authDate,
                        localeID});
            errorID = ((string)(results[1]));
            errorMsg = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        public void cncLicenseAsync(string serialKey, string pcID, string cancelKey, string authDate, string localeID) {
            this.cncLicenseAsync(serialKey, pcID, cancelKey, authDate, localeID, null);
        }
        
        public void cncLicenseAsync(string serialKey, string pcID, string cancelKey, string authDate, string localeID, object userState) {
            if ((this.cncLicenseOperationCompleted == null)) {
                this.cncLicenseOperationCompleted = new System.Threading.SendOrPostCallback(this.OncncLicenseOperationCompleted);
            }
            this.InvokeAsync("cncLicense", new object[] {
                        serialKey,
                        pcID,
                        cancelKey,
                        authDate,
                        localeID}, this.cncLicenseOperationCompleted, userState);
        }
        
        private void OncncLicenseOperationCompleted(object arg) {
            if ((this.cncLicenseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.cncLicenseCompleted(this, new cncLicenseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.vendor.example/elleren/delLicenseData", RequestNamespace="http://service.vendor.example/elleren/", ResponseNamespace="http://service.vendor.example/elleren/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("resultCD")]
        public string delLicenseData(string serialKey, string pcID, string localeID, out string errorID, out string errorMsg) {
            object[] results = this.Invoke("delLicenseData", new object[] {
                        serialKey,
                        pcID,
                        localeID});
            errorID = ((string)(results[1]));
            errorMsg = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        public void delLicenseDataAsync(string serialKey, string pcID, string localeID) {
            this.delLicenseDataAsync(serialKey, pcID, localeID, null);
        }
        
        public void delLicenseDataAsync(string serialKey, string pcID, string localeID, object userState) {
            if ((this.delLicenseDataOperationCompleted == null)) {
                this.delLicenseDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OndelLicenseDataOperationCompleted);
            }
            this.InvokeAsync("delLicenseData", new object[] {
                        serialKey,
                        pcID,
                        localeID}, this.delLicenseDataOperationCompleted, userState);
        }
        
        private void OndelLicenseDataOperationCompleted(object arg) {
            if ((this.delLicenseDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.delLicenseDataCompleted(this, new delLicenseDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.vendor.example/elleren/athAgencyLicense", RequestNamespace="http://service.vendor.example/elleren/", ResponseNamespace="http://service.vendor.example/elleren/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("cancelKeyData")]
        public string athAgencyLicense(string licenseFile, string localeID, out string errorID, out string errorMsg) {
            object[] results = this.Invoke("athAgencyLicense", new object[] {
                        licenseFile,
                        localeID});
            errorID = ((string)(results[1]));
            errorMsg = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        public void athAgencyLicenseAsync(string licenseFile, string localeID) {
            this.athAgencyLicenseAsync(licenseFile, localeID, null);
        }
        
        public void athAgencyLicenseAsync(string licenseFile, string localeID, object userState) {
            if ((this.athAgencyLicenseOperationCompleted == null)) {
                this.athAgencyLicenseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnathAgencyLicenseOperationCompleted);
            }
            this.InvokeAsync("athAgencyLicense", new object[] {
                        licenseFile,
                        localeID}, this.athAgencyLicenseOperationCompleted, userState);
        }
        
        private void OnathAgencyLicenseOperationCompleted(object arg) {
            if ((this.athAgencyLicenseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.athAgencyLicenseCompleted(this, new athAgencyLicenseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.vendor.example/elleren/creCancelKeyFile", RequestNamespace="http://service.vendor.example/elleren/", ResponseNamespace="http://service.vendor.example/elleren/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("cancelKeyData")]
        public string creCancelKeyFile(string serialKey, string authData, string cancelKey, string localeID, out string errorID, out string errorMsg) {
            object[] results = this.Invoke("creCancelKeyFile", new object[] {
                        serialKey,
                        authData,
                        cancelKey,
                        localeID});
            errorID = ((string)(results[1]));
            errorMsg = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        public void creCancelKeyFileAsync(string serialKey, string authData, string cancelKey, string localeID) {
            this.creCancelKeyFileAsync(serialKey, authData, cancelKey, localeID, null);
        }
        
        public void creCancelKeyFileAsync(string serialKey, string authData, string cancelKey, string localeID, object userState) {
            if ((this.creCancelKeyFileOperationCompleted == null)) {
                this.creCancelKeyFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OncreCancelKeyFileOperationCompleted);
            }
            this.InvokeAsync("creCancelKeyFile", new object[] {
                        serialKey,
                        authData,
                        cancelKey,
                        localeID}, this.creCancelKeyFileOperationCompleted, userState);
        }
        
        private void OncreCancelKeyFileOperationCompleted(object arg) {
            if ((this.creCancelKeyFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.creCancelKeyFileCompleted(this, new creCancelKeyFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.vendor.example/elleren/cncAgencyLicense", RequestNamespace="http://service.vendor.example/elleren/", ResponseNamespace="http://service.vendor.example/elleren/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("resultCD")]
        public string cncAgencyLicense(string licenseCancelFile, string localeID, out string errorID, out string errorMsg) {
            object[] results = this.Invoke("cncAgencyLicense", new object[] {
                        licenseCancelFile,
                        localeID});
            errorID = ((string)(results[1]));
            errorMsg = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        public void cncAgencyLicenseAsync(string licenseCancelFile, string localeID) {
            this.cncAgencyLicenseAsync(licenseCancelFile, localeID, null);
        }
        
        public void cncAgencyLicenseAsync(string licenseCancelFile, string localeID, object userState) {
            if ((this.cncAgencyLicenseOperationCompleted == null)) {
                this.cncAgencyLicenseOperationCompleted = new System.Threading.SendOrPostCallback(this.OncncAgencyLicenseOperationCompleted);
            }
            this.InvokeAsync("cncAgencyLicense", new object[] {
                        licenseCancelFile,
                        localeID}, this.cncAgencyLicenseOperationCompleted, userState);
        }
        
        private void OncncAgencyLicenseOperationCompleted(object arg) {
            if ((this.cncAgencyLicenseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.cncAgencyLicenseCompleted(this, new cncAgencyLicenseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.vendor.example/elleren/getDeviceProfile", RequestNamespace="http://service.vendor.example/elleren/", ResponseNamespace="http://service.vendor.example/elleren/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("machineCD")]
        public string[] getDeviceProfile(string inMachineCD, string inMachineSubCD, string inInkVariationCD, string inProductCD, string inVersionFarm, string inVersionRL, string localeID, out string[] machineSubCD, out string[] machineInnerCD, out string[] inkVariationCD, out string[] colorSetCD, out string[] outputSettingCD, out string[] fileSize, out string[] infoUrl, out string[] openDate, out string[] profileVersion, out string[] mediaCD, out string[] reqVersionFarm, out string[] maxVeresionFarm, out string[] reqVersionRL, out string[] maxVersionRL, out string[] mediaName, out string[] mediaMaterialName, out string[] mediaMakerName, out string errorID, out string errorMsg) {
            object[] results = this.Invoke("getDeviceProfile", new object[] {
                        inMachineCD,
                        inMachineSubCD,
                        inInkVariationCD,
                        inProductCD,
                        inVersionFarm,
                        inVersionRL,
                        localeID});
            machineSubCD = ((string[])(results[1]));
            machineInnerCD = ((string[])(results[2]));
            inkVariationCD = ((string[])(results[3]));
            colorSetCD = ((string[])(results[4]));
            outputSettingCD = ((string[])(results[5]));
            fileSize = ((string[])(results[6]));
            infoUrl = ((string[])(results[7]));
            openDate = ((string[])(results[8]));
            profileVersion = ((string[])(results[9]));
            mediaCD = ((string[])(results[10]));
            reqVersionFarm = ((string[])(results[11]));
            maxVeresionFarm = ((string[])(results[12]));
            reqVersionRL = ((string[])(results[13]));
            maxVersionRL = ((string[])(results[14]));
            mediaName = ((string[])(results[15]));
            mediaMaterialName = ((string[])(results[16]));
            mediaMakerName = ((string[])(results[17]));
            errorID = ((string)(results[18]));
            errorMsg = ((string)(results[19]));
            return ((string[])(results[0]));
        }
        
        public void getDeviceProfileAsync(string inMachineCD, string inMachineSubCD, string inInkVariationCD, string inProductCD, string inVersionFarm, string inVersionRL, string localeID) {
            this.getDeviceProfileAsync(inMachineCD, inMachineSubCD, inInkVariationCD, inProductCD, inVersionFarm, inVersionRL, localeID, null);
        }
        
        public void getDeviceProfileAsync(string inMachineCD, string inMachineSubCD, string inInkVariationCD, string inProductCD, string inVersionFarm, string inVersionRL, string localeID, object userState) {
            if ((this.getDeviceProfileOperationCompleted == null)) {
                this.getDeviceProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetDeviceProfileOperationCompleted);
            }
            this.InvokeAsync("getDeviceProfile", new object[] {
                        inMachineCD,
                        inMachineSubCD,
                        inInkVariationCD,
                        inProductCD,
                        inVersionFarm,
                        inVersionRL,
                        localeID}, this.getDeviceProfileOperationCompleted, userState);
        }
        
        private void OngetDeviceProfileOperationCompleted(object arg) {
            if ((this.getDeviceProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getDeviceProfileCompleted(this, new getDeviceProfileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://service.vendor.example/elleren/getSoftware", RequestNamespace="http://service.vendor.example/elleren/", ResponseNamespace="http://service.vendor.example/elleren/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("softwareVersion")]
        public string[] getSoftware(string productNo, string productVer, string localeID, out string[] requireVersion, out string[] updataUrl, out string[] versionTitle, out string[] infoUrl, out string[] updataSize, out string errorID, out string errorMsg) {
            object[] results = this.Invoke("getSoftware", new object[] {
                        productNo,
                        productVer,
                        localeID});
            requireVersion = ((string[])(results[1]));
            updataUrl = ((string[])(results[2]));
            versionTitle = ((string[])(results[3]));
            infoUrl = ((string[])(results[4]));
            updataSize = ((string[])(results[5]));
            errorID = ((string)(results[6]));
            errorMsg = ((string)(results[7]));
            return ((string[])(results[0]));
        }
        
        public void getSoftwareAsync(string productNo, string productVer, string localeID) {
            this.getSoftwareAsync(productNo, productVer, localeID, null);
        }
        
        public void getSoftwareAsync(string productNo, string productVer, string localeID, object userState) {
            if ((this.getSoftwareOperationCompleted == null)) {
                this.getSoftwareOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSoftwareOperationCompleted);
            }
            this.InvokeAsync("getSoftware", new object[] {
                        productNo,
                        productVer,
                        localeID}, this.getSoftwareOperationCompleted, userState);
        }
        
        private void OngetSoftwareOperationCompleted(object arg) {
            if ((this.getSoftwareCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSoftwareCompleted(this, new getSoftwareCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void encryptCompletedEventHandler(object sender, encryptCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class encryptCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal encryptCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void decryptCompletedEventHandler(object sender, decryptCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class decryptCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal decryptCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void errorCompletedEventHandler(object sender, errorCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class errorCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal errorCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void maintenanceCompletedEventHandler(object sender, maintenanceCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class maintenanceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal maintenanceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void getSystemTimeCompletedEventHandler(object sender, getSystemTimeCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getSystemTimeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getSystemTimeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void chkLicenseKindCompletedEventHandler(object sender, chkLicenseKindCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class chkLicenseKindCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal chkLicenseKindCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void getLicenseKindCompletedEventHandler(object sender, getLicenseKindCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getLicenseKindCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getLicenseKindCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void chkSerialKeyCompletedEventHandler(object sender, chkSerialKeyCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class chkSerialKeyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal chkSerialKeyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void athLicenseCompletedEventHandler(object sender, athLicenseCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class athLicenseCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal athLicenseCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void chkCancelKeyCompletedEventHandler(object sender, chkCancelKeyCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class chkCancelKeyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal chkCancelKeyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void creCancelKeyCompletedEventHandler(object sender, creCancelKeyCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class creCancelKeyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal creCancelKeyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void insLicenseDataCompletedEventHandler(object sender, insLicenseDataCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class insLicenseDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal insLicenseDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void cncLicenseCompletedEventHandler(object sender, cncLicenseCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class cncLicenseCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal cncLicenseCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void delLicenseDataCompletedEventHandler(object sender, delLicenseDataCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class delLicenseDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal delLicenseDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void athAgencyLicenseCompletedEventHandler(object sender, athAgencyLicenseCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class athAgencyLicenseCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal athAgencyLicenseCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void creCancelKeyFileCompletedEventHandler(object sender, creCancelKeyFileCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class creCancelKeyFileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal creCancelKeyFileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void cncAgencyLicenseCompletedEventHandler(object sender, cncAgencyLicenseCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class cncAgencyLicenseCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal cncAgencyLicenseCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void getDeviceProfileCompletedEventHandler(object sender, getDeviceProfileCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getDeviceProfileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getDeviceProfileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void getSoftwareCompletedEventHandler(object sender, getSoftwareCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getSoftwareCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getSoftwareCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
}

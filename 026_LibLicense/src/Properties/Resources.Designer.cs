namespace LibLicense.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        public Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LibLicense.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string AboutView_GroupBox_Header {
            get {
                return ResourceManager.GetString("AboutView_GroupBox_Header", resourceCulture);
            }
        }

        public static string AboutViewTitle {
            get {
                return ResourceManager.GetString("AboutViewTitle", resourceCulture);
            }
        }

        public static string btnCancel {
            get {
                return ResourceManager.GetString("btnCancel", resourceCulture);
            }
        }

        public static string btnDeleteLicense {
            get {
                return ResourceManager.GetString("btnDeleteLicense", resourceCulture);
            }
        }

        public static string btnNext {
            get {
                return ResourceManager.GetString("btnNext", resourceCulture);
            }
        }

        public static string btnOk {
            get {
                return ResourceManager.GetString("btnOk", resourceCulture);
            }
        }

        public static string btnPrev {
            get {
                return ResourceManager.GetString("btnPrev", resourceCulture);
            }
        }

        public static string enumLicTypesPermanentCorporatin {
            get {
                return ResourceManager.GetString("enumLicTypesPermanentCorporatin", resourceCulture);
            }
        }

        public static string enumLicTypesPermanentEnterprise {
            get {
                return ResourceManager.GetString("enumLicTypesPermanentEnterprise", resourceCulture);
            }
        }

        public static string enumLicTypesPermanentPersonal {
            get {
                return ResourceManager.GetString("enumLicTypesPermanentPersonal", resourceCulture);
            }
        }

        public static string enumLicTypesPermanentSite {
            get {
                return ResourceManager.GetString("enumLicTypesPermanentSite", resourceCulture);
            }
        }

        public static string LicenseEntryView_Title {
            get {
                return ResourceManager.GetString("LicenseEntryView_Title", resourceCulture);
            }
        }

        public static string LicenseWindow_btnBuy {
            get {
                return ResourceManager.GetString("LicenseWindow_btnBuy", resourceCulture);
            }
        }

        public static string LicenseWindow_btnContinue {
            get {
                return ResourceManager.GetString("LicenseWindow_btnContinue", resourceCulture);
            }
        }

        public static string LicenseWindow_btnExit {
            get {
                return ResourceManager.GetString("LicenseWindow_btnExit", resourceCulture);
            }
        }

        public static string LicenseWindow_btnRegister {
            get {
                return ResourceManager.GetString("LicenseWindow_btnRegister", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap Logo2 {
            get {
                object obj = ResourceManager.GetObject("Logo2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string msg_TrialExpired {
            get {
                return ResourceManager.GetString("msg_TrialExpired", resourceCulture);
            }
        }

        public static string msgLicenseDelete {
            get {
                return ResourceManager.GetString("msgLicenseDelete", resourceCulture);
            }
        }

        public static string msgLicenseDeleted {
            get {
                return ResourceManager.GetString("msgLicenseDeleted", resourceCulture);
            }
        }

        public static string msgShareWare {
            get {
                return ResourceManager.GetString("msgShareWare", resourceCulture);
            }
        }

        public static string msgStatus {
            get {
                return ResourceManager.GetString("msgStatus", resourceCulture);
            }
        }

        public static string msgTankYou {
            get {
                return ResourceManager.GetString("msgTankYou", resourceCulture);
            }
        }

        public static string msgTitle {
            get {
                return ResourceManager.GetString("msgTitle", resourceCulture);
            }
        }

        public static string Page1_Message1 {
            get {
                return ResourceManager.GetString("Page1_Message1", resourceCulture);
            }
        }

        public static string Page1_Message2 {
            get {
                return ResourceManager.GetString("Page1_Message2", resourceCulture);
            }
        }

        public static string Page1_Message3 {
            get {
                return ResourceManager.GetString("Page1_Message3", resourceCulture);
            }
        }

        public static string Page1_Title {
            get {
                return ResourceManager.GetString("Page1_Title", resourceCulture);
            }
        }

        public static string Page2_ItemCount {
            get {
                return ResourceManager.GetString("Page2_ItemCount", resourceCulture);
            }
        }

        public static string Page2_ItemDescription {
            get {
                return ResourceManager.GetString("Page2_ItemDescription", resourceCulture);
            }
        }

        public static string Page2_ItemName {
            get {
                return ResourceManager.GetString("Page2_ItemName", resourceCulture);
            }
        }

        public static string Page2_ItemType {
            get {
                return ResourceManager.GetString("Page2_ItemType", resourceCulture);
            }
        }

        public static string Page2_Message1 {
            get {
                return ResourceManager.GetString("Page2_Message1", resourceCulture);
            }
        }

        public static string Page2_Message2 {
            get {
                return ResourceManager.GetString("Page2_Message2", resourceCulture);
            }
        }

        public static string Page2_Title {
            get {
                return ResourceManager.GetString("Page2_Title", resourceCulture);
            }
        }

        public static string Page3_Message1 {
            get {
                return ResourceManager.GetString("Page3_Message1", resourceCulture);
            }
        }

        public static string Page3_Message2 {
            get {
                return ResourceManager.GetString("Page3_Message2", resourceCulture);
            }
        }

        public static string Page3_Title {
            get {
                return ResourceManager.GetString("Page3_Title", resourceCulture);
            }
        }

        public static string PermanentCorporatin {
            get {
                return ResourceManager.GetString("PermanentCorporatin", resourceCulture);
            }
        }

        public static string PermanentEnterprise {
            get {
                return ResourceManager.GetString("PermanentEnterprise", resourceCulture);
            }
        }

        public static string PermanentPersonal {
            get {
                return ResourceManager.GetString("PermanentPersonal", resourceCulture);
            }
        }

        public static string PermanentSite {
            get {
                return ResourceManager.GetString("PermanentSite", resourceCulture);
            }
        }

        public static string trialUser {
            get {
                return ResourceManager.GetString("trialUser", resourceCulture);
            }
        }

        public static string txtHomepage {
            get {
                return ResourceManager.GetString("txtHomepage", resourceCulture);
            }
        }

        public static string urlHomepage {
            get {
                return ResourceManager.GetString("urlHomepage", resourceCulture);
            }
        }
    }
}

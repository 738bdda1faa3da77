namespace weldaVo.Work.ADFS.Properties {
    using System;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("weldaVo.Work.ADFS.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string: a Kerberos token that no server accepts, for probing.
        /// </summary>
        internal static string FakeKerberosToken {
            get {
                return ResourceManager.GetString("FakeKerberosToken", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string: a SAML assertion that no server accepts, for probing.
        /// </summary>
        internal static string FakeSamlToken {
            get {
                return ResourceManager.GetString("FakeSamlToken", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string: the page shown when the OAuth2 redirect has been received.
        /// </summary>
        internal static string AuthCompletePage {
            get {
                return ResourceManager.GetString("AuthCompletePage", resourceCulture);
            }
        }
    }
}

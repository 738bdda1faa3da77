namespace ToPDF.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ToPDF.Properties.Resources", typeof(Resources).Assembly);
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

        internal static string FileViewModel_ErrorFolderIsEmpty {
            get {
                return ResourceManager.GetString("FileViewModel_ErrorFolderIsEmpty", resourceCulture);
            }
        }

        internal static string InputToNone {
            get {
                return ResourceManager.GetString("InputToNone", resourceCulture);
            }
        }

        internal static string InputToTrash {
            get {
                return ResourceManager.GetString("InputToTrash", resourceCulture);
            }
        }

        internal static string NotSupportVersionException {
            get {
                return ResourceManager.GetString("NotSupportVersionException", resourceCulture);
            }
        }

        internal static string OutputToSameFile {
            get {
                return ResourceManager.GetString("OutputToSameFile", resourceCulture);
            }
        }

        internal static string OutputToSpecifiedFolder {
            get {
                return ResourceManager.GetString("OutputToSpecifiedFolder", resourceCulture);
            }
        }

        internal static string msgToPDFCanceled {
            get {
                return ResourceManager.GetString("msgToPDFCanceled", resourceCulture);
            }
        }

        internal static string msgToPDFCompleted {
            get {
                return ResourceManager.GetString("msgToPDFCompleted", resourceCulture);
            }
        }

        internal static string msgToPDFCompletedWithError {
            get {
                return ResourceManager.GetString("msgToPDFCompletedWithError", resourceCulture);
            }
        }

        internal static string txtCanceling {
            get {
                return ResourceManager.GetString("txtCanceling", resourceCulture);
            }
        }

        internal static string txtExecuting {
            get {
                return ResourceManager.GetString("txtExecuting", resourceCulture);
            }
        }

        internal static string url_Purchase {
            get {
                return ResourceManager.GetString("url_Purchase", resourceCulture);
            }
        }
    }
}

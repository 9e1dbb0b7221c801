namespace CalmeVik.BRIMETEC.Windows.EnterStorage.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("CalmeVik.BRIMETEC.Windows.EnterStorage.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static global::System.Drawing.Bitmap FORMATDO {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("FORMATDO", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap FORMATED {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("FORMATED", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap Delete1 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Delete1", resourceCulture)));
            }
        }
    }
}

namespace Cytenia.Library.Properties {
    using System;
    
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cytenia.Library.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static string str00068 {
            get {
                return ResourceManager.GetString("str00068", resourceCulture);
            }
        }
        
        internal static string str00069 {
            get {
                return ResourceManager.GetString("str00069", resourceCulture);
            }
        }
        
        internal static string str00070 {
            get {
                return ResourceManager.GetString("str00070", resourceCulture);
            }
        }
        
        internal static string str00071 {
            get {
                return ResourceManager.GetString("str00071", resourceCulture);
            }
        }
        
        internal static string str00072 {
            get {
                return ResourceManager.GetString("str00072", resourceCulture);
            }
        }
        
        internal static string str00073 {
            get {
                return ResourceManager.GetString("str00073", resourceCulture);
            }
        }
        
        internal static string str00074 {
            get {
                return ResourceManager.GetString("str00074", resourceCulture);
            }
        }
        
        internal static string str00075 {
            get {
                return ResourceManager.GetString("str00075", resourceCulture);
            }
        }
        
        internal static string str00076 {
            get {
                return ResourceManager.GetString("str00076", resourceCulture);
            }
        }
        
        internal static string str00077 {
            get {
                return ResourceManager.GetString("str00077", resourceCulture);
            }
        }
        
        internal static string str00078 {
            get {
                return ResourceManager.GetString("str00078", resourceCulture);
            }
        }
        
        internal static string str00079 {
            get {
                return ResourceManager.GetString("str00079", resourceCulture);
            }
        }
        
        internal static string str00080 {
            get {
                return ResourceManager.GetString("str00080", resourceCulture);
            }
        }
        
        internal static string str00081 {
            get {
                return ResourceManager.GetString("str00081", resourceCulture);
            }
        }
    }
}

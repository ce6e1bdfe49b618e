namespace Polenter.Cytenia.UI {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Polenter.Cytenia.UI.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static string MenüLeistenName {
            get {
                return ResourceManager.GetString("MenüLeistenName", resourceCulture);
            }
        }
        
        internal static string StatusLeisteDateiEinstellungen {
            get {
                return ResourceManager.GetString("StatusLeisteDateiEinstellungen", resourceCulture);
            }
        }
        
        internal static string WerkzeugLeistenName {
            get {
                return ResourceManager.GetString("WerkzeugLeistenName", resourceCulture);
            }
        }
    }
}

namespace Polenter.Cytenia {
    using System;
    using Resources2 = global::App.Cryptography;
    
    
    [global::System.ComponentModel.LicenseProviderAttribute(typeof(Licensing6.CipherLicenseProvider))]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Sentences {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal Sentences() {
            Initialize();
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static Sentences() {
            ValidateLicense(ResolveType(GetTypeHandleFromToken(33554491)));
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Initialize() {
            Bootstrap2.LicenseChecker.SLV0fFIsptsZtjvFft17();
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.RuntimeTypeHandle GetTypeHandleFromToken(int token) => typeof(Sentences).TypeHandle;
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceManager() => ResourceManager;
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceString(object manager, object name, object culture) => ((global::System.Resources.ResourceManager)manager).GetString((string)name, (global::System.Globalization.CultureInfo)culture);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Type ResolveType(System.RuntimeTypeHandle handle) => global::System.Type.GetTypeFromHandle(handle);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ValidateLicense(System.Type type) => global::System.ComponentModel.LicenseManager.Validate(type);
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Polenter.Cytenia.Sentences", global::System.Type.GetTypeFromHandle(GetTypeHandleFromToken(33554491)).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return resourceCulture;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ActivationKeyIsInvalid {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), Resources2.ResourceDecryptor.hzf(2412), resourceCulture)));
            }
        }
        
        internal static string CannotFindFile {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), Resources2.ResourceDecryptor.hzf(2416), resourceCulture)));
            }
        }
        
        internal static string ClickToShowDictionaries {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), Resources2.ResourceDecryptor.hzf(2420), resourceCulture)));
            }
        }
        
        internal static string DataSourceIsNotDefinedPleaseDefineDataSource {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(ResourceManager, Resources2.ResourceDecryptor.hzf(2424), resourceCulture)));
            }
        }
        
        internal static string DateTimeAndNumbersWillBeFormatted {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(ResourceManager, Resources2.ResourceDecryptor.hzf(2428), resourceCulture)));
            }
        }
        
        internal static string DictionaryWasImportedSuccessfully {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), Resources2.ResourceDecryptor.hzf(2432), resourceCulture)));
            }
        }
        
        internal static string File0CannotBeFound {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), Resources2.ResourceDecryptor.hzf(2436), resourceCulture)));
            }
        }
        
        internal static string File0IsInvalid {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), Resources2.ResourceDecryptor.hzf(2440), resourceCulture)));
            }
        }
        
        internal static string FileIsInvalid {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), Resources2.ResourceDecryptor.hzf(2444), resourceCulture)));
            }
        }
        
        internal static string FullVersionDoesNotHaveThisRestriction {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), Resources2.ResourceDecryptor.hzf(2448), resourceCulture)));
            }
        }
        
        internal static string FullVersionIsAlreadyActivated {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), Resources2.ResourceDecryptor.hzf(2452), resourceCulture)));
            }
        }
        
        internal static string In0DaysTrialPeriodExpires {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), Resources2.ResourceDecryptor.hzf(2456), resourceCulture)));
            }
        }
        
        internal static string InvalidValue0 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), Resources2.ResourceDecryptor.hzf(2460), resourceCulture)));
            }
        }
        
        internal static string MailMergeInTrialVersionGeneratesDocumentsForOnlyThreeDataRecords {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), Resources2.ResourceDecryptor.hzf(2464), resourceCulture)));
            }
        }
        
        internal static string NewProductVersionIsAvailable {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), Resources2.ResourceDecryptor.hzf(2468), resourceCulture)));
            }
        }
        
        internal static string NoVariablesDefinedPleaseAddVariable {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), Resources2.ResourceDecryptor.hzf(2472), resourceCulture)));
            }
        }
        
        internal static string SampleText {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), Resources2.ResourceDecryptor.hzf(2476), resourceCulture)));
            }
        }
        
        internal static string ThankYouForActivating0 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), Resources2.ResourceDecryptor.hzf(2480), resourceCulture)));
            }
        }
        
        internal static string ThisIsTheLatestVersion {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), Resources2.ResourceDecryptor.hzf(2484), resourceCulture)));
            }
        }
        
        internal static string TrialPeriodIsExpired {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), Resources2.ResourceDecryptor.hzf(2488), resourceCulture)));
            }
        }
        
        internal static string VariableIsNotAssignedToDataSource {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(ResourceManager, Resources2.ResourceDecryptor.hzf(2492), resourceCulture)));
            }
        }
        
        internal static string VariablesAreNotAssignedToColumns {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(ResourceManager, Resources2.ResourceDecryptor.hzf(2496), resourceCulture)));
            }
        }
        
        internal static string VariablesWillBeDiscardedIfNotSavedAsCyteniaDocument {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(ResourceManager, Resources2.ResourceDecryptor.hzf(2500), resourceCulture)));
            }
        }
        
        internal static string YouAreUsing0 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), Resources2.ResourceDecryptor.hzf(2504), resourceCulture)));
            }
        }
        
        internal static string ControlNowUsesCommand {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), "ControlNowUsesCommand", resourceCulture)));
            }
        }
        
        internal static string TheDocument0WasModified {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), "TheDocument0WasModified", resourceCulture)));
            }
        }
        
        internal static string UnknownFileFormat {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), "UnknownFileFormat", resourceCulture)));
            }
        }
    }
}

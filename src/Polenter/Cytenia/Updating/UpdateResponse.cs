using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.CodeDom.Compiler;

namespace Polenter.Cytenia.Updating
{
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "UpdateResponse", Namespace = "http://schemas.datacontract.org/2004/07/Polenter.Support")]
    [Serializable]
    public class UpdateResponse : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized] private ExtensionDataObject extensionDataField;
        [OptionalField] private string updateExecutableUrlField;
        [OptionalField] private string updateUrlField;
        [OptionalField] private string versionField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return extensionDataField; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { extensionDataField = value; }
        }

        [DataMember]
        public string UpdateExecutableUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return updateExecutableUrlField; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (ReferenceEquals(updateExecutableUrlField, value))
                {
                    return;
                }
                updateExecutableUrlField = value;
                RaisePropertyChanged(App.Cryptography.ResourceDecryptor.hzf(7304));
            }
        }

        [DataMember]
        public string UpdateUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return updateUrlField; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (ReferenceEquals(updateUrlField, value)) return;
                updateUrlField = value;
                RaisePropertyChanged(App.Cryptography.ResourceDecryptor.hzf(7308));
            }
        }

        [DataMember]
        public string Version
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return versionField; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (ReferenceEquals(versionField, value)) return;
                versionField = value;
                RaisePropertyChanged(App.Cryptography.ResourceDecryptor.hzf(7312));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler eventHandler = PropertyChanged;
            if (eventHandler != null)
            {
                eventHandler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    public class GetUpdateInfoCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        public GetUpdateInfoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public UpdateResponse Result
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                RaiseExceptionIfNecessary();
                return (UpdateResponse) results[0];
            }
        }
    }
}

using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Polenter.Cytenia.Updating
{
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ProductRequest", Namespace = "http://schemas.datacontract.org/2004/07/Polenter.Support")]
    [Serializable]
    public class ProductRequest : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private string cultureField;

        [OptionalField]
        private string operatingSystemField;

        [OptionalField]
        private string titleField;

        [OptionalField]
        private string tokenField;

        [OptionalField]
        private string versionField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return extensionDataField; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { extensionDataField = value; }
        }

        [DataMember]
        public string Culture
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cultureField; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (ReferenceEquals(cultureField, value)) return;
                cultureField = value;
                RaisePropertyChanged(App.Cryptography.ResourceDecryptor.hzf(7284));
            }
        }

        [DataMember]
        public string OperatingSystem
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return operatingSystemField; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (ReferenceEquals(operatingSystemField, value)) return;
                operatingSystemField = value;
                RaisePropertyChanged(App.Cryptography.ResourceDecryptor.hzf(7288));
            }
        }

        [DataMember]
        public string Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return titleField; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (ReferenceEquals(titleField, value)) return;
                titleField = value;
                RaisePropertyChanged(App.Cryptography.ResourceDecryptor.hzf(7292));
            }
        }

        [DataMember]
        public string Token
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return tokenField; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (ReferenceEquals(tokenField, value)) return;
                tokenField = value;
                RaisePropertyChanged(App.Cryptography.ResourceDecryptor.hzf(7296));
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
                if (ReferenceEquals(versionField, value))
                {
                    return;
                }
                versionField = value;
                RaisePropertyChanged(App.Cryptography.ResourceDecryptor.hzf(7300));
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
}

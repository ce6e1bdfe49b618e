namespace Polenter.Cytenia.Updating {
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class UpdateProviderServiceClient : System.ServiceModel.ClientBase<IUpdateProviderService>, IUpdateProviderService {
        
        private System.ServiceModel.ClientBase<IUpdateProviderService>.BeginOperationDelegate onBeginGetUpdateInfoDelegate;
        
        private System.ServiceModel.ClientBase<IUpdateProviderService>.EndOperationDelegate onEndGetUpdateInfoDelegate;
        
        private System.Threading.SendOrPostCallback onGetUpdateInfoCompletedDelegate;
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public UpdateProviderServiceClient() {
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public UpdateProviderServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public UpdateProviderServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public UpdateProviderServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public UpdateProviderServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public event System.EventHandler<GetUpdateInfoCompletedEventArgs> GetUpdateInfoCompleted;
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public UpdateResponse GetUpdateInfo(ProductRequest product) {
            return base.Channel.GetUpdateInfo(product);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetUpdateInfo(ProductRequest product, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetUpdateInfo(product, callback, asyncState);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public UpdateResponse EndGetUpdateInfo(System.IAsyncResult result) {
            return base.Channel.EndGetUpdateInfo(result);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private System.IAsyncResult OnBeginGetUpdateInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ProductRequest product = ((ProductRequest)(inValues[0]));
            return this.BeginGetUpdateInfo(product, callback, asyncState);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private object[] OnEndGetUpdateInfo(System.IAsyncResult result) {
            UpdateResponse retVal = this.EndGetUpdateInfo(result);
            return new object[] {
                    retVal};
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnGetUpdateInfoCompleted(object state) {
            if ((this.GetUpdateInfoCompleted != null)) {
                Polenter.Cytenia.Updating.UpdateProviderServiceClient.InvokeAsyncCompletedEventArgs e = ((Polenter.Cytenia.Updating.UpdateProviderServiceClient.InvokeAsyncCompletedEventArgs)(state));
                this.GetUpdateInfoCompleted(this, new GetUpdateInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetUpdateInfoAsync(ProductRequest product) {
            this.GetUpdateInfoAsync(product, null);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetUpdateInfoAsync(ProductRequest product, object userState) {
            if ((this.onBeginGetUpdateInfoDelegate == null)) {
                this.onBeginGetUpdateInfoDelegate = new System.ServiceModel.ClientBase<IUpdateProviderService>.BeginOperationDelegate(this.OnBeginGetUpdateInfo);
            }
            if ((this.onEndGetUpdateInfoDelegate == null)) {
                this.onEndGetUpdateInfoDelegate = new System.ServiceModel.ClientBase<IUpdateProviderService>.EndOperationDelegate(this.OnEndGetUpdateInfo);
            }
            if ((this.onGetUpdateInfoCompletedDelegate == null)) {
                this.onGetUpdateInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUpdateInfoCompleted);
            }
            base.InvokeAsync(this.onBeginGetUpdateInfoDelegate, new object[] {
                        product}, this.onEndGetUpdateInfoDelegate, this.onGetUpdateInfoCompletedDelegate, userState);
        }
    }
}

/*
 * Runs one asynchronous update query at a time through the update provider service client and
 * reports the outcome through UpdateCompleted. CheckForUpdates clears the previous Error and
 * Response, sets the busy flag and starts the call. OnGetUpdateInfoCompleted then stores the error
 * or the result, raises the event and clears the flag.
 */
using System;
using HelperUtilities;
using Polenter.Cytenia;
using Polenter.Cytenia.Updating;

namespace UpdateCheck {
    internal class UpdateChecker {
        public bool IsUpdating {
            get { return _isBusy; }
        }

        public UpdateResponse Response {
            get { return _update; }
        }

        private void setUpdate(UpdateResponse value) {
            _update = value;
        }

        public Exception Error {
            get { return _error; }
        }

        private void setError(Exception value) {
            _error = value;
        }

        public event EventHandler UpdateCompleted;

        private void onUpdateCompleted(EventArgs e) {
            // Copying the delegate first means a handler removed between the null check and the
            // call cannot cause a null reference.
            EventHandler updateCompleted = UpdateCompleted;
            if (updateCompleted != null) {
                updateCompleted(this, e);
            }
        }

        public void CheckForUpdates() {
            // A call made while a query is running is ignored, not queued.
            if (_isBusy) {
                return;
            }
            // Each request creates a new client and subscribes the handler to it.
            _updateProviderServiceClient = new UpdateProviderServiceClient();
            _updateProviderServiceClient.GetUpdateInfoCompleted += OnGetUpdateInfoCompleted;
            _productRequest = AppHelpers.CreateProductRequest();
            setError(null);
            setUpdate(null);
            _isBusy = true;
            try {
                _updateProviderServiceClient.GetUpdateInfoAsync(_productRequest);
            } catch (Exception ex) {
                // If starting the call throws, the busy flag is reset so a later call can retry,
                // and UpdateCompleted reports the error.
                _isBusy = false;
                Log.Default.WriteError(ex);
                setError(ex);
                onUpdateCompleted(EventArgs.Empty);
            }
        }

        private void OnGetUpdateInfoCompleted(object sender, GetUpdateInfoCompletedEventArgs e) {
            try {
                // A cancelled call raises no UpdateCompleted, but the finally block still clears
                // the busy flag.
                if (e.Cancelled) {
                    return;
                }
                setError(e.Error);
                // Response is filled only on success. After an error it stays null from the reset
                // in CheckForUpdates.
                if (Error == null) {
                    setUpdate(e.Result);
                }
                onUpdateCompleted(EventArgs.Empty);
            } finally {
                _isBusy = false;
            }
        }

        private bool _isBusy;
        private ProductRequest _productRequest;
        private UpdateProviderServiceClient _updateProviderServiceClient;
        private UpdateResponse _update;
        private Exception _error;
    }
}

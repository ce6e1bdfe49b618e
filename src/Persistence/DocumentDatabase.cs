/*
 * Builds one XPO data layer on first use and caches it, then serves documents and dictionaries
 * through it. GetDataLayer calls the synchronized CreateDataLayer only while the cache is null.
 * CreateDataLayer picks an Access or SQL CE connection string from the database file's suffix.
 * Dispose releases the layer, so the next call builds a new one. Each document query opens its own
 * Session on the shared layer. Dictionary methods build a fresh DictionaryInfoStorage on the
 * configured dictionary directory for every call.
 */
namespace Persistence
{
    using App.Cryptography;
    using DevExpress.Data.Filtering;
    using DevExpress.Xpo;
    using DevExpress.Xpo.DB;
    using Polenter.Cytenia;
    using Polenter.Cytenia.DB;
    using Polenter.Cytenia.RichEdit.SpellChecking;
    using ServiceLocation;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.CompilerServices;

    internal class DocumentDatabase : IDisposable
    {
        /// <summary>
        /// Null until the first GetDataLayer call, and null again after Dispose.
        /// </summary>
        private IDataLayer _dataLayer;
        private readonly Log _log;

        public DocumentDatabase() {
            _log = Log.Default;
        }

        /// <summary>
        /// This null check takes no lock, so two threads can both reach CreateDataLayer; its own
        /// re-check under the lock makes the second thread return the layer the first one built.
        /// </summary>
        public IDataLayer GetDataLayer() {
            if (object.Equals(_dataLayer, null)) {
                _dataLayer = CreateDataLayer();
            }
            return _dataLayer;
        }

        /// <summary>
        /// Clearing the field after disposing makes a second Dispose do nothing and lets a later
        /// GetDataLayer build a new layer.
        /// </summary>
        public void Dispose() {
            if (!object.Equals(_dataLayer, null)) {
                _dataLayer.Dispose();
                _dataLayer = null;
            }
        }

        private string GetDatabaseFilePath() {
            _log.WriteCallingMethod(ResourceDecryptor.GetString(6736), TraceEventType.Information);
            // The file name is a fixed resource string joined to the configured database
            // directory, so the path changes only when that option changes.
            string checkDbFile = Path.Combine(GlobalServices.GetOptionsStorage().System.DatabaseDirectory, ResourceDecryptor.GetString(6740));
            _log.WriteInfo(string.Format(ResourceDecryptor.GetString(6744), checkDbFile));
            _log.WriteCallingMethod(ResourceDecryptor.GetString(6748), TraceEventType.Information);
            return checkDbFile;
        }

        /// <summary>
        /// Synchronized locks on this instance for the whole method, so only one data layer is
        /// built per instance at a time.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private IDataLayer CreateDataLayer() {
            if (!object.Equals(_dataLayer, null)) {
                return _dataLayer;
            }
            _log.WriteCallingMethod(ResourceDecryptor.GetString(6752), TraceEventType.Information);
            string checkDbFile = GetDatabaseFilePath();
            string connectionString;
            // The suffix check ignores case under the current culture; a matching suffix selects
            // the Access provider, and every other path goes to SQL CE.
            if (checkDbFile.EndsWith(ResourceDecryptor.GetString(6756), StringComparison.CurrentCultureIgnoreCase)) {
                connectionString = AccessConnectionProvider.GetConnectionString(checkDbFile);
            } else {
                connectionString = MSSqlCEConnectionProvider.GetConnectionString(checkDbFile);
            }
            _log.WriteInfo(string.Format(ResourceDecryptor.GetString(6760), connectionString));
            try {
                // DatabaseAndSchema lets XPO create the database and its tables if they are
                // missing; on failure the error is logged and rethrown, and the field stays null,
                // so the next call tries again.
                _dataLayer = XpoDefault.GetDataLayer(connectionString, AutoCreateOption.DatabaseAndSchema);
            } catch (Exception exception) {
                _log.WriteError(exception);
                throw;
            }
            _log.WriteCallingMethod(ResourceDecryptor.GetString(6764), TraceEventType.Information);
            return _dataLayer;
        }

        /// <summary>
        /// Each call opens a new Session that this method never disposes, and the returned object
        /// stays bound to it.
        /// </summary>
        public DocumentXPObject GetDocument(string documentOid) {
            Session session = new Session(GetDataLayer());
            return GetDocumentByKey(documentOid, session);
        }

        public DocumentXPObject GetDocumentByKey(string documentOid, Session session) {
            return session.GetObjectByKey<DocumentXPObject>(documentOid);
        }

        public DictionaryInfo GetDictionary(string dictionaryId) {
            DictionaryInfoStorage dictionaryStorage = new DictionaryInfoStorage(GlobalServices.GetOptionsStorage().System.DictionaryDirectory);
            return dictionaryStorage.LoadDictionary(dictionaryId);
        }

        /// <summary>
        /// Ids whose load returns null are skipped, so the array can be shorter than the input:
        /// three ids with one missing give two entries, and an empty input gives an empty array.
        /// </summary>
        public DictionaryInfo[] LoadDictionaries(string[] dictionaryIds) {
            DictionaryInfoStorage dictionaryStorage = new DictionaryInfoStorage(GlobalServices.GetOptionsStorage().System.DictionaryDirectory);
            List<DictionaryInfo> result = new List<DictionaryInfo>();
            foreach (string dictionaryId in dictionaryIds) {
                DictionaryInfo dict = dictionaryStorage.LoadDictionary(dictionaryId);
                if (!object.Equals(dict, null)) {
                    result.Add(dict);
                }
            }
            return result.ToArray();
        }

        public DictionaryInfo[] GetDictionaries() {
            DictionaryInfoStorage dictionaryStorage = new DictionaryInfoStorage(GlobalServices.GetOptionsStorage().System.DictionaryDirectory);
            string[] dictionaryIds = dictionaryStorage.GetDictionaryIds();
            return LoadDictionaries(dictionaryIds);
        }

        public XPCollection<DocumentXPObject> GetAllDocuments() {
            Session session = new Session(GetDataLayer());
            // No criteria are given, so the collection covers every stored document.
            return new XPCollection<DocumentXPObject>(session);
        }

        public XPCollection<DocumentXPObject> GetActiveDocuments() {
            Session session = new Session(GetDataLayer());
            // Keeps only documents whose property, named by the resource string, equals true.
            return new XPCollection<DocumentXPObject>(session, new BinaryOperator(ResourceDecryptor.GetString(6768), true, BinaryOperatorType.Equal));
        }
    }
}

// Stand-in for DevExpress.Xpo.Session: loads persistent objects from a data layer and keeps one instance per stored object.
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;

namespace DevExpress.Xpo
{
    public class Session : IDisposable
    {
        private readonly XmlFileDataLayer _dataLayer;
        private readonly List<XPCustomObject> _objects = new List<XPCustomObject>();

        public Session(IDataLayer layer)
        {
            // Only an XmlFileDataLayer is accepted here, and any other layer throws
            // ArgumentException, unlike the XPO Session, which takes any IDataLayer.
            _dataLayer = layer as XmlFileDataLayer;
            if (_dataLayer == null)
                throw new ArgumentException("The session needs a data layer made by XpoDefault.GetDataLayer.", "layer");
        }

        public IDataLayer DataLayer { get { return _dataLayer; } }

        internal bool IsLoading { get; private set; }

        public T GetObjectByKey<T>(object key) where T : XPCustomObject
        {
            var info = PersistentClassInfo.Get(typeof(T));
            string text = PersistentClassInfo.FormatValue(key);
            var known = _objects.FirstOrDefault(o => o.GetType() == typeof(T) && o.StoredKey == text);
            if (known != null)
                return known.IsDeleted ? null : (T)known;
            var stored = _dataLayer.Select(info.ClassName).FirstOrDefault(s => s.Key == text);
            return stored == null ? null : Materialize<T>(info, stored);
        }

        public bool IsNewObject(object theObject)
        {
            var target = theObject as XPCustomObject;
            return target != null && target.StoredKey == null;
        }

        internal void Register(XPCustomObject target)
        {
            _objects.Add(target);
        }

        internal List<T> GetObjects<T>(CriteriaOperator criteria) where T : XPCustomObject
        {
            var info = PersistentClassInfo.Get(typeof(T));
            var result = new List<T>();
            foreach (var stored in _dataLayer.Select(info.ClassName))
            {
                var target = (T)_objects.FirstOrDefault(o => o.GetType() == typeof(T) && o.StoredKey == stored.Key) ?? Materialize<T>(info, stored);
                if (!target.IsDeleted && (criteria == null || criteria.Fit(target)))
                    result.Add(target);
            }
            return result;
        }

        /// <summary>Writes every object of the session and marks the deleted ones as deleted in the store.</summary>
        protected void CommitObjects()
        {
            foreach (var group in _objects.GroupBy(o => o.GetType()).ToList())
            {
                var info = PersistentClassInfo.Get(group.Key);
                var saved = group.Where(o => !o.IsDeleted).ToList();
                var deleted = group.Where(o => o.IsDeleted).ToList();
                _dataLayer.Commit(info.ClassName,
                    saved.Select(o => new KeyValuePair<string, StoredObject>(o.StoredKey, info.ToStored(o))).ToList(),
                    deleted.Where(o => o.StoredKey != null).Select(o => o.StoredKey).ToList());
                foreach (var target in saved)
                    target.StoredKey = info.GetKey(target);
                foreach (var target in deleted)
                    _objects.Remove(target);
            }
        }

        protected void PurgeDeleted()
        {
            _dataLayer.PurgeDeleted();
        }

        public virtual void Dispose()
        {
            _objects.Clear();
        }

        private T Materialize<T>(PersistentClassInfo info, StoredObject stored) where T : XPCustomObject
        {
            IsLoading = true;
            try
            {
                var target = (T)Activator.CreateInstance(typeof(T), this);
                info.Fill(target, stored);
                target.StoredKey = stored.Key;
                return target;
            }
            finally
            {
                IsLoading = false;
            }
        }
    }
}

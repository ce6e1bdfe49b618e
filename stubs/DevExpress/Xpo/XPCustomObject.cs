// Stand-in for DevExpress.Xpo.XPCustomObject: base of a persistent class, bound to the session that loads or saves it.
namespace DevExpress.Xpo
{
    public abstract class XPCustomObject
    {
        /// <summary>An object made without a session belongs to none and cannot be saved.</summary>
        protected XPCustomObject()
        {
        }

        protected XPCustomObject(Session session)
        {
            Session = session;
            if (session != null)
            {
                session.Register(this);
                if (!session.IsLoading)
                    AfterConstruction();
            }
        }

        public Session Session { get; private set; }

        /// <summary>The key under which the object is stored; null while it is new.</summary>
        internal string StoredKey { get; set; }
        internal bool IsDeleted { get; set; }

        /// <summary>Called once for a new object (not for one loaded from the store).</summary>
        public virtual void AfterConstruction()
        {
        }

        public void Delete()
        {
            IsDeleted = true;
        }

        protected bool SetPropertyValue<T>(string propertyName, ref T propertyValueHolder, T newValue)
        {
            if (Equals(propertyValueHolder, newValue))
                return false;
            propertyValueHolder = newValue;
            return true;
        }
    }
}

// Stand-in for DevExpress.Xpo.XPCollection<T>: the stored objects of a class (that fit a criterion), loaded by a session.
using System.Collections.ObjectModel;
using DevExpress.Data.Filtering;

namespace DevExpress.Xpo
{
    public class XPCollection<T> : Collection<T> where T : XPCustomObject
    {
        public XPCollection(Session session)
            : this(session, null)
        {
        }

        public XPCollection(Session session, CriteriaOperator criteria)
            : base(session.GetObjects<T>(criteria))
        {
            Session = session;
            Criteria = criteria;
        }

        public Session Session { get; private set; }
        public CriteriaOperator Criteria { get; private set; }
    }
}

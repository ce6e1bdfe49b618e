// Stand-in for DevExpress.Xpo.UnitOfWork: a session whose changes reach the store when they are committed.
namespace DevExpress.Xpo
{
    public class UnitOfWork : Session
    {
        public UnitOfWork(IDataLayer layer)
            : base(layer)
        {
        }

        public void CommitChanges()
        {
            CommitObjects();
        }

        /// <summary>Removes the objects that commits marked as deleted from the store for good.</summary>
        public void PurgeDeletedObjects()
        {
            PurgeDeleted();
        }
    }
}

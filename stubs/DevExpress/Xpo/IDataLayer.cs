// Stand-in for DevExpress.Xpo.IDataLayer: the store that sessions read persistent objects from and write them to.
using System;

namespace DevExpress.Xpo
{
    public interface IDataLayer : IDisposable
    {
    }
}

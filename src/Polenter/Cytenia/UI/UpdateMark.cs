/*
 * Counts nested BeginUpdate and EndUpdate calls. IsUpdating stays true until every BeginUpdate has
 * been matched.
 */
namespace Polenter.Cytenia.UI
{
    using System.Runtime.CompilerServices;

    public class UpdateMark
    {
        private int updateCount;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BeginUpdate()
        {
            this.updateCount++;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EndUpdate()
        {
            // Extra EndUpdate calls leave the count at zero rather than negative.
            if (this.updateCount > 0)
            {
                this.updateCount--;
            }
        }

        public bool IsUpdating
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (this.updateCount > 0);
            }
        }
    }
}

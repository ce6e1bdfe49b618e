/*
 * Carries a CreatingMailProgress value as EventArgs so it can be passed with an event; the
 * constructor stores it and GetCreatingProgress returns it.
 */
using System;
using Polenter.Cytenia.MailMerge;

namespace MailMergeProgress
{
    /// <summary>
    /// Basic informations about creating mail.
    /// </summary>
    internal class MailProgressArgs : EventArgs
    {
        /// <summary>
        /// Assigned only by the constructor through the private setter, so it stays fixed once the
        /// args object exists.
        /// </summary>
        private CreatingMailProgress progress;
#pragma warning disable 1591

        public MailProgressArgs(CreatingMailProgress progress)
        {
            SetCreatingProgress(progress);
        }

        public CreatingMailProgress GetCreatingProgress()
        {
            return progress;
        }
#pragma warning restore 1591

        private void SetCreatingProgress(CreatingMailProgress value)
        {
            progress = value;
        }
    }
}

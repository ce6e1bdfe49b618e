/*
 * Polls a RichEditControl on each timer tick for the print-layout page count, the current page
 * index and the document word count, and raises Changed when these differ from the previous tick.
 * The timer event calls CheckPageInfo, which overwrites the three private-set properties. It
 * detects a change by comparing GetHashCode, which is built from those same three values, before
 * and after the update.
 */
using System;
using DevExpress.XtraRichEdit;


namespace Polenter.Cytenia.Core
{
	/// <summary>
	/// Allow calculating the page and word count (http://www.devexpress.com/Support/Center/p/B147875.aspx)
	/// </summary>
	public class PageInfoProvider
	{		
		private readonly RichEditControl myControl;

		private event EventHandler myChanged;

		public event EventHandler Changed
		{
			add
			{
				// Lock-free subscribe: combine onto a snapshot and publish only if myChanged still
				// holds that snapshot, otherwise retry with the value CompareExchange returned.
				EventHandler handler = myChanged;
				EventHandler assumed;
				do
				{
					assumed = handler;
                    EventHandler newValue = (EventHandler)System.Delegate.Combine(assumed, value);
					handler = System.Threading.Interlocked.CompareExchange(ref myChanged, newValue, assumed);
				} while (handler != assumed);
			}
			remove
			{
                EventHandler handler = myChanged;
				EventHandler assumed;
				do
				{
					assumed = handler;
                    // Same retry loop as add, removing instead of combining.
                    EventHandler newValue = (EventHandler)System.Delegate.Remove(assumed, value);
					handler = System.Threading.Interlocked.CompareExchange(ref myChanged, newValue, assumed);
				} while (handler != assumed);
			}
		}

        protected virtual void OnChanged()
        {
            // The local copy keeps a concurrent unsubscribe from nulling the delegate between the
            // check and the call.
            EventHandler handler = myChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

		private readonly ITimer myTimer;

		/// <summary>
		/// Whitespace delimiters for the word count; with RemoveEmptyEntries, runs of blanks are
		/// dropped, and empty text counts as 0 words.
		/// </summary>
		private string[] mySeparator = new string[] {Environment.NewLine, " ", "\t", "\r", "\n"};
		
		private int myPageIndex;
		private int myPageCount;
		private int myWordCount;


		public PageInfoProvider(RichEditControl richEditControl, ITimer timer)
		{
			myControl = richEditControl;
			myTimer = timer;
			myTimer.SecondElapsed += myTimer_SecondElapsed;
		}

		private void myTimer_SecondElapsed(object sender, EventArgs e)
		{
			CheckPageInfo();
		}

		private void CheckPageInfo()
		{
            // Nothing is read or raised while the control has no views.
            if (myControl.Views != null)
			{
				// The hash of the previous values must be taken now, because the setters below
				// overwrite them.
				int oldHashCode = GetHashCode();

                PageCount = myControl.Views.PrintLayoutView.PageCount;
                PageIndex = myControl.Views.PrintLayoutView.CurrentPageIndex;
				WordCount = myControl.Document.Text.Split(mySeparator, StringSplitOptions.RemoveEmptyEntries).Length;

				if (oldHashCode != GetHashCode())
				{
                    OnChanged();
				}
			}
		}

		public int PageIndex
		{
			get { return myPageIndex; }
			private set { myPageIndex = value; }
		}

		public int PageCount
		{
			get { return myPageCount; }
			private set { myPageCount = value; }
		}

		public int WordCount
		{
			get { return myWordCount; }
			private set { myWordCount = value; }
		}

		/// <summary>
		/// Equality looks only at the three counts, not at the control or the timer.
		/// </summary>
		protected bool Equals(PageInfoProvider other)
		{
			return PageIndex == other.PageIndex && PageCount == other.PageCount && WordCount == other.WordCount;
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj)) return false;
			if (ReferenceEquals(this, obj)) return true;
			if (obj.GetType() != this.GetType()) return false;
			return Equals((PageInfoProvider) obj);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				// Example: index 0, count 2, words 5 gives (0*397)^2 = 2, then (2*397)^5 = 799;
				// unchecked lets the products wrap on large counts.
				int hashCode = PageIndex;
				hashCode = (hashCode*397) ^ PageCount;
				hashCode = (hashCode*397) ^ WordCount;
				return hashCode;
			}
		}
	}
}

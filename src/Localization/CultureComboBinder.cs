/*
 * Ties a DevExpress bar edit item, whose editor is a combo box, to a list of cultures, with each
 * entry and the selected value held as a CultureKey. The constructor hooks the item's
 * EditValueChanged and re-raises it as this binder's own event, so subscribers hear of user picks
 * and SelectedCulture writes alike. PopulateCultures fills the list, and SelectedCulture converts
 * between CultureInfo and the stored key.
 */
using System;
using System.ComponentModel;
using System.Threading;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using System.Globalization;
using HelperUtilities;
using Globalization;
using Licensing6;
namespace Localization
{
	[LicenseProvider(typeof(CipherLicenseProvider))]
	internal class CultureComboBinder
	{
		private readonly BarEditItem editItem;
		/// <summary>
		/// Backing delegate for EditValueChanged; the accessors below replace it atomically rather
		/// than under a lock.
		/// </summary>
		private EventHandler editValueChanged;
		public event EventHandler EditValueChanged
		{
			add
			{
				// Lock-free add: combine with a snapshot and publish only if the field still holds
				// that snapshot; if another thread changed it first, the loop retries with the
				// newer value.
				EventHandler current = this.editValueChanged;
				EventHandler previous;
				do
				{
					previous = current;
					EventHandler updated = (EventHandler)Delegate.Combine(previous, value);
					current = Interlocked.CompareExchange<EventHandler>(ref this.editValueChanged, updated, previous);
				}
				while (current != previous);
			}
			remove
			{
				EventHandler current = this.editValueChanged;
				EventHandler previous;
				do
				{
					previous = current;
					EventHandler updated = (EventHandler)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange<EventHandler>(ref this.editValueChanged, updated, previous);
				}
				while (current != previous);
			}
		}
		private void OnEditValueChanged(EventArgs e)
		{
			// Reading into a local means a concurrent removal between the null check and the call
			// cannot leave a null to invoke.
			EventHandler eventHandler = this.editValueChanged;
			if (eventHandler != null)
			{
				eventHandler(this, e);
			}
		}
		public CultureComboBinder(BarEditItem editItem)
		{
			this.editItem = editItem;
			// Subscribed once here and never removed.
			this.SubscribeToEditItem();
		}
		internal CultureInfo SelectedCulture
		{
			get
			{
				// Expects EditValue to hold a CultureKey, as written by the setter or chosen from
				// the list.
				CultureKey cultureKey = (CultureKey)this.editItem.EditValue;
				return cultureKey.GetCulture();
			}
			set
			{
				CultureKey cultureKey = new CultureKey(value);
				this.editItem.EditValue = cultureKey;
			}
		}
		private void SubscribeToEditItem()
		{
			this.editItem.EditValueChanged += new EventHandler(this.EditItem_EditValueChanged);
		}
		private void EditItem_EditValueChanged(object sender, EventArgs e)
		{
			this.OnEditValueChanged(e);
		}
		private RepositoryItemComboBox GetComboBox()
		{
			// Requires the item's editor to be a RepositoryItemComboBox, or the cast throws
			// InvalidCastException.
			return (RepositoryItemComboBox)this.editItem.Edit;
		}
		public void PopulateCultures()
		{
			RepositoryItemComboBox repositoryItemComboBox = this.GetComboBox();
			repositoryItemComboBox.Items.BeginUpdate();
			// Clearing first makes repeated calls replace the list rather than append to it;
			// BeginUpdate and EndUpdate batch the refresh.
			repositoryItemComboBox.Items.Clear();
			// List order follows whatever order this helper returns.
			CultureInfo[] cultures = AppHelpers.GetSortedCultures();
			for (int i = 0; i < cultures.Length; i++)
			{
				CultureInfo culture = cultures[i];
				CultureKey cultureKey = new CultureKey(culture);
				repositoryItemComboBox.Items.Add(cultureKey);
			}
			repositoryItemComboBox.Items.EndUpdate();
		}
	}
}

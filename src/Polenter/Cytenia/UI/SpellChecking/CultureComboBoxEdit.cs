/*
 * Shows a DevExpress drop-down of cultures, each wrapped in a CultureKey, and lets the caller read
 * or set the chosen CultureInfo. License checks run in the static and instance constructors before
 * the control is used. FillCultures must run before the selection methods, since they work only on
 * the items it adds.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Globalization;
using HelperUtilities;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace Polenter.Cytenia.UI.SpellChecking
{
    /// <summary>
    /// ComboBox, die die verschiedenen Sprachen anzeigt. 
    /// </summary>
    [LicenseProvider(typeof(Licensing6.CipherLicenseProvider))]
    public partial class CultureComboBoxEdit: ComboBoxEdit 
    {
        #region Konstruktor 
        static CultureComboBoxEdit()
        {
            // Runs once per type, before the first instance; a failed validation throws and stops
            // construction.
            LicenseManager.Validate(typeof(CultureComboBoxEdit));
        }

        public CultureComboBoxEdit()
        {
            InitializeComboRuntime();
            // The user can only pick listed cultures and cannot type free text.
            Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            Properties.DropDownRows = 15;
        }
        #endregion 

        #region Eigenschaften - öffentlich
        /// <summary>
        /// Gibt die ausgewählte Sprache zurück.
        /// </summary>
        internal System.Globalization.CultureInfo GetSelectedCulture()
        {
            // Assumes every item is a CultureKey; with nothing selected, the cast yields null and
            // the GetCulture call throws.
            return ((CultureKey)this.SelectedItem).GetCulture();
        }

        /// <summary>
        /// Legt die ausgewählte Sprache fest.
        /// </summary>
        internal void SetSelectedCulture(System.Globalization.CultureInfo value)
        {
            // A culture not in the list yields -1.
            SelectedIndex=FindCultureIndex(value); 
        }
        #endregion

        #region Eigenschaften - private
        private int FindCultureIndex(CultureInfo culture)
        {
            int index = 0;
            // The counter follows the item order, so it matches SelectedIndex: a match on the
            // third item returns 2.
            foreach (CultureKey key in this.Properties.Items)
            {
                if (key.GetCulture().Equals(culture))
                    return index;
                index++;
            }
            return -1;
        }

        internal static void InitializeComboRuntime()
        {
            Bootstrap2.LicenseChecker.Initialize();
        }
        #endregion 
        #region öffentliche Methoden

        /// <summary>
        /// Liest alle Kulturinformationen und stellt sie in der ComboBox dar.
        /// </summary>
        public void FillCultures()
        {
            this.BeginUpdate();
            // Clearing first keeps repeated calls from duplicating items; Begin/EndUpdate batch
            // the changes into one redraw.
            this.Properties.Items.Clear();
            CultureInfo[] cultures = AppHelpers.GetSortedCultures(); 
            foreach (CultureInfo culture in cultures)
            {
                CultureKey key = new CultureKey(culture);
                this.Properties.Items.Add(key); 
            }
            this.EndUpdate();
        }
        #endregion 
    }
}

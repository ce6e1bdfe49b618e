/*
 * Lets the user split the dictionaries stored in the document database into an available list and
 * an active list, and returns the active dictionaries' ids. The caller sets ActiveDictionaries,
 * which fills the active list from the database. When the form is shown, the available list is
 * rebuilt as every database dictionary whose id is not active. Buttons and double-clicks then move
 * the same DictionaryItem objects between the two lists, and UpdateListBoxesMenuItems re-enables
 * the buttons after each change. After OK, the caller reads ActiveDictionaries and
 * UseAsDefaultProgramSettings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using Polenter.Cytenia.RichEdit.SpellChecking;
using ServiceLocation;

namespace Polenter.Cytenia.UI.SpellChecking
{
    /// <summary>
    /// For selecting the active spell checking dictionaries
    /// </summary>
    public partial class DictionaryListXtraForm : DevExpress.XtraEditors.XtraForm
    {


        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public DictionaryListXtraForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        #endregion


        #region Public Properties

        /// <summary>
        /// These dictionaries were activated before.
        /// Returns only ids of them not their names.
        /// </summary>
        public string[] ActiveDictionaries
        {
            get
            {
                // Ids come from the DictionaryInfo wrapped by each item, so the order follows the
                // active list box, not the array that was set.
                List<string> result = new List<string>();
                foreach (DictionaryItem dictionaryItem in listBoxActiveDictionaries.Items)
                {
                    result.Add(dictionaryItem.GetDictionaryInfo().Id);
                }
                return result.ToArray();
            }
            set
            { 
                listBoxActiveDictionaries.BeginUpdate();
                listBoxActiveDictionaries.Items.Clear();
                try
                {
                    // Filling is driven by the database list, not by value. Ids in value that the
                    // database lacks are dropped, and a null value leaves the active list empty.
                    // For example, a database of A, B, C with value {"c", "a"} yields A, C,
                    // because the match ignores case.
                    DictionaryInfo[] dictionaryInfos = GlobalServices.GetDocumentDatabase().GetDictionaries();
                    foreach (DictionaryInfo dictionaryInfo in dictionaryInfos)
                    {
                        if (ExistsDictionaryId(dictionaryInfo.Id, value))
                        {
                            DictionaryItem dictionaryListBoxInfo = new DictionaryItem(dictionaryInfo);
                            listBoxActiveDictionaries.Items.Add(dictionaryListBoxInfo);
                        }
                    }
                }
                finally
                {
                    listBoxActiveDictionaries.EndUpdate();
                    // The available list is rebuilt only after EndUpdate, because UpdateListBoxes
                    // reads this property's getter to exclude the ids that are now active.
                    UpdateListBoxes();
                    UpdateListBoxesMenuItems();
                }
            }
        }

        /// <summary>
        /// True if user wants to make new settings 
        /// the SpellChecker's defaults.
        /// </summary>
        public bool UseAsDefaultProgramSettings
        {
            get
            {
                // Index 1 is the second of the two resource-defined combo items. OnLoad selects
                // index 0, so this stays false unless the user changes the selection.
                return (comboBoxEditProgramSettings.SelectedIndex == 1);
            }
        }

        #endregion

        #region Private

        private bool ExistsDictionaryId(string id, string[] ids)
        {
            // A null id array means nothing matches, which is what lets the ActiveDictionaries
            // setter accept null.
            if (ids == null)
                return false;
            // Comparison uses the current culture and ignores case, so "EN" and "en" count as the
            // same id.
            StringComparer comparer = StringComparer.CurrentCultureIgnoreCase;
            return Array.Exists(ids, delegate(string dictionaryId) { return comparer.Compare(id, dictionaryId) == 0; });
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Handlers are attached here rather than in the constructor, so setting
            // ActiveDictionaries before the form loads runs no click or selection handlers.
            WireEvents();
            InitializeProgramSettingsSelection();
        }

        private void WireEvents()
        {
            simpleButtonActivate.Click += buttonActivate_Click;
            simpleButtonDeactivate.Click += buttonDeactivate_Click;
            simpleButtonExportDictionary.Click += buttonDeactivateAll_Click;
            simpleButtonImportDictionary.Click += buttonImport_Click;
            simpleButtonOk.Click += buttonOk_Click;
            listBoxDictionaries.SelectedIndexChanged += listBoxDictionaries_SelectedIndexChanged;
            listBoxDictionaries.DoubleClick += listBoxDictionaries_DoubleClick;
            listBoxActiveDictionaries.SelectedIndexChanged += listBoxActiveDictionaries_SelectedIndexChanged;
            listBoxActiveDictionaries.DoubleClick += listBoxActiveDictionaries_DoubleClick;
        }

        private void InitializeProgramSettingsSelection()
        {
            //ComboBox id = index
            comboBoxEditProgramSettings.SelectedIndex = 0;
        }


        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Refreshing here fills the available list even if the caller never set
            // ActiveDictionaries; in that case every database dictionary appears as available.
            UpdateListBoxes();
            UpdateListBoxesMenuItems();
        }

        /// <summary>
        /// Updates the dictionary listBoxes
        /// </summary>
        void UpdateListBoxes()
        {
            // update defaultlistBox
            listBoxDictionaries.BeginUpdate();
            // Only the available list is rebuilt, with new DictionaryItem objects; the active list
            // and its items are left as they are.
            listBoxDictionaries.Items.Clear();
            try
            {
                string[] activeItems=ActiveDictionaries;
                DictionaryInfo[] dictionaryInfos = GlobalServices.GetDocumentDatabase().GetDictionaries();
                foreach (DictionaryInfo dictionaryInfo in dictionaryInfos)
                {
                    // Example: a database of A, B, C with B active gives an available list of A
                    // and C.
                    if (!ExistsDictionaryId(dictionaryInfo.Id,activeItems))
                    {
                        DictionaryItem info = new DictionaryItem(dictionaryInfo);
                        listBoxDictionaries.Items.Add(info);
                    }
                }
            }
            finally
            {
                listBoxDictionaries.EndUpdate();
            }
        }

        private void listBoxActiveDictionaries_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateListBoxesMenuItems();
        }

        private void listBoxDictionaries_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateListBoxesMenuItems();
        }

        /// <summary>
        /// Update state of the buttons 
        /// </summary>
        void UpdateListBoxesMenuItems()
        {
            simpleButtonActivate.Enabled = (listBoxDictionaries.SelectedItem != null);
            simpleButtonDeactivate.Enabled = (listBoxActiveDictionaries.SelectedItem != null);
            // The export button is wired to buttonDeactivateAll_Click, so it is enabled only when
            // there is at least one active item to move back.
            simpleButtonExportDictionary.Enabled = (listBoxActiveDictionaries.Items.Count > 0);
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Setting DialogResult ends the modal dialog with OK. The Close button ends it with
            // Cancel through its designer-set DialogResult.
            DialogResult = DialogResult.OK;
        }

        void buttonImport_Click(object sender, EventArgs e)
        {
            ImportDictionaryXtraForm form = new ImportDictionaryXtraForm();
            try
            {
                // The lists refresh on each successful import while the import dialog is still
                // open, so newly imported dictionaries appear as available. They refresh again
                // after it closes.
                form.ImportSuccessfull += delegate
                                              {
                                                  UpdateListBoxes();
                                                  UpdateListBoxesMenuItems();
                                              };

                form.ShowDialog();
                UpdateListBoxes();
                UpdateListBoxesMenuItems();
            }
            finally
            {
                // Disposing in finally releases the import form even if ShowDialog or a refresh
                // throws.
                form.Dispose();
            }


        }

        private void buttonDeactivateAll_Click(object sender, EventArgs e)
        {
            // The loop only adds to the other list, and the active list is cleared after the loop,
            // so the collection being enumerated is never changed mid-loop.
            foreach (object o in listBoxActiveDictionaries.Items)
            {
                listBoxDictionaries.Items.Add(o);
            }
            listBoxDictionaries.SortOrder = SortOrder.Ascending;
            // Selecting index 0 is safe from the button, because the button is enabled only when
            // the active list had items, so the available list is non-empty here.
            listBoxDictionaries.SelectedIndex = 0;
            listBoxActiveDictionaries.Items.Clear();
            UpdateListBoxesMenuItems();
        }

        private void buttonActivate_Click(object sender, EventArgs e)
        {
            OnActivate();
        }

        private void buttonDeactivate_Click(object sender, EventArgs e)
        {
            OnDeactivate();
        }


        private void OnDeactivate()
        {
            // A null selection returns early, which also covers a double-click on an empty area of
            // the list.
            object item = listBoxActiveDictionaries.SelectedItem;
            if (item == null)
            {
                return;
            }
            // The same item object moves to the other list, so the ActiveDictionaries getter still
            // reaches its DictionaryInfo. It is added and selected before being removed from the
            // source list.
            listBoxDictionaries.Items.Add(item);
            listBoxDictionaries.SortOrder = SortOrder.Ascending;
            listBoxDictionaries.SelectedItem = item;
            listBoxActiveDictionaries.Items.Remove(item);
            UpdateListBoxesMenuItems();
        }

        private void OnActivate()
        {
            object item = listBoxDictionaries.SelectedItem;
            if (item == null)
            {
                return;
            }
            // This mirrors OnDeactivate in the other direction, and the moved item stays selected
            // in the active list.
            listBoxActiveDictionaries.Items.Add(item);
            listBoxActiveDictionaries.SortOrder = SortOrder.Ascending;
            listBoxActiveDictionaries.SelectedItem = item;
            listBoxDictionaries.Items.Remove(item);
            UpdateListBoxesMenuItems();
        }

        private void listBoxActiveDictionaries_DoubleClick(object sender, EventArgs e)
        {
            OnDeactivate();
        }

        private void listBoxDictionaries_DoubleClick(object sender, EventArgs e)
        {
            OnActivate();
        }

        #endregion

        #region Nested types

        /// <summary>
        /// Shows a dictionary in a list box by its name
        /// </summary>
        private class DictionaryItem
        {
            /// <summary>
            /// The wrapped info supplies Id to the ActiveDictionaries getter and Name for display.
            /// </summary>
            private readonly DictionaryInfo dictionaryInfo;

            public DictionaryItem(DictionaryInfo dictionaryInfo)
            {
                this.dictionaryInfo = dictionaryInfo;
            }

            public DictionaryInfo GetDictionaryInfo()
            {
                return dictionaryInfo;
            }

            public override string ToString()
            {
                // List boxes show an item by its ToString text, so the user sees the dictionary
                // name rather than its id.
                return dictionaryInfo.Name;
            }
        }

        #endregion


    }
}

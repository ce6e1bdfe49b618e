/*
 * Edits a list of VariableDefinition rows in a grid. Initialize binds the grid to the sequence.
 * The type column picks from four type/caption pairs. Each time the display-format editor opens,
 * its choices are refilled from DocumentTools.GetDisplayFormats for the focused row's type.
 */
using System;
using Polenter.Cytenia.Data;
using Polenter.Cytenia.Tools;
using Captions=Polenter.Cytenia.Captions;
using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Grid;

namespace Polenter.Cytenia.UI.Editor.Variables
{
    public partial class VariableSchemaEditorXtraUserControl : DevExpress.XtraEditors.XtraUserControl
    {
        public VariableSchemaEditorXtraUserControl()
        {
            // This must run first, because both helpers below use gridView and
            // variableTypeLookUpEdit, which it creates.
            InitializeComponent();
            InitializeVariableFormatValues();
            InitializeVariableTypeValues();
        }

        public VariableDefinition CurrentVariable
        {
            // Casts the focused row to VariableDefinition; callers check for null, as the
            // ShownEditor handler does.
            get { return (VariableDefinition)gridView.GetFocusedRow(); }
        }

        private void InitializeVariableTypeValues()
        {
            var variableTypes = new List<VariableTypeMapping>();
            variableTypes.Add(new VariableTypeMapping(VariableType.String, Captions.VariableType_Text));
            variableTypes.Add(new VariableTypeMapping(VariableType.Date, Captions.VariableType_Date));
            variableTypes.Add(new VariableTypeMapping(VariableType.Time, Captions.VariableType_Time));
            variableTypes.Add(new VariableTypeMapping(VariableType.Number, Captions.VariableType_Number));
            // The lookup writes the chosen mapping's Type into the row's Type field and shows its
            // Description.
            variableTypeLookUpEdit.DisplayMember = "Description";
            variableTypeLookUpEdit.ValueMember = "Type";
            variableTypeLookUpEdit.DataSource = variableTypes;
        }

        private void InitializeVariableFormatValues()
        {
            gridView.ShownEditor += VariableSchemaEditorXtraUserControl_ShownEditor;
        }

        /// <summary>
        /// The items are rebuilt on every opening because the format list depends on the row's
        /// current type. For example, after a row is switched to Date, the next opening lists the
        /// Date formats.
        /// </summary>
        private void VariableSchemaEditorXtraUserControl_ShownEditor(object sender, EventArgs e)
        {
            var view = (GridView)sender;
            var comboBox = view.ActiveEditor as DevExpress.XtraEditors.ComboBoxEdit;
            // Editors of other columns are left untouched.
            if (view.FocusedColumn.FieldName != "DisplayFormat") return;
            if (comboBox != null)
            {
                var variable = CurrentVariable;
                if (variable != null)
                {
                    var variableType = variable.Type;
                    var displayFormats = DocumentTools.GetDisplayFormats(variableType);
                    comboBox.Properties.BeginUpdate();
                    comboBox.Properties.Items.Clear();
                    comboBox.Properties.Items.AddRange(displayFormats);
                    // With no formats for the type, the combo stays visible but cannot be edited.
                    comboBox.Properties.ReadOnly = displayFormats.Length == 0;
                    comboBox.Properties.EndUpdate();
                }
            }
        }
        

        public class VariableTypeMapping
        {
            public VariableTypeMapping(VariableType type, string description)
            {
                Type = type;
                Description = description;
            }
            
            public Polenter.Cytenia.Data.VariableType Type { get; set; }
            public string Description { get; set; }
            
            /// <summary>
            /// Makes the mapping show its caption wherever it is turned into text.
            /// </summary>
            public override string ToString() { return Description; }
        }

        public void Initialize(IEnumerable<VariableDefinition> variables)
        {
            // The columns bind to each row's Name, Type, DisplayFormat and Description.
            gridControl.DataSource = variables;
        }


    }
}

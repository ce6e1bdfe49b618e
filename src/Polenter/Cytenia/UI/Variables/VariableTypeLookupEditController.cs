/*
 * Binds a DevExpress LookUpEdit to a fixed list of four variable types, each paired with a
 * localized caption, so the editor shows captions while its EditValue holds the VariableType. The
 * VariableType property reads and writes that EditValue directly, and each EditValue change is
 * re-raised as VariableTypeChanged with this controller as sender.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using Polenter.Cytenia.Data;

namespace Polenter.Cytenia.UI.Variables
{
    /// <summary>
    /// Bidirectional mapping of a variable type to LookupEdit
    /// </summary>
    public class VariableTypeLookupEditController
    {
        private readonly LookUpEdit _dataTypeLookUpEdit;

        public class VariableTypeMapping
        {
            public VariableTypeMapping(VariableType type, string description)
            {
                Type = type;
                Description = description;
            }

            public VariableType Type { get; set; }

            public string Description { get; set; }

            /// <summary>
            /// Returning the caption makes a mapping show as its caption wherever it is turned into
            /// text.
            /// </summary>
            public override string ToString() { return Description; }
        }

        public VariableTypeLookupEditController(LookUpEdit edit)
        {
            _dataTypeLookUpEdit = edit;

            var mappings = new List<VariableTypeMapping>
                               {
                                   new VariableTypeMapping(VariableType.String, Captions.VariableType_Text),
                                   new VariableTypeMapping(VariableType.Date, Captions.VariableType_Date),
                                   new VariableTypeMapping(VariableType.Time, Captions.VariableType_Time),
                                   new VariableTypeMapping(VariableType.Number, Captions.VariableType_Number)
                               };

            // These member names must match the VariableTypeMapping properties, so renaming Type
            // or Description changes what the editor binds to.
            edit.Properties.ValueMember = "Type";
            edit.Properties.DisplayMember = "Description";
            edit.Properties.DataSource = mappings;

            SetupEvents();
        }

        public VariableType VariableType
        {
            // Unboxing requires EditValue to hold a VariableType, so a null EditValue makes this
            // cast throw.
            get { return (VariableType) _dataTypeLookUpEdit.EditValue; }
            set { _dataTypeLookUpEdit.EditValue = value; }
        }

        #region VariableTypeChanged event

        public event EventHandler VariableTypeChanged;

        private void SetupEvents()
        {
            _dataTypeLookUpEdit.EditValueChanged += VariableTypeLookupEditControllerChanged;
        }

        private void VariableTypeLookupEditControllerChanged(object sender, EventArgs e)
        {
            RaiseVariableTypeChaned(e);
        }

        private void RaiseVariableTypeChaned(EventArgs e)
        {
            // Copying the delegate to a local means a handler removed between the null check and
            // the call cannot cause a null invocation.
            var invocationList = VariableTypeChanged;
            if (invocationList != null) invocationList(this, e);
        }

        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using EditorFactories;
using Polenter.Cytenia.Data;

namespace Polenter.Cytenia.UI.Variables
{
    /// <summary>
    /// Shows one editor per variable definition, chosen by the variable's type (EditorFactory), and
    /// writes the edited values back into the value collection on Commit.
    /// </summary>
    public class VariableValuesEditorXtraUserControl : XtraUserControl
    {
        private readonly List<KeyValuePair<VariableDefinition, Control>> editors = new List<KeyValuePair<VariableDefinition, Control>>();
        private VariableValueCollection variableValues;

        public VariableValuesEditorXtraUserControl()
        {
            AutoScroll = true;
        }

        public void Initialize(VariableValueCollection values, VariableDefinitionCollection definitions)
        {
            variableValues = values;
            editors.Clear();
            Controls.Clear();
            int top = 8;
            foreach (VariableDefinition definition in definitions)
            {
                var label = new LabelControl();
                label.Location = new Point(8, top + 3);
                label.Text = definition.Name;
                Controls.Add(label);

                Control editor = EditorFactory.CreateEditor(definition.Type);
                editor.Name = definition.Name;
                editor.Location = new Point(140, top);
                editor.Width = Math.Max(ClientSize.Width - 150, 120);
                editor.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
                if (values.Contains(definition.Name))
                {
                    SetEditValue(editor, values[definition.Name].Value);
                }
                Controls.Add(editor);
                editors.Add(new KeyValuePair<VariableDefinition, Control>(definition, editor));
                top += editor.Height + 6;
            }
        }

        /// <summary>
        /// Writes each editor's value to the value of the same name, adding the values that are
        /// missing: a DateTime for dates and times, a decimal for numbers (none when the text is no
        /// number), the text otherwise.
        /// </summary>
        public void Commit()
        {
            foreach (KeyValuePair<VariableDefinition, Control> pair in editors)
            {
                string name = pair.Key.Name;
                if (!variableValues.Contains(name))
                {
                    variableValues.Add(new VariableValue { Name = name });
                }
                variableValues[name].Value = GetEditValue(pair.Value);
            }
        }

        private static object GetEditValue(Control editor)
        {
            if (editor is DateEdit)
                return ((DateEdit)editor).EditValue;
            if (editor is TimeEdit)
                return ((TimeEdit)editor).EditValue;
            return ((TextEdit)editor).EditValue;
        }

        /// <summary>
        /// A stored value that does not fit the variable's type (the type was changed after it was
        /// entered) is not shown; the editor starts empty.
        /// </summary>
        private static void SetEditValue(Control editor, object value)
        {
            try
            {
                if (editor is DateEdit)
                    ((DateEdit)editor).EditValue = value;
                else if (editor is TimeEdit)
                    ((TimeEdit)editor).EditValue = value;
                else
                    ((TextEdit)editor).EditValue = value;
            }
            catch (InvalidCastException)
            {
            }
            catch (FormatException)
            {
            }
        }
    }
}

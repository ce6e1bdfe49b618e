// Stand-in for the spell checker's spelling dialog: one misspelt word, its suggestions, Change/Ignore/Add/Cancel.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraSpellChecker.Forms
{
    /// <summary>Closes with OK (change to <see cref="Replacement"/>), Ignore, Yes (add the word) or Cancel.</summary>
    public class SpellingForm : Form
    {
        private readonly TextBox _replacement = new TextBox();
        private readonly ListBox _suggestions = new ListBox();

        public SpellingForm(SpellingError error)
        {
            Text = "Spelling";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 240);

            var word = new Label
            {
                Text = (error.Repeated ? "Repeated word: " : "Not in dictionary: ") + error.Word,
                Location = new Point(12, 12),
                AutoSize = true
            };
            _replacement.Location = new Point(12, 40);
            _replacement.Width = 290;
            _suggestions.Location = new Point(12, 70);
            _suggestions.Size = new Size(290, 158);
            foreach (var suggestion in error.Suggestions)
                _suggestions.Items.Add(suggestion);
            if (_suggestions.Items.Count > 0)
                _suggestions.SelectedIndex = 0;
            else
                _replacement.Text = error.Repeated ? string.Empty : error.Word;
            _suggestions.SelectedIndexChanged += (sender, e) =>
            {
                if (_suggestions.SelectedItem != null)
                    _replacement.Text = (string)_suggestions.SelectedItem;
            };
            if (_suggestions.SelectedItem != null)
                _replacement.Text = (string)_suggestions.SelectedItem;
            _suggestions.DoubleClick += (sender, e) => DialogResult = DialogResult.OK;

            var change = AddButton(error.Repeated ? "Delete" : "Change", 40, DialogResult.OK);
            AddButton("Ignore", 72, DialogResult.Ignore);
            var add = AddButton("Add", 104, DialogResult.Yes);
            add.Enabled = !error.Repeated;
            var cancel = AddButton("Cancel", 200, DialogResult.Cancel);
            AcceptButton = change;
            CancelButton = cancel;
            Controls.Add(word);
            Controls.Add(_replacement);
            Controls.Add(_suggestions);
        }

        public string Replacement { get { return _replacement.Text; } }

        private Button AddButton(string text, int top, DialogResult result)
        {
            var button = new Button { Text = text, Location = new Point(314, top), Width = 94, DialogResult = result };
            Controls.Add(button);
            return button;
        }
    }
}

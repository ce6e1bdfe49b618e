/*
 * Edits a MailMergeOptions for a given context: OnLoad copies the options into the controls, and
 * OnOkClick writes them back only when OK is pressed. The format combo box and the save dialog's
 * filter are both built from the exporters list in its own order. So a combo index, a filter index
 * minus one and an index into exporters all name the same exporter. The trial note is shown only
 * when the licence is not activated.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Office.Internal;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraRichEdit;
using Licensing3;
using Polenter.Cytenia.Data;
using Polenter.Cytenia.Options.MailMerge;
using Polenter.Cytenia.Tools;

namespace Polenter.Cytenia.UI.MailMerge
{
    /// <summary>
    /// Asks how the merge is written: one file per record or all records in one document, the
    /// target file and its format, and whether each record starts on a new page. On OK the
    /// choice is written into the given options.
    /// </summary>
    public class MailMergeStartOptionsXtraForm : XtraForm
    {
        private readonly MailMergeContext context;
        private readonly MailMergeOptions options;
        private readonly List<IExporter<DocumentFormat, bool>> exporters;
        private LabelControl sourceLabel;
        private RadioButton eachRecordRadioButton;
        private RadioButton singleFileRadioButton;
        private LabelControl fileLabel;
        private ButtonEdit fileButtonEdit;
        private LabelControl formatLabel;
        private ComboBoxEdit formatComboBoxEdit;
        private CheckEdit newPageCheckEdit;
        private LabelControl trialLabel;
        private SimpleButton okButton;
        private SimpleButton cancelButton;

        public MailMergeStartOptionsXtraForm(MailMergeContext context, MailMergeOptions options, List<IExporter<DocumentFormat, bool>> exporters)
        {
            this.context = context;
            this.options = options;
            this.exporters = exporters;
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            sourceLabel.Text = string.Format("{0} ({1})", context.DataSourceName, context.TableName);
            eachRecordRadioButton.Checked = options.Mode == MailMergeMode.EachRecordInNewFile;
            singleFileRadioButton.Checked = options.Mode == MailMergeMode.AllRecordsInSingleFile;
            fileButtonEdit.Text = options.TargetFilename;
            formatComboBoxEdit.Properties.Items.AddRange(exporters.Select(exporter => (object)GetFilterText(exporter.Filter)).ToArray());
            int index = DocumentTools.GetExporterIndexByDocumentFormat(exporters, options.TargetDocumentFormat);
            // Math.Max turns a negative index from the lookup into 0, so the first format is
            // selected.
            formatComboBoxEdit.SelectedIndex = Math.Max(index, 0);
            newPageCheckEdit.Checked = options.StartEachRecordOnNewPage;
            trialLabel.Visible = !LicenseBase.GetInstance().IsActivated();
            trialLabel.Text = Sentences.MailMergeInTrialVersionGeneratesDocumentsForOnlyThreeDataRecords;
        }

        private static string GetFilterText(FileDialogFilter filter)
        {
            // Joins the description with each extension prefixed by "*". A "Text" filter with the
            // extension ".txt" gives "Text (*.txt)".
            return string.Format("{0} ({1})", filter.Description, string.Join(";", filter.Extensions.Select(extension => "*" + extension)));
        }

        private void OnFileButtonClick(object sender, ButtonPressedEventArgs e)
        {
            using (SaveFileDialog saveDialog = new SaveFileDialog())
            {
                StringBuilder filter = new StringBuilder();
                foreach (IExporter<DocumentFormat, bool> exporter in exporters)
                {
                    if (filter.Length > 0)
                        filter.Append("|");
                    // Each entry is a caption and a pattern joined by "|", and entries are joined
                    // by "|" too, as the dialog's Filter format needs. For example, "Text
                    // (*.txt)|*.txt|Rich text (*.rtf)|*.rtf".
                    filter.Append(GetFilterText(exporter.Filter)).Append("|").Append(string.Join(";", exporter.Filter.Extensions.Select(extension => "*" + extension)));
                }
                saveDialog.Filter = filter.ToString();
                // FilterIndex counts from 1 while SelectedIndex counts from 0, so combo index 2
                // opens the dialog on filter 3.
                saveDialog.FilterIndex = formatComboBoxEdit.SelectedIndex + 1;
                saveDialog.FileName = fileButtonEdit.Text;
                if (saveDialog.ShowDialog(this) != DialogResult.OK)
                    return;
                fileButtonEdit.Text = saveDialog.FileName;
                // The reverse shift moves the combo to the format whose filter the user chose in
                // the dialog.
                formatComboBoxEdit.SelectedIndex = saveDialog.FilterIndex - 1;
            }
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            options.Mode = singleFileRadioButton.Checked ? MailMergeMode.AllRecordsInSingleFile : MailMergeMode.EachRecordInNewFile;
            options.TargetFilename = fileButtonEdit.Text;
            // The combo and exporters share one order, so the selected index picks the exporter
            // whose Format is stored.
            options.TargetDocumentFormat = exporters[formatComboBoxEdit.SelectedIndex].Format;
            options.StartEachRecordOnNewPage = newPageCheckEdit.Checked;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.sourceLabel = new LabelControl();
            this.eachRecordRadioButton = new RadioButton();
            this.singleFileRadioButton = new RadioButton();
            this.fileLabel = new LabelControl();
            this.fileButtonEdit = new ButtonEdit();
            this.formatLabel = new LabelControl();
            this.formatComboBoxEdit = new ComboBoxEdit();
            this.newPageCheckEdit = new CheckEdit();
            this.trialLabel = new LabelControl();
            this.okButton = new SimpleButton();
            this.cancelButton = new SimpleButton();
            this.SuspendLayout();
            // 
            // sourceLabel
            // 
            this.sourceLabel.Location = new System.Drawing.Point(12, 12);
            this.sourceLabel.Name = "sourceLabel";
            // 
            // eachRecordRadioButton
            // 
            this.eachRecordRadioButton.Location = new System.Drawing.Point(12, 38);
            this.eachRecordRadioButton.Name = "eachRecordRadioButton";
            this.eachRecordRadioButton.Size = new System.Drawing.Size(460, 22);
            this.eachRecordRadioButton.Text = "One file for each record";
            // 
            // singleFileRadioButton
            // 
            this.singleFileRadioButton.Location = new System.Drawing.Point(12, 62);
            this.singleFileRadioButton.Name = "singleFileRadioButton";
            this.singleFileRadioButton.Size = new System.Drawing.Size(460, 22);
            this.singleFileRadioButton.Text = "All records in one document";
            // 
            // fileLabel
            // 
            this.fileLabel.Location = new System.Drawing.Point(12, 97);
            this.fileLabel.Name = "fileLabel";
            this.fileLabel.Text = "Target file:";
            // 
            // fileButtonEdit
            // 
            this.fileButtonEdit.Location = new System.Drawing.Point(100, 94);
            this.fileButtonEdit.Name = "fileButtonEdit";
            this.fileButtonEdit.Properties.Buttons.Add(new EditorButton(ButtonPredefines.Ellipsis));
            this.fileButtonEdit.Size = new System.Drawing.Size(372, 20);
            this.fileButtonEdit.ButtonClick += new ButtonPressedEventHandler(this.OnFileButtonClick);
            // 
            // formatLabel
            // 
            this.formatLabel.Location = new System.Drawing.Point(12, 127);
            this.formatLabel.Name = "formatLabel";
            this.formatLabel.Text = "Format:";
            // 
            // formatComboBoxEdit
            // 
            this.formatComboBoxEdit.Location = new System.Drawing.Point(100, 124);
            this.formatComboBoxEdit.Name = "formatComboBoxEdit";
            this.formatComboBoxEdit.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.formatComboBoxEdit.Size = new System.Drawing.Size(372, 20);
            // 
            // newPageCheckEdit
            // 
            this.newPageCheckEdit.Location = new System.Drawing.Point(100, 154);
            this.newPageCheckEdit.Name = "newPageCheckEdit";
            this.newPageCheckEdit.Properties.Caption = "Start each record on a new page";
            this.newPageCheckEdit.Size = new System.Drawing.Size(372, 20);
            // 
            // trialLabel
            // 
            this.trialLabel.Location = new System.Drawing.Point(12, 184);
            this.trialLabel.Name = "trialLabel";
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(266, 210);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(100, 28);
            this.okButton.Text = "OK";
            this.okButton.Click += new EventHandler(this.OnOkClick);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(372, 210);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(100, 28);
            this.cancelButton.Text = "Cancel";
            // 
            // MailMergeStartOptionsXtraForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(484, 250);
            this.Controls.Add(this.sourceLabel);
            this.Controls.Add(this.eachRecordRadioButton);
            this.Controls.Add(this.singleFileRadioButton);
            this.Controls.Add(this.fileLabel);
            this.Controls.Add(this.fileButtonEdit);
            this.Controls.Add(this.formatLabel);
            this.Controls.Add(this.formatComboBoxEdit);
            this.Controls.Add(this.newPageCheckEdit);
            this.Controls.Add(this.trialLabel);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MailMergeStartOptionsXtraForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Start mail merge";
            this.ResumeLayout(false);
        }
    }
}

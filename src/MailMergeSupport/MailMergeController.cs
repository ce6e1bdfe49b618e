using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Data;
using DevExpress.Office.Internal;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Internal;
using MailMerge;
using MailMergeProgress;
using MailMergeRunner;
using Polenter.Cytenia;
using Polenter.Cytenia.Data;
using Polenter.Cytenia.MailMerge;
using Polenter.Cytenia.Options;
using Polenter.Cytenia.Options.MailMerge;
using Polenter.Cytenia.Storage;
using Polenter.Cytenia.UI.Core;
using Polenter.Cytenia.UI.MailMerge;
using ServiceLocation;

namespace MailMergeSupport
{
	internal class MailMergeController
	{
		#region Felder und Eigenschaften
		private MailMergeWorker mergeWorker;

		public event EventHandler<MailProgressArgs> MergeProgressChanged;

		public event RunWorkerCompletedEventHandler MergeCompleted;

		public bool HasWorker
		{
			get { return (mergeWorker != null); }
		}

		#endregion
		#region Ereignismethoden

		private void OnProgressChanged (MailProgressArgs e)
		{
			if (MergeProgressChanged != null)
				MergeProgressChanged (this, e);
		}

		private void OnCreatingMailCompleted (RunWorkerCompletedEventArgs e)
		{
			if (MergeCompleted != null)
				MergeCompleted (this, e);
		}

		#endregion
		#region Methoden

		/// <summary>
		/// Bindet die aktuelle Schablone an die Serien-E-Mail.
		/// </summary>
		public bool ShowVariableMappingsDialog (CustomRichEditControl cytenia)
		{
			MailMergeVariableMappingsEditorXtraForm mappings = null;
			var session = CreateMapping (cytenia);
			var context = new MailMergeContext ();
			// The dialog edits a copy, so cancelling leaves the document's context untouched; only
			// OK copies the result back and marks the document modified.
			context.CopyFrom (session.MergeContext);

			mappings = new MailMergeVariableMappingsEditorXtraForm (context, session.DataSource);
			try
			{
				if (mappings.ShowDialog () == DialogResult.OK)
				{
					cytenia.GetOrCreateDocument ().MailMergeContext.CopyFrom (context);
					cytenia.Modified = true;
					return true;
				}
			}
			finally
			{
				if (mappings != null)
					mappings.Dispose ();
			}
			return false;
		}

		/// <summary>
		/// Throws rather than returns, so StartMailMerge and ShowVariableMappingsDialog stop before
		/// any dialog opens when no data source is configured.
		/// </summary>
		private static void CheckDataSource (OleDbSchemaSource source)
		{
			if (source == null)
				throw new InvalidOperationException (Sentences.DataSourceIsNotDefinedPleaseDefineDataSource);
		}

		private static bool ContainsVariableDefinitions (CustomRichEditControl cytenia)
		{
			return (cytenia.GetOrCreateDocument ().VariableDefinitions.Count > 0);
		}

		private static void CheckContainsVariableDefinitions (CustomRichEditControl cytenia)
		{
			if (ContainsVariableDefinitions (cytenia) == false)
				throw new InvalidOperationException (Sentences.NoVariablesDefinedPleaseAddVariable);
		}

		private MailMergeSession CreateMapping (CustomRichEditControl cytenia)
		{
			MailMergeContext context;
			OleDbSchemaSource source;
			string[] columns;

			// Variablen des Dokuments aktualisieren
			cytenia.GetOrCreateDocument ().UpdateVariables (cytenia.Document);
			CheckContainsVariableDefinitions (cytenia);
			context = cytenia.GetOrCreateDocument ().MailMergeContext;

			// Datenquelle für Serien-E-Mail holen
			source = MailMergeWorkflow.CreateDataSource (context);
			CheckDataSource (source);

			// Liste aus allen Spalten erstellen
			columns = source.GetColumnNames (context.TableName);

			// Exception bei leerer Spaltenliste
			if (columns.Length == 0)
				throw new InvalidOperationException (Sentences.DataSourceIsNotDefinedPleaseDefineDataSource);

			// Brings the stored mappings in line with the current variables and the column list
			// before any dialog shows them.
			MailMergeWorkflow.SyncMappings (context.Mappings, cytenia.GetOrCreateDocument ().VariableDefinitions, columns);

			var session = new MailMergeSession { MergeColumns = columns, DataSource = source, MergeContext = context };
			return session;
		}

		/// <summary>
		/// Starter der Serien-E-Mail, der den BackgroundWorker startet und die Startoption setzt.
		/// </summary>
		public void StartMailMerge (CustomRichEditControl cytenia)
		{
			// Es läuft bereits eine Serien-E-Mail
			if (GlobalServices.GetMailMergeController ().HasWorker)
				return;

			var service = cytenia.GetService<IDocumentExportManagerService> ();
			Polenter.Cytenia.Options.MailMerge.MailMergeOptions mmOptions;
			List<IExporter<DocumentFormat, bool>> exporter;

			// Exporter holen, um PDF ergänzen und Optionen aus den gespeicherten Optionen übernehmen
			exporter = service.GetExporters ();
			// PDF is added to the exporters from the service for this dialog only.
			exporter.Add (new PdfDocumentExporter ());
			// The dialog works on a copy of the stored options; the stored options are changed and
			// saved only after OK and a complete mapping.
			mmOptions = new Polenter.Cytenia.Options.MailMerge.MailMergeOptions ();
			mmOptions.CopyFrom (GlobalServices.GetOptionsStorage ().MailMerge);

			var session = CreateMapping (cytenia);

			using (var startOption = new MailMergeStartOptionsXtraForm (cytenia.GetOrCreateDocument ().MailMergeContext, mmOptions, exporter))
			{
				if (startOption.ShowDialog () != DialogResult.OK)
					return;

				// Prüfung vor Setzen der Optionen auf Leerwerte etc. wegen zu spät Exceptions im BackgroundWorker.
				if (!AllMappingsHaveColumns (session.MergeContext) && !ShowVariableMappingsDialog (cytenia))
					return;
				CheckAllMappingsHaveColumns (session.MergeContext);

				// Die Optionen zuweisen.
				var options = GlobalServices.GetOptionsStorage ().MailMerge;
				options.CopyFrom (mmOptions);
				options.Save ();
			}

			var state = new MailMergeState ();
			state.Editor = cytenia;
			state.Source = session.DataSource;
			state.Options = GlobalServices.GetOptionsStorage ().MailMerge;
			GlobalServices.GetMailMergeController ().BeginMergeAsync (state);
			GlobalServices.RaiseRefreshed (EventArgs.Empty);
		}

		/// <summary>
		/// Prüft die MailMergeContext'schen Mappings, ob sie auch mit einem Datenbankfeld belegt sind.
		/// </summary>
		/// <returns>
		/// TRUE wenn alle Mappings belegt sind, FALSE wenn keine Mappings oder Mappings ohne Spalte vorhanden sind.
		///</returns>
		private static bool AllMappingsHaveColumns (MailMergeContext context)
		{
			// True means every mapping has a column, false
			// means there are no mappings or at least one mapping has an empty column name.
			if (context.Mappings.Count == 0)
				return false;

			if (context.Mappings.Any (e => (String.IsNullOrEmpty (e.ColumnName) != false)))
				return false;

			return true;
		}

		/// <summary>
		/// Prüft die Mappings des MailMergeContext auf leere Spaltennamen
		/// </summary>
		private static void CheckAllMappingsHaveColumns (MailMergeContext context)
		{
			if (context.Mappings.Count == 0)
				throw new InvalidOperationException (Sentences.VariablesAreNotAssignedToColumns);

			if (context.Mappings.Any (e => (String.IsNullOrEmpty (e.ColumnName) != false)))
				throw new InvalidOperationException (Sentences.VariablesAreNotAssignedToColumns);
		}

		/// <summary>
		/// Allgemeiner Starter der Serien-E-Mail für den BackgroundWorker.
		/// </summary>
		public void BeginMergeAsync (MailMergeState state)
		{
			// Only one worker per runner; a second call while one is running is silently ignored.
			if (HasWorker)
				return;

			mergeWorker = new MailMergeWorker ();

			mergeWorker.WorkerReportsProgress = true;
			mergeWorker.ProgressChanged += OnWorkerProgressChanged;
			mergeWorker.RunWorkerCompleted += OnWorkerCompleted;
			mergeWorker.WorkerSupportsCancellation = true;

			mergeWorker.RunWorkerAsync (state);

		}

		void OnWorkerProgressChanged (object sender, ProgressChangedEventArgs e)
		{
			// The worker is expected to report progress with a CreatingMailProgress as user state;
			// anything else throws here.
			var state = (CreatingMailProgress)e.UserState;
			OnProgressChanged (new MailProgressArgs (state));
		}

		void OnWorkerCompleted (object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				OnCreatingMailCompleted (e);
			}
			finally
			{
				// Cleared in finally so HasWorker turns false and a new merge can start even if a
				// MergeCompleted handler throws.
				mergeWorker = null;
				GlobalServices.RaiseRefreshed (EventArgs.Empty);
			}
		}

		/// <summary>
		/// Stoppt den BackgroundWorker.
		/// </summary>
		public void CancelMerge ()
		{
			// Copied to a local because the completion handler may set the field to null in the
			// meantime.
			var worker = mergeWorker;
			if (worker != null)
			{
				worker.CancelAsync ();
			}
		}

		#endregion

		private class MailMergeSession
		{
			public OleDbSchemaSource DataSource { get; set; }

			public string[] MergeColumns { get; set; }

			public MailMergeContext MergeContext { get; set; }
		}
	}
}

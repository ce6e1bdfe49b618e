/*
 * Shows a modal WinForms/DevExpress dialog that asks what to do with a given number of documents:
 * delete only the link or delete the document itself. The caller passes the document count to the
 * constructor, shows the form, and then reads DialogResult and DeletionMode. The two choice
 * buttons both close the form with OK and record the choice in DeletionMode. The third button and
 * the Esc key close it with Cancel and leave DeletionMode unchanged. The label text comes from
 * resources and is filled with the count in OnLoad.
 */
namespace Polenter.Cytenia.UI.FileMenu.OpeningDocument
{
	/// <summary>
	/// Zur Bestätigung/Entscheidung, ob der Dokumenten-Link bzw. das Dokument selber gelöscht werden soll.
	/// </summary>
	[global::System.ComponentModel.LicenseProviderAttribute(typeof(global::Licensing6.CipherLicenseProvider))]
	public class DeleteDocumentsConfirmationXtraForm : global::DevExpress.XtraEditors.XtraForm
	{
		#region Fields

		/// <summary>
		/// Set once in the constructor. It is only used in OnLoad, as the format argument for the
		/// label text.
		/// </summary>
		private readonly int mDocumentCount;
		private global::System.ComponentModel.IContainer components;
		private global::DevExpress.XtraLayout.LayoutControl mLayoutControl;
		private global::DevExpress.XtraLayout.LayoutControlGroup mLayoutControlGroup;
		private global::DevExpress.XtraEditors.SimpleButton mOkButton;
		private global::DevExpress.XtraEditors.SimpleButton mDeleteDocumentButton;
		private global::DevExpress.XtraEditors.SimpleButton mNoDeleteButton;
		private global::DevExpress.XtraLayout.SimpleLabelItem mDocumentCountLabelItem;
		private global::DevExpress.XtraLayout.LayoutControlItem mNoDeleteLayoutItem;
		private global::DevExpress.XtraLayout.LayoutControlItem mDeleteDocumentLayoutItem;
		private global::DevExpress.XtraLayout.LayoutControlItem mOkLayoutItem;
		/// <summary>
		/// Holds the enum's default value until one of the two choice buttons is clicked. After a
		/// Cancel close it still holds that default or whatever the caller set, so callers must
		/// check DialogResult before trusting it.
		/// </summary>
		private DeleteDocumentMode mDeletionMode;

		#endregion Fields


		#region Ctor

		/// <summary>
		/// Lizenz prüfen
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static DeleteDocumentsConfirmationXtraForm ()
		{
			// LicenseManager.Validate throws a LicenseException when no valid license is granted.
			// Because it runs in the static constructor, that exception surfaces as a
			// TypeInitializationException on the first use of the type, and the type stays
			// unusable for the rest of the AppDomain.
			global::System.ComponentModel.LicenseManager.Validate(typeof(DeleteDocumentsConfirmationXtraForm));
		}

		/// <summary>
		/// Ctor
		/// </summary>
		/// <param name="documentCount">Anzahl der zu löschenden Dokumente</param>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DeleteDocumentsConfirmationXtraForm ( int documentCount )
		{
			// The order matters. The buttons subscribed to in RegisterEvents are only created by
			// InitializeComponent, so swapping these two calls would throw a
			// NullReferenceException.
			this.mDocumentCount = documentCount;
			InitializeComponent();
			RegisterEvents();
		}

		#endregion Ctor


		#region Properties

		/// <summary>
		/// Auswahl, ob der link oder das Dokument gelöscht werden soll.
		/// </summary>
		internal DeleteDocumentMode DeletionMode
		{
			// A plain accessor over mDeletionMode. The setter is internal, so callers in the
			// assembly can preset a value before showing the dialog.
			get { return this.mDeletionMode; }
			set { this.mDeletionMode = value; }
		}

		#endregion Properties


		#region Private

		#region Private - Aktionen

		/// <summary>
		/// Ereignishandler zum Behandeln von Benutzeraktionen registrieren
		/// </summary>

		private void RegisterEvents ()
		{
			// Only the two choice buttons get handlers. The third button closes the form solely
			// through its DialogResult of Cancel, which is assigned in InitializeComponent.
			this.mNoDeleteButton.Click += new global::System.EventHandler(OnNoDeleteButtonClick);
			this.mDeleteDocumentButton.Click += new global::System.EventHandler(OnDeleteButtonClick);
		}

		/// <summary>
		/// Auf den Ereignishandler "Löschen" reagieren
		/// </summary>
		/// <param name="sender">Absender des Ereignis</param>
		/// <param name="e">Info, mit welchen Daten das Ereignis ausgelöst wurde</param>

		private void OnDeleteButtonClick (
			object sender,
			global::System.EventArgs e )
		{
			// Assigning DialogResult on a modally shown form closes it. The mode is set first so
			// it is already in place when ShowDialog returns.
			this.DeletionMode = DeleteDocumentMode.DeleteDocument;
			this.DialogResult = global::System.Windows.Forms.DialogResult.OK;
		}

		/// <summary>
		/// Auf den Ereignishandler "Abbruch" reagieren
		/// </summary>
		/// <param name="sender">Absender des Ereignis</param>
		/// <param name="e">Info, mit welchen Daten das Ereignis ausgelöst wurde</param>

		private void OnNoDeleteButtonClick (
			object sender,
			global::System.EventArgs e )
		{
			// Same pattern as the delete handler, but it records DeleteLink. The dialog still ends
			// with OK, so OK alone does not tell which choice was made.
			this.DeletionMode = DeleteDocumentMode.DeleteLink;
			this.DialogResult = global::System.Windows.Forms.DialogResult.OK;
		}

		#endregion Private - Aktionen


		#region Private - GUI

		/// <summary>
		/// Dialog anzeigen
		/// </summary>
		/// <param name="e">Ereignis-Arguments</param>

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnLoad ( global::System.EventArgs e )
		{
			// Calls base.OnLoad first so Load subscribers run before the label changes. The
			// resource text is used as a composite format string. For example, with text "{0}
			// documents" and a count of 3, the label becomes "3 documents". Braces in the text
			// that are not valid placeholders make string.Format throw a FormatException.
			base.OnLoad(e);
			// Label mit Anzahl der Dokumente füllen
			this.mDocumentCountLabelItem.Text = string.Format(this.mDocumentCountLabelItem.Text, this.mDocumentCount);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dispose ( bool disposing )
		{
			// The components container is disposed only on an explicit Dispose, not on
			// finalization. Controls added to Controls are disposed by base.Dispose.
			if( disposing && ( this.components != null ) )
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>

		private void InitializeComponent ()
		{
			// Supplies the localized texts and layout values for the form and its items. The keys
			// passed to ApplyResources below must exist in the form's resource file.
			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::Polenter.Cytenia.UI.FileMenu.OpeningDocument.DeleteDocumentsConfirmationXtraForm));
			this.mLayoutControl = new global::DevExpress.XtraLayout.LayoutControl();
			this.mOkButton = new global::DevExpress.XtraEditors.SimpleButton();
			this.mDeleteDocumentButton = new global::DevExpress.XtraEditors.SimpleButton();
			this.mNoDeleteButton = new global::DevExpress.XtraEditors.SimpleButton();
			this.mLayoutControlGroup = new global::DevExpress.XtraLayout.LayoutControlGroup();
			this.mDocumentCountLabelItem = new global::DevExpress.XtraLayout.SimpleLabelItem();
			this.mNoDeleteLayoutItem = new global::DevExpress.XtraLayout.LayoutControlItem();
			this.mDeleteDocumentLayoutItem = new global::DevExpress.XtraLayout.LayoutControlItem();
			this.mOkLayoutItem = new global::DevExpress.XtraLayout.LayoutControlItem();
			((global::System.ComponentModel.ISupportInitialize)(this.mLayoutControl)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.mLayoutControlGroup)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.mDocumentCountLabelItem)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.mNoDeleteLayoutItem)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.mDeleteDocumentLayoutItem)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.mOkLayoutItem)).BeginInit();
			// Layout is suspended and every layout object is in BeginInit so that the many
			// property assignments below do not each trigger a relayout. The matching EndInit and
			// ResumeLayout calls come at the end.
			this.SuspendLayout();
			// 
			// layoutControl1
			// 
			this.mLayoutControl.Controls.Add(this.mOkButton);
			this.mLayoutControl.Controls.Add(this.mDeleteDocumentButton);
			this.mLayoutControl.Controls.Add(this.mNoDeleteButton);
			this.mOkButton.Name = "mOkButton";
			resources.ApplyResources(this.mLayoutControl, "layoutControl1");
			this.mLayoutControl.Name = "layoutControl1";
			this.mLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new global::System.Drawing.Rectangle(733, 134, 250, 350);
			this.mLayoutControl.Root = this.mLayoutControlGroup;
			// Together with CancelButton further down, this makes both a click on this button and
			// the Esc key end the dialog with Cancel, without touching DeletionMode.
			this.mOkButton.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
			this.mOkButton.StyleController = this.mLayoutControl;
			resources.ApplyResources(this.mOkButton, "mOkButton");
			// 
			// simpleButton1
			// 
			this.mDeleteDocumentButton.Name = "mDeleteDocumentButton";
			this.mDeleteDocumentButton.StyleController = this.mLayoutControl;
			resources.ApplyResources(this.mDeleteDocumentButton, "mDeleteDocumentButton");
			// 
			// simpleButton2
			// 
			this.mNoDeleteButton.Name = "mNoDeleteButton";
			this.mNoDeleteButton.StyleController = this.mLayoutControl;
			resources.ApplyResources(this.mNoDeleteButton, "mNoDeleteButton");
			// 
			// layoutControlGroup1
			// 
			resources.ApplyResources(this.mLayoutControlGroup, "layoutControlGroup1");
			this.mLayoutControlGroup.EnableIndentsWithoutBorders = global::DevExpress.Utils.DefaultBoolean.True;
			this.mLayoutControlGroup.GroupBordersVisible = false;
			// The four items are stacked vertically in the order label, link button, delete
			// button, third button. Their explicit Locations below must stay consistent with this
			// order.
			this.mLayoutControlGroup.Items.AddRange(new global::DevExpress.XtraLayout.BaseLayoutItem[] {
			this.mDocumentCountLabelItem,
			this.mNoDeleteLayoutItem,
			this.mDeleteDocumentLayoutItem,
			this.mOkLayoutItem});
			this.mLayoutControlGroup.Location = new global::System.Drawing.Point(0, 0);
			this.mLayoutControlGroup.Name = "layoutControlGroup1";
			// The item heights 17 + 56 + 56 + 83 add up to 212 and the item widths are 274, which
			// leaves 20 pixels in each direction within this 294 by 232 group.
			this.mLayoutControlGroup.Size = new global::System.Drawing.Size(294, 232);
			this.mLayoutControlGroup.TextVisible = false;
			// 
			// layoutControlItem1
			// 
			this.mDocumentCountLabelItem.AllowHotTrack = false;
			// This resource text is later used as the format string in OnLoad, so it should
			// contain the {0} placeholder for the count.
			resources.ApplyResources(this.mDocumentCountLabelItem, "ak");
			this.mDocumentCountLabelItem.Location = new global::System.Drawing.Point(0, 0);
			this.mDocumentCountLabelItem.Name = "al";
			this.mDocumentCountLabelItem.Size = new global::System.Drawing.Size(274, 17);
			this.mDocumentCountLabelItem.TextSize = new global::System.Drawing.Size(195, 13);
			// 
			// layoutControlItem2
			// 
			resources.ApplyResources(this.mNoDeleteLayoutItem, "am");
			this.mNoDeleteLayoutItem.Control = this.mNoDeleteButton;
			// The Y position 17 equals the label's height, so this item starts directly below the
			// label.
			this.mNoDeleteLayoutItem.Location = new global::System.Drawing.Point(0, 17);
			this.mNoDeleteLayoutItem.Name = "an";
			this.mNoDeleteLayoutItem.Size = new global::System.Drawing.Size(274, 56);
			// A top spacing of 30 separates each button from the item above it. The same value is
			// repeated for the other two buttons.
			this.mNoDeleteLayoutItem.Spacing = new global::DevExpress.XtraLayout.Utils.Padding(0, 0, 30, 0);
			this.mNoDeleteLayoutItem.TextSize = new global::System.Drawing.Size(0, 0);
			this.mNoDeleteLayoutItem.TextToControlDistance = 0;
			this.mNoDeleteLayoutItem.TextVisible = false;
			// 
			// layoutControlItem3
			// 
			this.mDeleteDocumentLayoutItem.Control = this.mDeleteDocumentButton;
			resources.ApplyResources(this.mDeleteDocumentLayoutItem, "layoutControlItem3");
			// The Y position 73 is 17 plus the 56-pixel height of the link button item.
			this.mDeleteDocumentLayoutItem.Location = new global::System.Drawing.Point(0, 73);
			this.mDeleteDocumentLayoutItem.Name = "ao";
			this.mDeleteDocumentLayoutItem.Size = new global::System.Drawing.Size(274, 56);
			this.mDeleteDocumentLayoutItem.Spacing = new global::DevExpress.XtraLayout.Utils.Padding(0, 0, 30, 0);
			this.mDeleteDocumentLayoutItem.TextSize = new global::System.Drawing.Size(0, 0);
			this.mDeleteDocumentLayoutItem.TextToControlDistance = 0;
			this.mDeleteDocumentLayoutItem.TextVisible = false;
			// 
			// layoutControlItem4
			// 
			this.mOkLayoutItem.Control = this.mOkButton;
			resources.ApplyResources(this.mOkLayoutItem, "layoutControlItem4");
			// The Y position 129 is 73 plus 56. This item is the last in the column.
			this.mOkLayoutItem.Location = new global::System.Drawing.Point(0, 129);
			this.mOkLayoutItem.Name = "layoutControlItem4";
			this.mOkLayoutItem.Size = new global::System.Drawing.Size(274, 83);
			this.mOkLayoutItem.Spacing = new global::DevExpress.XtraLayout.Utils.Padding(0, 0, 30, 0);
			this.mOkLayoutItem.TextSize = new global::System.Drawing.Size(0, 0);
			this.mOkLayoutItem.TextToControlDistance = 0;
			this.mOkLayoutItem.TextVisible = false;
			// 
			// LazOderLoeschenXtraForm
			// 
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			// Pressing Esc clicks this button, which sets the Cancel result.
			this.CancelButton = this.mOkButton;
			this.Controls.Add(this.mLayoutControl);
			// A fixed border and no maximize or minimize box give the dialog a fixed size. Note
			// that the ApplyResources call below can still override form properties from
			// resources.
			this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LazOderLoeschenXtraForm";
			// The form-level resources are applied after the explicit property assignments, so
			// values stored under "$this" win over those set above.
			resources.ApplyResources(this, "$this");
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			((global::System.ComponentModel.ISupportInitialize)(this.mLayoutControl)).EndInit();
			// ResumeLayout(false) re-enables layout without forcing an immediate pass. The layout
			// is then performed when the form is first shown.
			this.mLayoutControl.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)(this.mLayoutControlGroup)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.mDocumentCountLabelItem)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.mNoDeleteLayoutItem)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.mDeleteDocumentLayoutItem)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.mOkLayoutItem)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion Private - GUI

		#endregion Private
	}
}

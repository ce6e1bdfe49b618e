/*
 * Hosts three option pages (spelling, document and general program settings) as tabs under a tool
 * bar with large OK and Cancel buttons. The constructor builds every component and then wires the
 * two button handlers. EnterTab calls EnterPage on all three pages and shows the first tab. OK
 * commits the pages one after another: if any Commit throws, the error is shown, all three pages
 * are rolled back and nothing is saved. Otherwise the options storage is saved and the main ribbon
 * is refreshed. Cancel rolls back all three pages and refreshes the ribbon without saving.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Navigation;
using ServiceLocation;
using Polenter.Cytenia.Options;
using Polenter.Cytenia.UI.FileMenu.Options;
using Polenter.Serialization.Core;
using Polenter.Cytenia.UI;
using Polenter.Serialization;

namespace Polenter.Cytenia.UI.FileMenu {
    /// <summary>
    /// Implements ITabNavigator through EnterTab, which prepares all three pages before the panel
    /// is shown.
    /// </summary>
    public class OptionsXtraUserControl : XtraUserControl, ITabNavigator {
        #region Bausteine
        /// <summary>
        /// Owns the bar manager, which is created with this container, so Dispose releases the
        /// manager together with the container.
        /// </summary>
        IContainer components;

        BarManager barManager;
        Bar statusBar;
        Bar menuBar;
        Bar toolBar;
        BarDockControl barDockControlTop;
        BarDockControl barDockControlBottom;
        BarDockControl barDockControlLeft;
        BarDockControl barDockControlRight;
        BarLargeButtonItem buttonOk;
        BarLargeButtonItem buttonCancel;
        XtraTabControl tabControl;
        XtraTabPage tabPageSpelling;
        SpellingOptionsUserControl spellingOptionsUserControl;
        XtraTabPage tabPageProgram;
        GeneralProgramOptionsXtraUserControl generalProgramOptionsXtraUserControl;
        XtraTabPage tabPageDocument;
        DocumentOptionsXtraUserControl documentOptionsXtraUserControl;
        #endregion

        /// <summary>
        /// Disposes the components container first, then lets the base class dispose the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Erzeugt die Komponenten
        /// macht die Initialisierung der Komponenten (also alle Eigenschaften
        /// und Angezeigte Elemente)
        /// </summary>
        private void InitializeComponents() {
            #region Bausteine erzeugen
            // Reads the localized layout values by key, such as "statusBar" or "xtraTabControl",
            // so each key must match an entry in this control's resources.
            var resources = new ComponentResourceManager(typeof(OptionsXtraUserControl));
            components = new Container();
            barManager = new BarManager(components);
            statusBar = new Bar();
            menuBar = new Bar();
            toolBar = new Bar();
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            buttonOk = new BarLargeButtonItem();
            buttonCancel = new BarLargeButtonItem();
            tabControl = new XtraTabControl();
            tabPageSpelling = new XtraTabPage();
            spellingOptionsUserControl = new SpellingOptionsUserControl();
            tabPageProgram = new XtraTabPage();
            generalProgramOptionsXtraUserControl = new GeneralProgramOptionsXtraUserControl();
            tabPageDocument = new XtraTabPage();
            documentOptionsXtraUserControl = new DocumentOptionsXtraUserControl();
            #endregion

            #region Eigenschaften der Elemente
              ((ISupportInitialize)(barManager)).BeginInit();
            ((ISupportInitialize)(tabControl)).BeginInit();
            // Layout is suspended on the tab control, each page and this control until every
            // property is set; the ResumeLayout(false) calls at the end resume it without forcing
            // an immediate layout pass.
            tabControl.SuspendLayout();
            tabPageSpelling.SuspendLayout();
            tabPageProgram.SuspendLayout();
            tabPageDocument.SuspendLayout();
            SuspendLayout();
            // 
            // barManager
            // 
            barManager.Bars.AddRange(new Bar[] { toolBar, menuBar, statusBar });
            // The four dock controls are the areas the bars dock into; they are also added to this
            // control's Controls near the end.
            barManager.DockControls.Add(barDockControlTop);
            barManager.DockControls.Add(barDockControlBottom);
            barManager.DockControls.Add(barDockControlLeft);
            barManager.DockControls.Add(barDockControlRight);
            // Attaches the bar manager to this user control as its host.
            barManager.Form = this;
            barManager.Items.AddRange(new BarItem[] { buttonOk, buttonCancel });
            barManager.MainMenu = menuBar;
            // The two items use Ids 0 and 1, so 2 is the next free Id; a new item would take Id 2
            // and need this raised to 3.
            barManager.MaxItemId = 2;
            barManager.StatusBar = statusBar;
            // 
            // statusBar
            // 
            statusBar.BarName = global::Polenter.Cytenia.UI.Resources.StatusLeisteDateiEinstellungen;
            // The status bar may dock only at the bottom edge.
            statusBar.CanDockStyle = BarCanDockStyle.Bottom;
            statusBar.DockCol = 0;
            statusBar.DockRow = 0;
            statusBar.DockStyle = BarDockStyle.Bottom;
            statusBar.OptionsBar.AllowQuickCustomization = false;
            statusBar.OptionsBar.DrawDragBorder = false;
            statusBar.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(statusBar, "statusBar");
            // 
            // menuBar
            // 
            menuBar.BarName = global::Polenter.Cytenia.UI.Resources.MenüLeistenName;
            menuBar.DockCol = 0;
            menuBar.DockRow = 0;
            menuBar.DockStyle = BarDockStyle.Top;
            menuBar.OptionsBar.MultiLine = true;
            menuBar.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(menuBar, "menuBar");
            // 
            // toolBar
            // 
            toolBar.BarName = global::Polenter.Cytenia.UI.Resources.WerkzeugLeistenName;
            toolBar.DockCol = 0;
            // Row 1 places the tool bar below the menu bar, which sits in row 0 at the top.
            toolBar.DockRow = 1;
            toolBar.DockStyle = BarDockStyle.Top;
            // OK and then Cancel are the only links on the tool bar, in that order.
            toolBar.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(buttonOk), new LinkPersistInfo(buttonCancel) });
            toolBar.OptionsBar.AllowQuickCustomization = false;
            toolBar.OptionsBar.DrawDragBorder = false;
            toolBar.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(toolBar, "toolBar");
            // 
            // barDockControlTop
            // 
            resources.ApplyResources(barDockControlTop, "barDockControlTop");
            barDockControlTop.CausesValidation = false;
            // 
            // barDockControlBottom
            // 
            resources.ApplyResources(barDockControlBottom, "barDockControlBottom");
            barDockControlBottom.CausesValidation = false;
            // 
            // barDockControlLeft
            // 
            resources.ApplyResources(barDockControlLeft, "barDockControlLeft");
            barDockControlLeft.CausesValidation = false;
            // 
            // barDockControlRight
            // 
            resources.ApplyResources(barDockControlRight, "barDockControlRight");
            barDockControlRight.CausesValidation = false;
            // 
            // buttonOk
            // 
            buttonOk.Id = 0;
            resources.ApplyResources(buttonOk, "buttonOk");
            buttonOk.LargeGlyph = Glyphs.ok_48_48_32;
            buttonOk.Name = "buttonOk";
            // 
            // buttonCancel
            // 
            buttonCancel.Id = 1;
            resources.ApplyResources(buttonCancel, "buttonCancel");
            buttonCancel.LargeGlyph = Glyphs.cancel_48_48_32;
            buttonCancel.Name = "buttonCancel";
            // 
            // xtraTabControl
            // 
            resources.ApplyResources(tabControl, "xtraTabControl");
            tabControl.Name = "tabControl";
            tabControl.SelectedTabPage = tabPageSpelling;
            // This order fixes the tab indexes: Spelling is 0, Document is 1 and Program is 2.
            tabControl.TabPages.AddRange(new XtraTabPage[] { tabPageSpelling, tabPageDocument, tabPageProgram });
            // 
            // xtraTabPageSpelling
            // 
            tabPageSpelling.Controls.Add(spellingOptionsUserControl);
            resources.ApplyResources(tabPageSpelling, "xtraTabPageSpelling");
            tabPageSpelling.Name = "xtraTabPageSpelling";
            // 
            // spellingOptionsUserControl
            // 
            resources.ApplyResources(spellingOptionsUserControl, "spellingOptionsUserControl");
            spellingOptionsUserControl.Name = "spellingOptionsUserControl";
            // 
            // xtraTabPageProgram
            // 
            tabPageProgram.Controls.Add(generalProgramOptionsXtraUserControl);
            resources.ApplyResources(tabPageProgram, "xtraTabPageProgram");
            tabPageProgram.Name = "xtraTabPageProgram";
            // 
            // generalProgramOptionsXtraUserControl
            // 
            resources.ApplyResources(generalProgramOptionsXtraUserControl, "generalProgramOptionsXtraUserControl");
            generalProgramOptionsXtraUserControl.Name = "generalProgramOptionsXtraUserControl";
            // 
            // xtraTabPageDocument
            // 
            tabPageDocument.Controls.Add(documentOptionsXtraUserControl);
            resources.ApplyResources(tabPageDocument, "xtraTabPageDocument");
            tabPageDocument.Name = "xtraTabPageDocument";
            // 
            // documentOptionsXtraUserControl
            // 
            resources.ApplyResources(documentOptionsXtraUserControl, "documentOptionsXtraUserControl");
            documentOptionsXtraUserControl.Name = "documentOptionsXtraUserControl";
            // 
            // OptionsXtraUserControl
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tabControl);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            // "$this" is the resource key for this control's own properties.
            resources.ApplyResources(this, "$this");
            Name = "OptionsXtraUserControl";
            ((ISupportInitialize)(barManager)).EndInit();
            ((ISupportInitialize)(tabControl)).EndInit();
            tabControl.ResumeLayout(false);
            tabPageSpelling.ResumeLayout(false);
            tabPageProgram.ResumeLayout(false);
            tabPageDocument.ResumeLayout(false);
            ResumeLayout(false);

            #endregion
        }

        /// <summary>
        /// InitializeComponents must run first, because CreateEventHanlders subscribes to buttons
        /// that it creates; reversing the calls would fail on null buttons.
        /// </summary>
        public OptionsXtraUserControl() {
            InitializeComponents();
            CreateEventHanlders();
        }

        /// <summary>
        /// Wähle die erste Karte aus
        /// </summary>
        public void EnterTab() {
            // EnterPage is called on every page, not only on the visible one, so all three are
            // prepared each time the panel is entered.
            spellingOptionsUserControl.EnterPage();
            documentOptionsXtraUserControl.EnterPage();
            generalProgramOptionsXtraUserControl.EnterPage();
            // Index 0 is the spelling page, so the panel always opens on spelling, whichever tab
            // was open last.
            tabControl.SelectedTabPageIndex = 0;
        }

        /// <summary>
        /// Handler der Klick-Events erzeugen
        /// </summary>
        private void CreateEventHanlders() {
            // Subscribed once, from the constructor; another call would attach the handlers twice.
            buttonCancel.ItemClick += CancelButtonClickHandler;
            buttonOk.ItemClick += OkButtonClickHandler;
        }

        private void OkButtonClickHandler(object sender, ItemClickEventArgs e) {
            try {
                // Pages commit in the order spelling, document, program; an exception stops the
                // remaining commits, so a failure in the document page leaves the program page not
                // committed.
                spellingOptionsUserControl.Commit();
                documentOptionsXtraUserControl.Commit();
                generalProgramOptionsXtraUserControl.Commit();

            } catch (Exception error) {
                // Shows only the exception message, captioned with the application's product name.
                XtraMessageBox.Show(error.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);

                #region  Übernahme abbrechen
                // All three pages are rolled back, including those that already committed and
                // those never reached. A failure in one page therefore undoes the others as well.
                spellingOptionsUserControl.Rollback();
                documentOptionsXtraUserControl.Rollback();
                generalProgramOptionsXtraUserControl.Rollback();
                #endregion
                // Leaving here skips both the save and the ribbon refresh.
                return;
            }
            // Storage is saved only after all three commits succeeded. The ribbon is then
            // refreshed so it reflects the new options.
            GlobalServices.GetOptionsStorage().Save();
            GlobalServices.GetMainRibbon().RefreshRibbonState();

        }

        private void CancelButtonClickHandler(object sender, ItemClickEventArgs e) {
            // Cancel rolls back every page and never saves the storage, but still refreshes the
            // ribbon, as OK does after a successful save.
            spellingOptionsUserControl.Rollback();
            documentOptionsXtraUserControl.Rollback();
            generalProgramOptionsXtraUserControl.Rollback();
            GlobalServices.GetMainRibbon().RefreshRibbonState();
        }

    }
}

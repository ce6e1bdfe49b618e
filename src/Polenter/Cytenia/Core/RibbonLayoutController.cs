/*
 * Saves and restores a DevExpress ribbon's layout and its toolbar layout as two XML files in the
 * application data folder. It also keeps an in-memory snapshot of the toolbar layout, taken during
 * construction, which a ribbon reset restores. The constructor turns on customization, subscribes
 * to ResetLayout and captures that snapshot before any file can be loaded. Callers then use
 * RestoreLayoutFromFile and StoreLayoutToFile, which log any exception instead of throwing.
 */
using System;
using System.IO;
using DevExpress.XtraBars.Ribbon;
using Polenter.Cytenia.Tools;

namespace Polenter.Cytenia.Core
{
    /// <summary>
    /// Reference: DevExpress sample "How to save and restore Ribbon Layout"
    /// http://www.devexpress.com/Support/Center/p/E1559.aspx
    /// </summary>
    public class RibbonLayoutController
    {
        private readonly RibbonControl _ribbonControl;
        /// <summary>
        /// Toolbar layout captured once in the constructor and read again on every reset; it lives
        /// as long as the controller.
        /// </summary>
        private MemoryStream _defaultMemoryStream;

        /// <summary>
        ///   Initializes a new instance of the <see cref="RibbonLayoutController" /> class.
        /// </summary>
        /// <param name="ribbonControl"> The ribbon control. </param>
        public RibbonLayoutController(RibbonControl ribbonControl)
        {
            _ribbonControl = ribbonControl;
            _ribbonControl.AllowCustomization = true;
            _ribbonControl.ResetLayout += ribbonControl_ResetLayout;
            // Runs inside the constructor, so the snapshot holds the toolbar as built, before any
            // saved layout is applied.
            SaveInitialLayout();
        }

        private void ribbonControl_ResetLayout(object sender, ResetLayoutEventArgs e)
        {
            RestoreInitialLayout();
        }

        /// <summary>
        ///   Restores the initial layout.
        /// </summary>
        private void RestoreInitialLayout()
        {
            // Saving or an earlier restore leaves the position at the end; without rewinding, the
            // restore would read from the end of the stream.
            _defaultMemoryStream.Seek(0, SeekOrigin.Begin);
            _ribbonControl.Toolbar.RestoreLayoutFromStream(_defaultMemoryStream);
        }

        /// <summary>
        ///   Saves the initial layout.
        /// </summary>
        private void SaveInitialLayout()
        {
            // The ribbon's default is set first, then the toolbar is written to a fresh stream.
            SaveCurrentAsDefaultLayout();
            SaveLayoutToMemoryStream();
        }

        /// <summary>
        ///   Saves the layout to memory stream.
        /// </summary>
        private void SaveLayoutToMemoryStream()
        {
            _defaultMemoryStream = new MemoryStream();
            _ribbonControl.Toolbar.SaveLayoutToStream(_defaultMemoryStream);
        }

        private void SaveCurrentAsDefaultLayout()
        {
            _ribbonControl.SetCurrentLayoutAsDefault();
        }

        /// <summary>
        ///   Restores the layout from file.
        /// </summary>
        public void RestoreLayoutFromFile()
        {
            try
            {
                // The ribbon is restored before the toolbar; if the ribbon restore throws, the
                // toolbar is left unchanged and the error is only logged.
                RestoreLayout();
                TryRestoreQuickBar();
            }
            catch (Exception exception)
            {
                Log.Default.WriteError(exception);
            }
        }

        private void TryRestoreQuickBar()
        {
            string fileName;
            string oldQuickBar = GetQuickBarFileName();
            // A missing toolbar file is not an error; the current toolbar stays as it is.
            if (File.Exists(oldQuickBar))
                fileName = oldQuickBar;
            else
                return;

            _ribbonControl.Toolbar.RestoreLayoutFromXml(fileName);
        }

        private void RestoreLayout()
        {
            string fileName = GetLayoutFileName();
            // With no saved file, as on a first run, the ribbon keeps its current layout.
            if (!File.Exists(fileName))
                return;

            _ribbonControl.RestoreLayoutFromXml(fileName);
        }

        /// <summary>
        ///   Stores the layout to file.
        /// </summary>
        public void StoreLayoutToFile()
        {
            try
            {
                // If writing the ribbon layout throws, the toolbar file is not written.
                StoreLayout();
                StoreQuickBar();
            }
            catch (Exception exception)
            {
                Log.Default.WriteError(exception);
            }
        }

        private void StoreQuickBar()
        {
            string fileName = GetQuickBarFileName();
            _ribbonControl.Toolbar.SaveLayoutToXml(fileName);
        }

        private void StoreLayout()
        {
            string fileName = GetLayoutFileName();
            _ribbonControl.SaveLayoutToXml(fileName);
        }

        private string GetLayoutFileName()
        {
            // Both file paths use this same folder and differ only in file name.
            string folder = ClientSystemTools.GetApplicationDataFolder();

            return Path.Combine(folder, "Layout.xml");
        }

        private string GetQuickBarFileName()
        {
            string folder = ClientSystemTools.GetApplicationDataFolder();

            return Path.Combine(folder, "QuickBar.xml");
        }
    }
}

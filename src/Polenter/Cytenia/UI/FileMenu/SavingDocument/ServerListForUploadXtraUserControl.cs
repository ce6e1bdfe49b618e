/*
 * An empty DevExpress user control whose designer setup only creates a component container and
 * sets font-based scaling. Dispose releases that container before the base class disposes itself.
 */
using System.ComponentModel;
using DevExpress.XtraEditors;
using System.Windows.Forms;
namespace Polenter.Cytenia.UI.FileMenu.SavingDocument
{
    public class ServerListForUploadXtraUserControl : XtraUserControl
    {
        private IContainer components;

        public ServerListForUploadXtraUserControl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
}

/*
 * Declares a DevExpress user control with no child controls, whose setup only sets font-based
 * autoscaling, an 819 by 530 size and a control name.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace Polenter.Cytenia.UI.FileMenu.OpeningDocument
{    
    public class TemplateListXtraUserControl : DevExpress.XtraEditors.XtraUserControl
    {
        private System.ComponentModel.IContainer components;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Components may be null if none were created, so the check guards the dispose call.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// SuspendLayout and ResumeLayout(false) bracket the property assignments so layout is not
        /// recalculated after each one, and false skips an immediate layout pass.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void InitializeComponent() {
            SuspendLayout();
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "TemplateListView";
            Size = new System.Drawing.Size(819, 530);
            ResumeLayout(false);
        }
    }
}

/*
 * Shows a splash screen with a marquee progress bar, two labels, two pictures and a version label,
 * with most sizes and texts applied from the resource manager. When it loads, it fills the version
 * label with this assembly's version, formatted as full or trial according to the system options,
 * and logs it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;
using Polenter.Cytenia.Options;
using Polenter.Cytenia.Properties;

namespace Polenter.Cytenia
{
    public class CyteniaSplashScreen : SplashScreen
    {
        private IContainer components;
        private MarqueeProgressBarControl marqueeProgressBarControl1;
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        private PictureEdit pictureEdit1;
        private PictureEdit pictureEdit2;
        private LabelControl versionLabelControl;

        public CyteniaSplashScreen()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Frees the designer container only on an explicit dispose, not from the finalizer
            // path.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(CyteniaSplashScreen));
            marqueeProgressBarControl1 = new MarqueeProgressBarControl();
            labelControl1 = new LabelControl();
            labelControl2 = new LabelControl();
            versionLabelControl = new LabelControl();
            pictureEdit2 = new PictureEdit();
            pictureEdit1 = new PictureEdit();
            ((ISupportInitialize)marqueeProgressBarControl1.Properties).BeginInit();
            ((ISupportInitialize)pictureEdit2.Properties).BeginInit();
            ((ISupportInitialize)pictureEdit1.Properties).BeginInit();
            SuspendLayout();
            // 
            // marqueeProgressBarControl1
            // 
            resources.ApplyResources(marqueeProgressBarControl1, "marqueeProgressBarControl1");
            marqueeProgressBarControl1.Name = "marqueeProgressBarControl1";
            marqueeProgressBarControl1.Properties.LookAndFeel.SkinName = "Office 2010 Blue";
            marqueeProgressBarControl1.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            // 
            // labelControl1
            // 
            labelControl1.BorderStyle = BorderStyles.NoBorder;
            resources.ApplyResources(labelControl1, "labelControl1");
            labelControl1.Name = "labelControl1";
            // 
            // labelControl2
            // 
            resources.ApplyResources(labelControl2, "labelControl2");
            labelControl2.Name = "labelControl2";
            // 
            // versionLabelControl
            // 
            resources.ApplyResources(versionLabelControl, "versionLabelControl");
            versionLabelControl.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            versionLabelControl.Name = "versionLabelControl";
            // 
            // pictureEdit2
            // 
            pictureEdit2.EditValue = Resources.Cytenia_214x80;
            resources.ApplyResources(pictureEdit2, "pictureEdit2");
            pictureEdit2.Name = "pictureEdit2";
            pictureEdit2.Properties.AllowFocused = false;
            pictureEdit2.Properties.Appearance.BackColor = (Color)resources.GetObject("pictureEdit2.Properties.Appearance.BackColor");
            pictureEdit2.Properties.Appearance.Options.UseBackColor = true;
            pictureEdit2.Properties.BorderStyle = BorderStyles.NoBorder;
            pictureEdit2.Properties.ShowMenu = false;
            // 
            // pictureEdit1
            // 
            resources.ApplyResources(pictureEdit1, "pictureEdit1");
            pictureEdit1.EditValue = Resources.polenter_text_029;
            pictureEdit1.Name = "pictureEdit1";
            pictureEdit1.Properties.AllowFocused = false;
            pictureEdit1.Properties.Appearance.BackColor = (Color)resources.GetObject("pictureEdit1.Properties.Appearance.BackColor");
            pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            pictureEdit1.Properties.BorderStyle = BorderStyles.NoBorder;
            pictureEdit1.Properties.ShowMenu = false;
            // 
            // CyteniaSplashScreen
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pictureEdit2);
            Controls.Add(pictureEdit1);
            Controls.Add(versionLabelControl);
            Controls.Add(labelControl2);
            Controls.Add(labelControl1);
            Controls.Add(marqueeProgressBarControl1);
            Name = "CyteniaSplashScreen";
            ((ISupportInitialize)marqueeProgressBarControl1.Properties).EndInit();
            ((ISupportInitialize)pictureEdit2.Properties).EndInit();
            ((ISupportInitialize)pictureEdit1.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #region Overrides

        /// <summary>
        /// Every command goes straight to the base splash screen; none is handled here.
        /// </summary>
        public override void ProcessCommand(Enum cmd, object arg)
        {
            base.ProcessCommand(cmd, arg);
        }

        #endregion

        protected override void OnLoad(EventArgs e)
        {
            Log.Default.WriteCallingMethod("=>", TraceEventType.Information);
            base.OnLoad(e);
            // The version comes from the assembly containing this class.
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            string text;
            // Both format strings take the version as their only argument.
            if (CyteniaProgram.Options.System.IsFullVersionEnabled)
            {
                text = string.Format(Resources.Version0Full, version);
            }
            else
            {
                text = string.Format(Resources.Version0Trial, version);
            }
            Log.Default.WriteInfo(text);
            versionLabelControl.Text = text;
            Log.Default.WriteCallingMethod("<=", TraceEventType.Information);
        }

    }
}

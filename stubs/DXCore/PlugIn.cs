// A plain stand-in of DXCore's plug-in and options page bases, and of the options dialog in
// which the host shows a page.
namespace DevExpress.CodeRush.PlugInCore
{
    using System;
    using System.Windows.Forms;

    /// <summary>The host creates the plug-in, then calls InitializePlugIn; FinalizePlugIn on unload.</summary>
    public class StandardPlugIn
    {
        public virtual void InitializePlugIn() { }
        public virtual void FinalizePlugIn() { }
    }

    public class OptionsPage : UserControl
    {
        public event EventHandler PreparePage;
        public event EventHandler CommitChanges;
        public event EventHandler RestoreDefaults;

        public void RaisePreparePage() { PreparePage?.Invoke(this, EventArgs.Empty); }
        public void RaiseCommitChanges() { CommitChanges?.Invoke(this, EventArgs.Empty); }
        public void RaiseRestoreDefaults() { RestoreDefaults?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>Shows one options page with OK, Cancel and Restore defaults.</summary>
    public class OptionsDialog : Form
    {
        public OptionsDialog(OptionsPage page)
        {
            Text = "Options";
            Size = new System.Drawing.Size(800, 680);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button restore = new Button { Text = "Restore defaults", AutoSize = true };
            ok.Click += delegate { page.RaiseCommitChanges(); };
            restore.Click += delegate { page.RaiseRestoreDefaults(); };
            buttons.Controls.AddRange(new Control[] { cancel, ok, restore });
            page.Dock = DockStyle.Fill;
            Controls.Add(page);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            Load += delegate { page.RaisePreparePage(); };
        }
    }
}

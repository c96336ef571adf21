namespace Jalmera.Galritix.DXCore.CodeStyleEnforcer
{
    partial class ImplementationOptions
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.m_InterfaceImplementation = new System.Windows.Forms.GroupBox();
            this.m_Implicit = new System.Windows.Forms.CheckBox();
            this.m_Explicit = new System.Windows.Forms.CheckBox();
            this.m_InterfaceImplementation.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_InterfaceImplementation
            // 
            this.m_InterfaceImplementation.Controls.Add(this.m_Implicit);
            this.m_InterfaceImplementation.Controls.Add(this.m_Explicit);
            this.m_InterfaceImplementation.Location = new System.Drawing.Point(3, 3);
            this.m_InterfaceImplementation.Name = "m_InterfaceImplementation";
            this.m_InterfaceImplementation.Size = new System.Drawing.Size(156, 92);
            this.m_InterfaceImplementation.TabIndex = 3;
            this.m_InterfaceImplementation.TabStop = false;
            this.m_InterfaceImplementation.Text = "Interface Implementation";
            // 
            // m_Implicit
            // 
            this.m_Implicit.AutoSize = true;
            this.m_Implicit.Location = new System.Drawing.Point(20, 30);
            this.m_Implicit.Name = "m_Implicit";
            this.m_Implicit.Size = new System.Drawing.Size(58, 17);
            this.m_Implicit.TabIndex = 0;
            this.m_Implicit.Text = "Implicit";
            this.m_Implicit.UseVisualStyleBackColor = true;
            // 
            // m_Explicit
            // 
            this.m_Explicit.AutoSize = true;
            this.m_Explicit.Location = new System.Drawing.Point(20, 53);
            this.m_Explicit.Name = "m_Explicit";
            this.m_Explicit.Size = new System.Drawing.Size(59, 17);
            this.m_Explicit.TabIndex = 1;
            this.m_Explicit.Text = "Explicit";
            this.m_Explicit.UseVisualStyleBackColor = true;
            // 
            // ImplementationOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_InterfaceImplementation);
            this.Name = "ImplementationOptions";
            this.Size = new System.Drawing.Size(213, 178);
            this.m_InterfaceImplementation.ResumeLayout(false);
            this.m_InterfaceImplementation.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.GroupBox m_InterfaceImplementation;
        private System.Windows.Forms.CheckBox m_Implicit;
        private System.Windows.Forms.CheckBox m_Explicit;
    }
}

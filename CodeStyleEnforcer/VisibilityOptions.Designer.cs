using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalmera.Galritix.DXCore.CodeStyleEnforcer
{
	public partial class VisibilityOptions : UserControl, IOptions
	{
		/// <summary>
		/// Designer-owned container; released in Dispose(bool).
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Only managed components go when disposing is true; the base class then releases the
			// control.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_AllowedVisibilityLabel = new System.Windows.Forms.Label();
			this.m_VisibilityTree = new System.Windows.Forms.TreeView();
			this.SuspendLayout();
			// 
			// m_AllowedVisibilityLabel
			// 
			this.m_AllowedVisibilityLabel.AutoSize = true;
			this.m_AllowedVisibilityLabel.Location = new System.Drawing.Point(0, 0);
			this.m_AllowedVisibilityLabel.Name = "m_AllowedVisibilityLabel";
			this.m_AllowedVisibilityLabel.Size = new System.Drawing.Size(86, 13);
			this.m_AllowedVisibilityLabel.TabIndex = 12;
			this.m_AllowedVisibilityLabel.Text = "Allowed Visibility:";
			// 
			// m_VisibilityTree
			// 
			this.m_VisibilityTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.m_VisibilityTree.CheckBoxes = true;
			this.m_VisibilityTree.Location = new System.Drawing.Point(3, 16);
			this.m_VisibilityTree.Name = "m_VisibilityTree";
			this.m_VisibilityTree.ShowNodeToolTips = true;
			this.m_VisibilityTree.Size = new System.Drawing.Size(228, 316);
			this.m_VisibilityTree.TabIndex = 11;
			this.m_VisibilityTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.OnAfterCheck);
			// 
			// VisibilityOptions
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_AllowedVisibilityLabel);
			this.Controls.Add(this.m_VisibilityTree);
			this.Name = "VisibilityOptions";
			this.Size = new System.Drawing.Size(234, 335);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label m_AllowedVisibilityLabel;
		private System.Windows.Forms.TreeView m_VisibilityTree;
	}
}

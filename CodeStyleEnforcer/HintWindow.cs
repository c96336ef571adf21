using System.Drawing;
using System.Windows.Forms;
using DevExpress.CodeRush.Core;

namespace Jalmera.Galritix.DXCore.CodeStyleEnforcer
{
    /// <summary>
    /// A small borderless window that shows a hint in the text view.
    /// </summary>
    public class HintWindow : Form
    {
        private Label m_HintLabel;

        public HintWindow()
        {
            m_HintLabel = new Label();
            m_HintLabel.AutoSize = true;
            m_HintLabel.Padding = new Padding(4);
            Controls.Add(m_HintLabel);

            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
            BackColor = SystemColors.Info;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
        }

        public string Hint
        {
            get { return m_HintLabel.Text; }
            set { m_HintLabel.Text = value; }
        }

        /// <summary>
        /// Places the window at the screen point, kept inside the screen that holds the point.
        /// </summary>
        public void PositionInTextView(TextView textView, Point screenPoint)
        {
            Rectangle area = Screen.FromPoint(screenPoint).WorkingArea;
            Location = new Point(System.Math.Min(screenPoint.X, area.Right - Width), System.Math.Min(screenPoint.Y, area.Bottom - Height));
        }
    }
}

/*
 * Shows one shared hint window just below a point in the editor and closes it on demand; Show
 * creates the window when none exists, and Hide discards it so the next Show starts with a new
 * one.
 */
using System.Drawing;
using DevExpress.CodeRush.Core;
using DevExpress.CodeRush.StructuralParser;
using System.Windows.Forms;

namespace Jalmera.Galritix.DXCore.CodeStyleEnforcer
{
    public static class Hint
    {
        private static HintWindow m_HintWindow;

        public static void Show(TextView textView, SourcePoint sourcePoint, string hint)
        {
            if (m_HintWindow == null)
            {
                m_HintWindow = new HintWindow();
            }

            m_HintWindow.Hint = hint;
            Point screenPoint = textView.GetPoint(sourcePoint);
            // Moves the hint down one line so it sits under the text rather than over it.
            screenPoint.Y += textView.LineHeight;

            m_HintWindow.Show();
            m_HintWindow.PositionInTextView(textView, screenPoint);
        }

        public static void Hide()
        {
            if (m_HintWindow == null)
            {
                return;
            }

            m_HintWindow.Close();
            m_HintWindow = null;
        }
    }
}

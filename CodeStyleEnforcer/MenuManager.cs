/*
 * Adds and removes Code Style Enforcer pop-up menus in the IDE context menus. ContextMenu adds one
 * pop-up to a command bar, optionally moves it to the top, and lets callers add or clear buttons
 * until it is disposed. MenuManager keeps at most one menu per context in static fields, creating
 * each on first request and returning the same instance afterwards.
 */
using System;
using DevExpress.CodeRush.PlugInCore;
using DevExpress.CodeRush.Core;
using DevExpress.CodeRush.Menus;
using DevExpress.CodeRush.VSCore;
using System.Windows.Forms;


namespace Jalmera.Galritix.DXCore.CodeStyleEnforcer
{
    public class ContextMenu : IDisposable
    {
        private IMenuPopup m_PopupMenu;

        public ContextMenu(string caption, VsCommonBar context, bool topMost)
        {
            MenuBar menuBar = Manager.Menus.Bars[context];
            m_PopupMenu = menuBar.AddPopup();
            m_PopupMenu.Caption = caption;
            m_PopupMenu.BeginGroup = true;
            if (!topMost)
            {
                return;
            }

            // Moving to index 0 shifts the former first entry to index 1, which then gets its own
            // group start so a separator divides it from this menu.
            m_PopupMenu.MoveTo(0);

            if (menuBar.Count > 1)
            {
                menuBar[1].BeginGroup = true;
            }
        }

        public IMenuButton AddMenuItem(string text, MenuButtonClickEventHandler eventHandler)
        {
            return AddMenuItem(text, null, eventHandler);
        }

        public IMenuButton AddMenuItem(string text, string tag, MenuButtonClickEventHandler eventHandler)
        {
            // After disposal the pop-up is null, so adding items throws ObjectDisposedException.
            if (m_PopupMenu == null)
            {
                throw new ObjectDisposedException("Popup menu has been disposed of.");
            }

            IMenuButton newButton = m_PopupMenu.AddButton();
            newButton.Caption = text;
            newButton.Tag = tag;
            newButton.Click += eventHandler;
            return newButton;
        }

        public void Clear()
        {
            if (m_PopupMenu == null)
            {
                throw new ObjectDisposedException("Popup menu has been disposed of.");
            }

            // Buttons are deleted from the last index down so each deletion does not shift the
            // indices still to visit.
            for (int i = m_PopupMenu.Count - 1; i >= 0; i--)
            {
                m_PopupMenu[i].Delete();
            }
        }

        /// <summary>
        /// Deletes the pop-up from its bar and clears the field, which makes later AddMenuItem and
        /// Clear calls throw.
        /// </summary>
        void IDisposable.Dispose()
        {
            m_PopupMenu.Delete();
            m_PopupMenu = null;
        }
    }

    public static class MenuManager
    {
        private static ContextMenu m_EditorContextMenu;
        private static ContextMenu m_SolutionContextMenu;
        private static ContextMenu m_ProjectContextMenu;

        /// <summary>
        /// Calling this twice gives the same menu, not a second pop-up.
        /// </summary>
        public static ContextMenu AddEditorContextMenu()
        {
            if (m_EditorContextMenu == null)
            {
                m_EditorContextMenu = CreateEditorContextMenu();
            }
            return m_EditorContextMenu;
        }

        /// <summary>
        /// Clearing the field after disposal lets a later AddEditorContextMenu build a new menu.
        /// </summary>
        public static void RemoveEditorContextMenu()
        {
            if (m_EditorContextMenu != null)
            {
                ((IDisposable)m_EditorContextMenu).Dispose();
                m_EditorContextMenu = null;
            }
        }

        public static ContextMenu AddSolutionContextMenu()
        {
            if (m_SolutionContextMenu == null)
            {
                m_SolutionContextMenu = CreateSolutionContextMenu();
            }
            return m_SolutionContextMenu;
        }

        public static ContextMenu AddProjectContextMenu()
        {
            if (m_ProjectContextMenu == null)
            {
                m_ProjectContextMenu = CreateProjectContextMenu();
            }
            return m_ProjectContextMenu;
        }

        private static ContextMenu CreateSolutionContextMenu()
        {
            return new ContextMenu("Code Style Enforcer", VsCommonBar.SolutionContext, false);
        }

        private static ContextMenu CreateProjectContextMenu()
        {
            return new ContextMenu("Code Style Enforcer", VsCommonBar.ProjectContext, false);
        }

        /// <summary>
        /// Only the editor menu is placed at the top of its bar.
        /// </summary>
        private static ContextMenu CreateEditorContextMenu()
        {
            return new ContextMenu("Correct CSE Violation", VsCommonBar.Editor, true);
        }
    }
}

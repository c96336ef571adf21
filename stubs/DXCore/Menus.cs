// A plain stand-in of DXCore's menus on Visual Studio's command bars: popups and buttons in
// lists, with a Click that the host raises through PerformClick.
namespace DevExpress.CodeRush.Menus
{
    using System;
    using System.Collections.Generic;

    public enum VsCommonBar { Editor, SolutionContext, ProjectContext }

    public delegate void MenuButtonClickEventHandler(object sender, MenuButtonClickEventArgs e);

    public class MenuButtonClickEventArgs : EventArgs
    {
        public MenuButtonClickEventArgs(IMenuButton button) { Button = button; }
        public IMenuButton Button { get; }
    }

    public interface IMenuControl
    {
        string Caption { get; set; }
        bool BeginGroup { get; set; }
        void Delete();
    }

    public interface IMenuButton : IMenuControl
    {
        event MenuButtonClickEventHandler Click;
        string Tag { get; set; }
        void PerformClick();
    }

    public interface IMenuPopup : IMenuControl
    {
        int Count { get; }
        IMenuControl this[int index] { get; }
        IMenuButton AddButton();
        void MoveTo(int index);
    }

    /// <summary>A list of menu controls: a command bar or a popup.</summary>
    public class MenuBar
    {
        private readonly List<IMenuControl> m_Controls = new List<IMenuControl>();

        public int Count { get { return m_Controls.Count; } }
        public IMenuControl this[int index] { get { return m_Controls[index]; } }

        public IMenuPopup AddPopup()
        {
            return Add(new MenuControl(this));
        }

        internal MenuControl Add(MenuControl control)
        {
            m_Controls.Add(control);
            return control;
        }

        internal void Remove(IMenuControl control) { m_Controls.Remove(control); }

        internal void Move(IMenuControl control, int index)
        {
            m_Controls.Remove(control);
            m_Controls.Insert(index, control);
        }
    }

    public class MenuBars
    {
        private readonly Dictionary<VsCommonBar, MenuBar> m_Bars = new Dictionary<VsCommonBar, MenuBar>();

        public MenuBar this[VsCommonBar bar]
        {
            get
            {
                if (!m_Bars.ContainsKey(bar))
                {
                    m_Bars[bar] = new MenuBar();
                }
                return m_Bars[bar];
            }
        }
    }

    public class MenuServices
    {
        public MenuBars Bars { get; } = new MenuBars();
    }

    internal class MenuControl : IMenuPopup, IMenuButton
    {
        private readonly MenuBar m_Owner;
        private readonly MenuBar m_Items = new MenuBar();

        public MenuControl(MenuBar owner) { m_Owner = owner; }

        public event MenuButtonClickEventHandler Click;

        public string Caption { get; set; }
        public bool BeginGroup { get; set; }
        public string Tag { get; set; }
        public int Count { get { return m_Items.Count; } }
        public IMenuControl this[int index] { get { return m_Items[index]; } }

        public IMenuButton AddButton() { return m_Items.Add(new MenuControl(m_Items)); }
        public void MoveTo(int index) { m_Owner.Move(this, index); }
        public void Delete() { m_Owner.Remove(this); }
        public void PerformClick() { Click?.Invoke(this, new MenuButtonClickEventArgs(this)); }
    }
}

namespace DevExpress.CodeRush.VSCore
{
    using DevExpress.CodeRush.Menus;

    public static class Manager
    {
        public static MenuServices Menus { get; } = new MenuServices();
    }
}

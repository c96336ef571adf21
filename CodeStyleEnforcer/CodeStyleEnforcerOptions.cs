/*
 * Builds the options page from three pages, each handed the plug-in's own RulesData object, so
 * edits change the rule sets the checker uses. Each page's control fills its own tab, in array
 * order. The page's prepare, commit and restore-defaults events fan out to LoadData, SaveData and
 * LoadDefaultData on every page in turn.
 */
namespace Jalmera.Galritix.DXCore.CodeStyleEnforcer
{
    using System;
    using System.Windows.Forms;
    using DevExpress.CodeRush.PlugInCore;

    /// <summary>
    /// The plug-in's options page: the visibility, name and implementation pages as tabs, each
    /// editing the rule set the plug-in checks with.
    /// </summary>
    public class CodeStyleEnforcerOptions : OptionsPage
    {
        private readonly IOptions[] m_Pages;

        public CodeStyleEnforcerOptions(CodeStyleEnforcerPlugIn plugIn)
        {
            VisibilityOptions visibilityOptions = new VisibilityOptions();
            visibilityOptions.VisibilityRulesData = plugIn.VisibilityRulesData;
            NameOptions nameOptions = new NameOptions();
            nameOptions.NameRulesData = plugIn.NameRulesData;
            ImplementationOptions implementationOptions = new ImplementationOptions();
            implementationOptions.ImplementationRulesData = plugIn.ImplementationRulesData;
            m_Pages = new IOptions[] { visibilityOptions, nameOptions, implementationOptions };

            TabControl tabs = new TabControl();
            tabs.Dock = DockStyle.Fill;
            // The titles are indexed in step with m_Pages, so a page added to the array needs a
            // title at the same position, or titles[i] throws.
            string[] titles = { "Visibility", "Names", "Implementation" };
            for (int i = 0; i < m_Pages.Length; i++)
            {
                TabPage tab = new TabPage(titles[i]);
                m_Pages[i].Control.Dock = DockStyle.Fill;
                tab.Controls.Add(m_Pages[i].Control);
                tabs.TabPages.Add(tab);
            }
            Controls.Add(tabs);

            PreparePage += delegate { Array.ForEach(m_Pages, page => page.LoadData()); };
            CommitChanges += delegate { Array.ForEach(m_Pages, page => page.SaveData()); };
            RestoreDefaults += delegate { Array.ForEach(m_Pages, page => page.LoadDefaultData()); };
        }
    }
}

/*
 * Checks that each page of the options dialog writes its edits to the rule files, that the next
 * check and a fresh load follow them, and that restoring defaults resets the controls. Prepare
 * builds the page and raises its prepare step. Tests edit controls found by name and raise commit.
 * Reload then reads all three rule sets from disk into a new page, so the assertions see what was
 * saved rather than what the old page still holds.
 */
using System.Linq;
using System.Windows.Forms;
using Jalmera.Galritix.DXCore.CodeStyleEnforcer;
using Xunit;

/// <summary>Drives the options page as the host's dialog does: prepare, commit, restore defaults.</summary>
public class OptionsTests
{
    private static T Find<T>(Control page, string name) where T : Control
    {
        // Searching all nested children with Single throws when the name is missing or repeated.
        return (T)page.Controls.Find(name, true).Single();
    }

    private static CodeStyleEnforcerOptions Prepare(Host host)
    {
        CodeStyleEnforcerOptions page = new CodeStyleEnforcerOptions(host.PlugIn);
        page.RaisePreparePage();
        return page;
    }

    /// <summary>Reads the rule files again into a new page.</summary>
    private static CodeStyleEnforcerOptions Reload(Host host)
    {
        host.PlugIn.VisibilityRulesData.Load();
        host.PlugIn.NameRulesData.Load();
        host.PlugIn.ImplementationRulesData.Load();
        return Prepare(host);
    }

    private static TreeNode FieldPrivate(Control page)
    {
        // Child 4 of the Field node is the private entry; the first test asserts its text before
        // relying on it.
        return Find<TreeView>(page, "m_VisibilityTree").Nodes.Find("Field", true).Single().Nodes[4];
    }

    private static string[] Violations(Host host, string source)
    {
        // Each highlight becomes line:offset of its start, so "7:9" is the first character after
        // the eight-space indent on the Nested line.
        return host.Open(source).Highlights.Select(r => r.Start.Line + ":" + r.Start.Offset).ToArray();
    }

    [Fact]
    public void VisibilityPage_SavesTheCheckedVisibilities_WhichTheNextCheckFollows_AndRestoresDefaults()
    {
        using (Host host = new Host())
        {
            string source = Host.Source.Replace("int m_Count", "private int m_Count");
            CodeStyleEnforcerOptions page = Prepare(host);
            TreeNode fieldPrivate = FieldPrivate(page);
            Assert.Equal("private", fieldPrivate.Text);
            fieldPrivate.Checked = false;
            page.RaiseCommitChanges();

            Assert.False(FieldPrivate(Reload(host)).Checked);
            // With private unchecked for fields, the explicit private on m_Count becomes a
            // violation too, giving two highlights; checking it again leaves only the nested
            // private class.
            Assert.Equal(new[] { "5:9", "7:9" }, Violations(host, source));

            fieldPrivate.Checked = true;
            page.RaiseCommitChanges();
            Assert.Equal(new[] { "7:9" }, Violations(host, source));

            fieldPrivate.Checked = false;
            // Restore defaults acts on the same tree, so the node unchecked just before comes back
            // checked.
            page.RaiseRestoreDefaults();
            Assert.True(fieldPrivate.Checked);
        }
    }

    [Fact]
    public void NamePage_SavesAPrefix_AndRestoresDefaults()
    {
        using (Host host = new Host())
        {
            CodeStyleEnforcerOptions page = Prepare(host);
            TextBox prefix = Find<TextBox>(Find<NameRuleEditorControl>(page, "m_FieldNameRuleEditorControl"), "m_Prefix");
            Assert.Equal("m_", prefix.Text);
            prefix.Text = "f_";
            page.RaiseCommitChanges();

            page = Reload(host);
            Assert.Equal("f_", Find<TextBox>(Find<NameRuleEditorControl>(page, "m_FieldNameRuleEditorControl"), "m_Prefix").Text);
            // Saving one changed prefix keeps the number of name rules at 17.
            Assert.Equal(17, host.PlugIn.NameRulesData.Data.Count);

            page.RaiseRestoreDefaults();
            Assert.Equal("m_", Find<TextBox>(Find<NameRuleEditorControl>(page, "m_FieldNameRuleEditorControl"), "m_Prefix").Text);
        }
    }

    [Fact]
    public void ImplementationPage_SavesOneChoiceForMethodsPropertiesAndEvents_AndRestoresDefaults()
    {
        using (Host host = new Host())
        {
            CodeStyleEnforcerOptions page = Prepare(host);
            Find<CheckBox>(page, "m_Explicit").Checked = false;
            page.RaiseCommitChanges();

            page = Reload(host);
            Assert.False(Find<CheckBox>(page, "m_Explicit").Checked);
            // The single checkbox sets the choice for methods, properties and events alike, so all
            // three read back as Implicit.
            Assert.All(new[] { CodeTypes.Method, CodeTypes.Property, CodeTypes.Event },
                codeType => Assert.Equal(InterfaceImplementation.Implicit, host.PlugIn.ImplementationRulesData.GetRuleData(codeType).InterfaceImplementation));

            page.RaiseRestoreDefaults();
            Assert.True(Find<CheckBox>(page, "m_Explicit").Checked);
        }
    }
}

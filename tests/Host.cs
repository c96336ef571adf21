/*
 * Stands up the plug-in against a fresh solution for each test and gives tests one way to open a
 * document and wait for its check. The constructor clears the global rules folder, builds a
 * solution with one project in a unique temp folder, initializes the plug-in and only then opens
 * the solution. Open and Wait block until the plug-in reports its violations as updated, and
 * Dispose finalizes the plug-in and deletes the folder. Parallel runs are off because the tests
 * share static state such as GlobalSettings.Instance and CodeRush.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using DevExpress.CodeRush.Core;
using DevExpress.CodeRush.Menus;
using DevExpress.CodeRush.VSCore;
using Jalmera.Galritix.DXCore.CodeStyleEnforcer;
using Jalmera.Galritix.DXCore.CodeStyleEnforcer.Settings;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays DXCore: starts the plug-in on a new solution and opens documents in it.</summary>
public sealed class Host : IDisposable
{
    public const string Source = "namespace Demo\n{\n    public class Sample\n    {\n        int m_Count;\n\n        private class Nested { }\n\n        public void Run() { }\n    }\n}\n";

    public Host()
    {
        // Each start copies the default rules anew into the user's folder.
        if (Directory.Exists(GlobalSettings.Instance.GlobalRulesFolderPath))
        {
            Directory.Delete(GlobalSettings.Instance.GlobalRulesFolderPath, true);
        }
        // A GUID in the folder name keeps any two hosts from sharing a solution path.
        Folder = Path.Combine(Path.GetTempPath(), "cse-test-" + Guid.NewGuid().ToString("N"));
        Solution = new VsSolution(Path.Combine(Folder, "Demo.sln"));
        Project = Solution.AddProject("Demo");
        PlugIn = new CodeStyleEnforcerPlugIn();
        PlugIn.InitializePlugIn();
        CodeRush.Solution.Open(Solution);
    }

    public string Folder { get; }
    public VsSolution Solution { get; }
    public VsProject Project { get; }
    public CodeStyleEnforcerPlugIn PlugIn { get; }

    public TextView Open(string source, VsProject project = null)
    {
        TextView view = new TextView(new TextDocument(source, new ProjectElement("CSharp", project ?? Project)));
        CodeRush.TextViews.Activate(view);
        Wait();
        return view;
    }

    /// <summary>Waits for the plug-in's check to be done and painted.</summary>
    public void Wait()
    {
        // SpinUntil returns false after 10000 ms, so a check that never finishes fails the test
        // instead of hanging it.
        Assert.True(SpinWait.SpinUntil(() => PlugIn.ViolationsStatus == AsyncViolationsStatus.Updated, 10000));
    }

    public static void Click(VsCommonBar bar, string popupCaption, string caption)
    {
        MenuBar menuBar = Manager.Menus.Bars[bar];
        // Single throws when no popup, or more than one, carries the caption, so a missing or
        // repeated menu entry fails the test.
        IMenuPopup popup = Enumerable.Range(0, menuBar.Count).Select(i => menuBar[i]).OfType<IMenuPopup>().Single(p => p.Caption == popupCaption);
        ((IMenuButton)Enumerable.Range(0, popup.Count).Select(i => popup[i]).Single(b => b.Caption == caption)).PerformClick();
    }

    public void Dispose()
    {
        PlugIn.FinalizePlugIn();
        if (Directory.Exists(Folder))
        {
            Directory.Delete(Folder, true);
        }
    }
}

/*
 * Covers the solution side of the plug-in. The project popup switches checking off and on. The
 * solution popup copies the rules into a hidden solution folder, and edits to the copied files
 * then apply. Settings survive a save and a fresh load.
 */
using System.IO;
using System.Linq;
using DevExpress.CodeRush.Core;
using DevExpress.CodeRush.Menus;
using DevExpress.CodeRush.VSCore;
using EnvDTE;
using EnvDTE80;
using Jalmera.Galritix.DXCore.CodeStyleEnforcer;
using Jalmera.Galritix.DXCore.CodeStyleEnforcer.Settings;
using Xunit;

public class SolutionTests
{
    [Fact]
    public void ProjectPopup_SwitchesTheCheckOffAndOn()
    {
        using (Host host = new Host())
        {
            TextView view = host.Open(Host.Source);
            CodeRush.Solution.OpenProjectContextMenu(host.Project);
            Host.Click(VsCommonBar.ProjectContext, "Code Style Enforcer", "Checking off");
            host.Wait();
            Assert.Empty(view.Highlights);

            Host.Click(VsCommonBar.ProjectContext, "Code Style Enforcer", "Checking on");
            host.Wait();
            // Switching back on restores both highlights from Host.Source.
            Assert.Equal(2, view.Highlights.Count);
        }
    }

    [Fact]
    public void SolutionPopup_LocalRules_AreCopiedToTheSolutionFolder_AndAChangeThereApplies()
    {
        using (Host host = new Host())
        {
            host.Open(Host.Source);
            Host.Click(VsCommonBar.SolutionContext, "Code Style Enforcer", "Local rules");
            host.Wait();

            string folder = SolutionManager.Instance.CSESolutionFolderPath;
            Assert.Equal(new[] { "Implementation.xml", "Name.xml", "Visibility.xml" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n));
            Project solutionFolder = SolutionManager.Instance.FindSolutionFolder(SolutionManager.CodeStyleEnforcerFolderName);
            // The copied rules are attached as a hidden solution folder holding the three files.
            Assert.True(((SolutionFolder)solutionFolder.Object).Hidden);
            Assert.Equal(3, solutionFolder.ProjectItems.Count);

            string rules = Path.Combine(folder, "Visibility.xml");
            // Adding Private to the allowed visibilities lets the nested private class pass,
            // leaving only the field without a modifier.
            File.WriteAllText(rules, File.ReadAllText(rules).Replace("<AllowedVisibility>Public Internal Explicit</AllowedVisibility>", "<AllowedVisibility>Public Internal Private Explicit</AllowedVisibility>"));
            // Reopening the solution makes the plug-in read the edited local file; the item count
            // staying at 3 shows the files are not added twice.
            CodeRush.Solution.Open(host.Solution);
            Assert.Single(host.Open(Host.Source).Highlights);
            Assert.Equal(3, solutionFolder.ProjectItems.Count);

            // A solution never saved has no file name, so no folder of its own.
            CodeRush.Solution.Open(new VsSolution(string.Empty));
            Assert.Equal(string.Empty, SolutionManager.Instance.CSESolutionFolderPath);
        }
    }

    [Fact]
    public void Settings_ReadBackAfterAFreshLoad()
    {
        using (Host host = new Host())
        {
            LocalSettings.Instance.Active = false;
            LocalSettings.Instance.RulesLocation = RulesLocation.Local;
            LocalSettings.Instance.Save();
            // This call comes after Save, yet the freshly loaded LocalSettings still reads the
            // project as off, so SetActiveState keeps the state on its own.
            LocalSettings.Instance.SetActiveState(host.Project, false);
            GlobalSettings.Instance.RulesLocation = RulesLocation.Local;
            GlobalSettings.Instance.Save();

            // New instances are loaded instead of the singletons, so the values come from what was
            // saved.
            LocalSettings local = new LocalSettings();
            local.Load();
            GlobalSettings global = new GlobalSettings();
            global.Load();
            Assert.False(local.Active);
            Assert.Equal(RulesLocation.Local, local.RulesLocation);
            Assert.False(local.GetActiveState(host.Project));
            Assert.Equal(RulesLocation.Local, global.RulesLocation);

            // The shared instance goes back to global rules so that later tests in the same
            // process don't run against local ones.
            GlobalSettings.Instance.RulesLocation = RulesLocation.Global;
        }
    }
}

// Does the hosts' part: the Windows Installer's for the setup action (install, uninstall) and
// DXCore's for the plug-in (editor, the default; options; solution), on the DXCore stand-in.
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevExpress.CodeRush.Core;
using DevExpress.CodeRush.Menus;
using DevExpress.CodeRush.PlugInCore;
using DevExpress.CodeRush.StructuralParser;
using DevExpress.CodeRush.VSCore;
using Jalmera.Galritix.DXCore.CodeStyleEnforcer;
using Jalmera.Galritix.DXCore.CodeStyleEnforcer.SetupActions;

public static class Program
{
    private const string Source = "namespace Demo\n{\n    public class Sample\n    {\n        int m_Count;\n\n        public void Run() { }\n\n        private class Nested { }\n    }\n}\n";

    public static int Main(string[] args)
    {
        // No argument means "editor", and so does any unrecognized word, because Edit's last
        // branch takes every command other than options and solution.
        string command = args.Length > 0 ? args[0] : "editor";
        try
        {
            if (command == "install" || command == "uninstall")
            {
                InstallerAction action = new InstallerAction();
                action.Context = new InstallContext();
                // Installer actions read their parameters from Context; this supplies the assembly
                // path that a setup host would otherwise pass.
                action.Context.Parameters["assemblypath"] = typeof(InstallerAction).Assembly.Location;
                if (command == "install")
                {
                    action.Install(new Hashtable());
                }
                else
                {
                    action.Uninstall(null);
                }
                Console.WriteLine(command == "install" ? "Installed." : "Uninstalled.");
                return 0;
            }

            Edit(command);
            return 0;
        }
        catch (Exception x)
        {
            Console.WriteLine("Error: " + x.Message);
            return 1;
        }
    }

    private static void Edit(string command)
    {
        // A fresh temporary folder per run keeps solution rule files from leaking between runs. It
        // is deleted only when the run reaches the end.
        string folder = Path.Combine(Path.GetTempPath(), "cse-example-" + Guid.NewGuid().ToString("N"));
        VsSolution solution = new VsSolution(Path.Combine(folder, "Demo.sln"));
        VsProject project = solution.AddProject("Demo");
        CodeStyleEnforcerPlugIn plugIn = new CodeStyleEnforcerPlugIn();
        // The plug-in is initialized before Open and Activate so its handlers are attached. Open
        // raises Opened, which loads settings, rules and menus, and Activate raises
        // DocumentActivated, which starts the first check.
        plugIn.InitializePlugIn();
        CodeRush.Solution.Open(solution);
        TextView view = new TextView(new TextDocument(Source, new ProjectElement("CSharp", project)));
        CodeRush.TextViews.Activate(view);
        PrintViolations(plugIn, view);

        if (command == "options")
        {
            new OptionsDialog(new CodeStyleEnforcerOptions(plugIn)).ShowDialog();
            // Committing options only saves the rule data; activating again raises
            // DocumentActivated so the check reruns with the edited rules.
            CodeRush.TextViews.Activate(view);
            PrintViolations(plugIn, view);
        }
        else if (command == "solution")
        {
            foreach (string choice in new[] { "Checking off", "Checking on" })
            {
                // The menu must be opened first, so the plug-in records the project and builds the
                // popup that Click searches. "Checking off" makes IsChecked false and prints no
                // violations, then "Checking on" restores them.
                CodeRush.Solution.OpenProjectContextMenu(project);
                Console.WriteLine("Project: " + choice);
                Click(VsCommonBar.ProjectContext, "Code Style Enforcer", choice);
                PrintViolations(plugIn, view);
            }
            Console.WriteLine("Solution: Local rules");
            // Switching to local rules copies the rule files into the solution's folder, so the
            // printed rules folder changes.
            Click(VsCommonBar.SolutionContext, "Code Style Enforcer", "Local rules");
            PrintViolations(plugIn, view);
        }
        else
        {
            SourcePoint point = view.Highlights[0].Start;
            // One column past the range's start, so Range.Contains matches. For example, a range
            // starting at 5:9 is hovered at 5:10.
            view.Hover(new SourcePoint(point.Line, point.Offset + 1));
            // Every open form is taken to be a HintWindow; any other form would make the cast
            // throw.
            foreach (Form form in Application.OpenForms)
            {
                Console.WriteLine("Hint at {0}: {1}", form.Location, ((HintWindow)form).Hint.Replace(Environment.NewLine, " "));
            }
            view.Hover(new SourcePoint(1, 1));
            Console.WriteLine("Hints open after leaving: {0}", Application.OpenForms.Count);

            view.OpenContextMenu(new SourcePoint(point.Line, point.Offset + 1));
            // If the chosen item edits the document, TextDocument reparses it and raises
            // TextChanged. That restarts the check, which PrintViolations then waits for.
            Console.WriteLine("Fix to: " + Click(VsCommonBar.Editor, "Correct CSE Violation", "private"));
            Console.Write(view.TextDocument.Text);
            PrintViolations(plugIn, view);
        }

        plugIn.FinalizePlugIn();
        if (Directory.Exists(folder))
        {
            Directory.Delete(folder, true);
        }
    }

    /// <summary>Waits for the check to be painted, then prints the violations and the rule files.</summary>
    private static void PrintViolations(CodeStyleEnforcerPlugIn plugIn, TextView view)
    {
        // Polls for up to 10 seconds. The status turns Updated only after OnThreadDone has
        // invalidated the view, so the highlights read below come from the finished check.
        if (!SpinWait.SpinUntil(() => plugIn.ViolationsStatus == AsyncViolationsStatus.Updated, 10000))
        {
            throw new TimeoutException("The check did not finish.");
        }

        string[] lines = view.TextDocument.Text.Split('\n');
        // The folder of LocalRulesFilePath shows whether the user's rules or the solution's rules
        // are in force.
        Console.WriteLine("{0} violation(s); rules from {1}", view.Highlights.Count, Path.GetDirectoryName(plugIn.VisibilityRulesData.LocalRulesFilePath));
        foreach (SourceRange range in view.Highlights)
        {
            // Lines are 1-based, hence the minus one; splitting on '\n' matches the source's line
            // breaks.
            Console.WriteLine("  {0}:{1}  {2}", range.Start.Line, range.Start.Offset, lines[range.Start.Line - 1].Trim());
        }
    }

    /// <summary>Prints a popup's items and clicks the one captioned.</summary>
    private static string Click(VsCommonBar bar, string popupCaption, string caption)
    {
        // Only the first popup with the caption is searched; all its items are printed, and then
        // the first one whose caption matches is clicked.
        MenuBar menuBar = Manager.Menus.Bars[bar];
        for (int i = 0; i < menuBar.Count; i++)
        {
            IMenuPopup popup = menuBar[i] as IMenuPopup;
            if (popup == null || popup.Caption != popupCaption)
            {
                continue;
            }

            IMenuButton chosen = null;
            for (int j = 0; j < popup.Count; j++)
            {
                IMenuButton button = (IMenuButton)popup[j];
                Console.WriteLine("  [{0}]", button.Caption);
                if (chosen == null && caption == button.Caption)
                {
                    chosen = button;
                }
            }
            chosen.PerformClick();
            return chosen.Caption;
        }
        // This is reached only when the bar has no popup with that caption.
        throw new InvalidOperationException("No menu item " + caption);
    }
}

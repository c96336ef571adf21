/*
 * Exercises the running plug-in end to end: start-up side effects, painted violations, the hover
 * hint, the context-menu fix, the worker thread's abort handling, and logging when rename
 * refactoring cannot load its assembly. Most tests open Host.Source through a Host. Under the
 * default rules, that source yields one violation for its field without a modifier and one for its
 * private nested class.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.CodeRush.Core;
using DevExpress.CodeRush.Menus;
using DevExpress.CodeRush.StructuralParser;
using DevExpress.CodeRush.VSCore;
using Jalmera.Galritix.DXCore.CodeStyleEnforcer;
using Jalmera.Galritix.DXCore.CodeStyleEnforcer.Services;
using Jalmera.Galritix.DXCore.CodeStyleEnforcer.Settings;
using Xunit;

public class PlugInTests
{
    [Fact]
    public void Start_LogsAndCopiesTheRules_AndTheCheckPaintsViolations_ButNoneInAProjectSwitchedOff()
    {
        using (Host host = new Host())
        {
            TextView view = host.Open(Host.Source);

            Assert.True(File.Exists(Path.Combine(GlobalSettings.Instance.CSEDocumentsFolderPath, "CodeStyleEnforcer.log")));
            // The start copies three rule files into the global folder that the Host had just
            // cleared.
            Assert.Equal(3, Directory.GetFiles(GlobalSettings.Instance.GlobalRulesFolderPath).Length);
            Assert.Equal(new[] { "5:8", "7:9" }, view.Highlights.Select(r => r.Start.Line + ":" + r.Start.Offset));

            VsProject switchedOff = host.Solution.AddProject("Off");
            // A project switched off gets no highlights even though its document holds the same
            // source.
            LocalSettings.Instance.SetActiveState(switchedOff, false);
            Assert.Empty(host.Open(Host.Source, switchedOff).Highlights);
        }
    }

    [Fact]
    public void ThreadRunner_AnAbortLandingAfterAPass_LeavesTheNextStartRunning()
    {
        // The runner is used without a Host; only its own worker and event are involved.
        ThreadRunner runner = new ThreadRunner();
        using (ManualResetEvent executed = new ManualResetEvent(false))
        {
            runner.ThreadExecute += (sender, e) => executed.Set();
            try
            {
                // As when the running check passed just before the pass ended: the worker waits.
                typeof(ThreadRunner).GetField("m_Running", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(runner, true);
                // Abort runs on another thread and is joined, so it has returned before the runner
                // is polled.
                Thread aborter = new Thread(runner.Abort) { IsBackground = true };
                aborter.Start();
                aborter.Join();

                // The worker must leave the running state within 10 s, and a later Start must
                // still raise ThreadExecute; otherwise WaitOne times out and the test fails.
                Assert.True(SpinWait.SpinUntil(() => !runner.IsRunning, 10000));
                runner.Start();
                Assert.True(executed.WaitOne(10000));
            }
            finally
            {
                ((IDisposable)runner).Dispose();
            }
        }
    }

    [Fact]
    public void Hint_ShowsTheTooltipBelowAViolation_AndHidesWhenTheMouseLeaves()
    {
        using (Host host = new Host())
        {
            TextView view = host.Open(Host.Source);
            view.Hover(new SourcePoint(5, 9));

            HintWindow hint = Application.OpenForms.OfType<HintWindow>().Single();
            Assert.Equal("Visibility has to be specified explicitly." + Environment.NewLine + "Right-click to fix.", hint.Hint);
            // The hint sits one line below and one column left of the hovered point: hovering (5,
            // 9) puts it at the view position of (6, 8).
            Assert.Equal(view.GetPoint(new SourcePoint(6, 8)), hint.Location);

            // Moving to (1, 1), away from any violation, closes the hint form.
            view.Hover(new SourcePoint(1, 1));
            Assert.Empty(Application.OpenForms.OfType<HintWindow>());
        }
    }

    [Fact]
    public void Fix_InsertsAMissingModifier_AndReplacesADisallowedOne()
    {
        using (Host host = new Host())
        {
            TextView view = host.Open(Host.Source);
            view.OpenContextMenu(new SourcePoint(5, 9));
            Host.Click(VsCommonBar.Editor, "Correct CSE Violation", "private");
            // Each fix changes the document, so the next check is awaited before the following
            // menu is opened.
            host.Wait();
            view.OpenContextMenu(new SourcePoint(7, 10));
            IMenuPopup popup = (IMenuPopup)Manager.Menus.Bars[VsCommonBar.Editor][0];
            // The nested class is offered only public and internal, the visibilities the default
            // class rule allows, and choosing internal replaces its private.
            Assert.Equal(new[] { "public", "internal" }, Enumerable.Range(0, popup.Count).Select(i => popup[i].Caption));
            Host.Click(VsCommonBar.Editor, "Correct CSE Violation", "internal");
            host.Wait();

            Assert.Equal(Host.Source.Replace("int m_Count", "private int m_Count").Replace("private class", "internal class"), view.TextDocument.Text);
            Assert.Empty(view.Highlights);
        }
    }

    [Fact]
    public void RefactorRename_WithoutAVisualStudioLanguageService_LogsTheErrorAndReturns()
    {
        using (new Host())
        {
            string logPath = Path.Combine(GlobalSettings.Instance.CSEDocumentsFolderPath, "CodeStyleEnforcer.log");
            // Only log text written after this length is searched, so lines from earlier starts
            // cannot satisfy the assertion.
            int logLength = ReadShared(logPath).Length;
            VisualStudioVersion version = CodeRush.VSSettings.VisualStudioVersion;
            // Setting the version to V_2008 makes the rename fail to load the language service
            // assembly; the finally restores the shared setting for later tests.
            CodeRush.VSSettings.VisualStudioVersion = VisualStudioVersion.V_2008;
            try
            {
                LanguageService.RefactorRename(null, "Renamed", false);
            }
            finally
            {
                CodeRush.VSSettings.VisualStudioVersion = version;
            }

            Assert.Contains(ReadShared(logPath).Substring(logLength).Split('\n'), line => line.Contains("ERROR")
                && line.Contains("Unable to load 'Microsoft.VisualStudio.CSharp.Services.Language' assembly for refactoring."));
        }
    }

    /// <summary>Reads the log while log4net holds it open.</summary>
    private static string ReadShared(string path)
    {
        // FileShare.ReadWrite lets this read open the file while another handle still has it open
        // for writing.
        using (StreamReader reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
        {
            return reader.ReadToEnd();
        }
    }
}

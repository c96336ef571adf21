/*
 * Runs the style check on the active editor document and shows what it finds. Activating a
 * document or changing its text sets the status to Updating and starts the ThreadRunner. Its
 * execute handler walks the parsed file tree, applies a VisibilityRule to each node whose code
 * type has visibility rule data, and stores the new violation list with the view it came from. Its
 * done handler then invalidates that view and sets the status to Updated. The paint, hover and
 * context-menu handlers read that list only for the checked view. Opening a solution, or choosing
 * a solution or project menu item, reloads the settings and rule files and runs the check again.
 */
namespace Jalmera.Galritix.DXCore.CodeStyleEnforcer
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using DevExpress.CodeRush.Core;
    using DevExpress.CodeRush.Menus;
    using DevExpress.CodeRush.PlugInCore;
    using DevExpress.CodeRush.StructuralParser;
    using EnvDTE;
    using Jalmera.Galritix.DXCore.CodeStyleEnforcer.Services;
    using Jalmera.Galritix.DXCore.CodeStyleEnforcer.Settings;

    /// <summary>
    /// The plug-in that DXCore creates: checks the active document on a ThreadRunner pass, paints
    /// the violations, shows their hints and offers their fixes, and keeps the solution settings.
    /// </summary>
    public class CodeStyleEnforcerPlugIn : StandardPlugIn
    {
        private readonly SupportedLanguageService m_SupportedLanguageService = new SupportedLanguageService();
        private readonly RulesData<VisibilityRuleData> m_VisibilityRulesData = new RulesData<VisibilityRuleData>();
        private readonly RulesData<NameRuleData> m_NameRulesData = new RulesData<NameRuleData>();
        private readonly RulesData<ImplementationRuleData> m_ImplementationRulesData = new RulesData<ImplementationRuleData>();
        /// <summary>
        /// Created in InitializePlugIn, so OnDocumentChanged must not fire before initialization,
        /// because it calls Start on this runner.
        /// </summary>
        private ThreadRunner m_ThreadRunner;
        /// <summary>
        /// The list is built locally and then assigned whole, never added to after assignment, so a
        /// reader sees either the previous list or the complete new one.
        /// </summary>
        private List<ICodeRuleViolation> m_Violations = new List<ICodeRuleViolation>();
        /// <summary>
        /// This is the view whose document produced m_Violations; paint, hover and menu handlers
        /// ignore every other view.
        /// </summary>
        private TextView m_CheckedView;
        /// <summary>
        /// This is the project whose context menu opened last; OnProjectActiveClick needs it
        /// because the click event carries only the button.
        /// </summary>
        private Project m_ContextProject;
        private AsyncViolationsStatus m_ViolationsStatus;

        public RulesData<VisibilityRuleData> VisibilityRulesData { get { return m_VisibilityRulesData; } }
        public RulesData<NameRuleData> NameRulesData { get { return m_NameRulesData; } }
        public RulesData<ImplementationRuleData> ImplementationRulesData { get { return m_ImplementationRulesData; } }
        public AsyncViolationsStatus ViolationsStatus { get { return m_ViolationsStatus; } }

        /// <summary>
        /// The global settings are loaded before LoadRules, which reads GlobalRulesFolderPath from
        /// them. The runner is created before the events are subscribed, because those handlers
        /// start it.
        /// </summary>
        public override void InitializePlugIn()
        {
            base.InitializePlugIn();
            Logger.Initialize();
            GlobalSettings.Instance.Load();
            LoadRules(false);

            m_ThreadRunner = new ThreadRunner();
            m_ThreadRunner.ThreadExecute += OnThreadExecute;
            m_ThreadRunner.ThreadDone += OnThreadDone;
            CodeRush.TextViews.DocumentActivated += OnDocumentChanged;
            CodeRush.TextViews.TextChanged += OnDocumentChanged;
            CodeRush.TextViews.EditorPaint += OnEditorPaint;
            CodeRush.TextViews.MouseHover += OnMouseHover;
            CodeRush.TextViews.ContextMenuOpening += OnContextMenuOpening;
            CodeRush.Solution.Opened += OnSolutionOpened;
            CodeRush.Solution.ProjectContextMenuOpening += OnProjectContextMenuOpening;
        }

        /// <summary>
        /// Detaches exactly the handlers InitializePlugIn attached, so no editor event reaches a
        /// disposed runner.
        /// </summary>
        public override void FinalizePlugIn()
        {
            CodeRush.TextViews.DocumentActivated -= OnDocumentChanged;
            CodeRush.TextViews.TextChanged -= OnDocumentChanged;
            CodeRush.TextViews.EditorPaint -= OnEditorPaint;
            CodeRush.TextViews.MouseHover -= OnMouseHover;
            CodeRush.TextViews.ContextMenuOpening -= OnContextMenuOpening;
            CodeRush.Solution.Opened -= OnSolutionOpened;
            CodeRush.Solution.ProjectContextMenuOpening -= OnProjectContextMenuOpening;
            ((IDisposable)m_ThreadRunner).Dispose();
            MenuManager.RemoveEditorContextMenu();
            GlobalSettings.Instance.Save();
            base.FinalizePlugIn();
        }

        /// <summary>
        /// Gets whether the open solution keeps local rules: its own setting, or else the global one.
        /// </summary>
        private static bool RulesAreLocal
        {
            // A solution that has not chosen a location has a null local setting and falls back to
            // the global one. For example, local null and global Local gives true.
            get { return (LocalSettings.Instance.RulesLocation ?? GlobalSettings.Instance.RulesLocation) == RulesLocation.Local; }
        }

        /// <summary>
        /// Loads the rule sets from the solution's folder for local rules, else from the user's
        /// folder; absent files are copied from the user's or the default files.
        /// </summary>
        private void LoadRules(bool local)
        {
            LoadRules(m_VisibilityRulesData, "Visibility.xml", local);
            LoadRules(m_NameRulesData, "Name.xml", local);
            LoadRules(m_ImplementationRulesData, "Implementation.xml", local);
        }

        /// <summary>
        /// GlobalRulesFilePath points at the shipped default and LocalRulesFilePath first at the
        /// user's folder. For Visibility.xml the chain is InstallPath/Rules/Visibility.xml, then
        /// GlobalRulesFolderPath/Visibility.xml, then for local rules
        /// CSESolutionFolderPath/Visibility.xml. Each file is seeded from the one before it.
        /// </summary>
        private void LoadRules<T>(RulesData<T> rulesData, string fileName, bool local) where T : RuleData
        {
            rulesData.GlobalRulesFilePath = Path.Combine(RulesHelper.DefaultRulesFolderPath, fileName);
            rulesData.LocalRulesFilePath = Path.Combine(GlobalSettings.Instance.GlobalRulesFolderPath, fileName);
            // This must run before the solution copy below, which uses the user's file as its
            // source.
            CopyRuleFileWhenAbsent(rulesData.GlobalRulesFilePath, rulesData.LocalRulesFilePath);

            if (local)
            {
                string solutionFile = Path.Combine(SolutionManager.Instance.CSESolutionFolderPath, fileName);
                CopyRuleFileWhenAbsent(rulesData.LocalRulesFilePath, solutionFile);
                // Repointed after the copy, so local rules load and save against the solution's
                // file and not the user's.
                rulesData.LocalRulesFilePath = solutionFile;

                Project folder = SolutionManager.Instance.AddSolutionFolder(SolutionManager.CodeStyleEnforcerFolderName);
                // Rules reload on every settings change, so this check keeps the file from being
                // added to the solution folder twice.
                if (SolutionManager.Instance.FindProjectItem(folder, fileName) == null)
                {
                    folder.ProjectItems.AddFromFile(solutionFile);
                }
            }

            rulesData.Load();
        }

        /// <summary>
        /// Existing files are never overwritten, so edited rules survive a reload.
        /// </summary>
        private static void CopyRuleFileWhenAbsent(string sourceFilePath, string destinationFilePath)
        {
            if (!File.Exists(destinationFilePath))
            {
                SolutionManager.Instance.CopyRuleFile(sourceFilePath, destinationFilePath);
            }
        }

        /// <summary>
        /// The event's view is ignored; the runner checks whichever view is active. The status
        /// turns to Updating before Start, so a waiter cannot mistake an old Updated for this pass.
        /// </summary>
        private void OnDocumentChanged(object sender, TextViewEventArgs e)
        {
            m_ViolationsStatus = AsyncViolationsStatus.Updating;
            m_ThreadRunner.Start();
        }

        private void OnThreadExecute(object sender, EventArgs e)
        {
            TextView textView = CodeRush.TextViews.Active;
            List<ICodeRuleViolation> violations = new List<ICodeRuleViolation>();
            // When the document is not checked, the empty list replaces the old one, so its
            // highlights disappear on the next repaint.
            if (IsChecked(textView.TextDocument))
            {
                CheckElements(textView.TextDocument.FileNode, violations);
            }

            m_CheckedView = textView;
            m_Violations = violations;
        }

        /// <summary>
        /// The conditions short-circuit in order. Active != false lets an unset (null) solution
        /// setting count as on, while each project still needs its own active state.
        /// </summary>
        private bool IsChecked(IDocument document)
        {
            return m_SupportedLanguageService.IsDocumentSupported(document)
                && m_SupportedLanguageService.IsProjectSupported(document.ProjectElement)
                && LocalSettings.Instance.Active != false
                && LocalSettings.Instance.GetActiveState(document.ProjectElement.Project);
        }

        /// <summary>
        /// Depth-first over every node, nested ones included. A node whose code type has no
        /// visibility data is skipped, but its children are still visited.
        /// </summary>
        private void CheckElements(LanguageElement parent, List<ICodeRuleViolation> violations)
        {
            foreach (LanguageElement element in parent.Nodes)
            {
                VisibilityRuleData visibilityRuleData = m_VisibilityRulesData.GetRuleData(CodeTypeFactory.GetCodeType(element));
                if (visibilityRuleData != null)
                {
                    // A fresh rule wraps each element's data. ApplyRule is reached through
                    // ICodeRule because CodeRule keeps its own ApplyRule protected.
                    ICodeRuleViolation violation = ((ICodeRule)new VisibilityRule(visibilityRuleData)).ApplyRule(element);
                    if (violation != null)
                    {
                        violations.Add(violation);
                    }
                }

                CheckElements(element, violations);
            }
        }

        /// <summary>
        /// Repaints before the status turns to Updated, so an updated status means painted.
        /// </summary>
        private void OnThreadDone(object sender, EventArgs e)
        {
            m_CheckedView.Invalidate();
            m_ViolationsStatus = AsyncViolationsStatus.Updated;
        }

        /// <summary>
        /// Only the checked view is painted, so a view switched to before the check ends shows no
        /// stale highlights.
        /// </summary>
        private void OnEditorPaint(object sender, TextViewEventArgs e)
        {
            if (e.TextView != m_CheckedView)
            {
                return;
            }

            foreach (ICodeRuleViolation violation in m_Violations)
            {
                e.TextView.HighlightRange(violation.Range);
            }
        }

        private ICodeRuleViolation FindViolation(TextView textView, SourcePoint point)
        {
            if (textView != m_CheckedView)
            {
                return null;
            }

            // Gives the first violation whose range contains the point, or null when none does or
            // the view was not the one checked.
            return m_Violations.Find(delegate(ICodeRuleViolation violation) { return violation.Range.Contains(point); });
        }

        private void OnMouseHover(object sender, EditorPointEventArgs e)
        {
            ICodeRuleViolation violation = FindViolation(e.TextView, e.Point);
            if (violation == null)
            {
                // Hidden on a miss, so a hint does not stay up after the pointer leaves the
                // violation.
                Hint.Hide();
                return;
            }

            Hint.Show(e.TextView, violation.Range.Start, violation.Tooltip);
        }

        private void OnContextMenuOpening(object sender, EditorPointEventArgs e)
        {
            // The previous fix items are removed first, so a menu opened away from any violation
            // offers none.
            MenuManager.RemoveEditorContextMenu();
            ICodeRuleViolation violation = FindViolation(e.TextView, e.Point);
            if (violation != null)
            {
                violation.AddToContextMenu();
            }
        }

        private void OnSolutionOpened(object sender, EventArgs e)
        {
            // Local settings must load before RulesAreLocal reads them.
            LocalSettings.Instance.Load();
            LoadRules(RulesAreLocal);

            ContextMenu menu = MenuManager.AddSolutionContextMenu();
            // Cleared before filling, so reopening a solution does not duplicate the items. Each
            // tag is the text that the click handler parses back: bool.TrueString for bool.Parse,
            // and the enum name for Enum.Parse.
            menu.Clear();
            menu.AddMenuItem("Checking on", bool.TrueString, OnSolutionActiveClick);
            menu.AddMenuItem("Checking off", bool.FalseString, OnSolutionActiveClick);
            menu.AddMenuItem("Global rules", RulesLocation.Global.ToString(), OnRulesLocationClick);
            menu.AddMenuItem("Local rules", RulesLocation.Local.ToString(), OnRulesLocationClick);
        }

        private void OnProjectContextMenuOpening(object sender, ProjectEventArgs e)
        {
            m_ContextProject = e.Project;
            ContextMenu menu = MenuManager.AddProjectContextMenu();
            menu.Clear();
            menu.AddMenuItem("Checking on", bool.TrueString, OnProjectActiveClick);
            menu.AddMenuItem("Checking off", bool.FalseString, OnProjectActiveClick);
        }

        private void OnSolutionActiveClick(object sender, MenuButtonClickEventArgs e)
        {
            LocalSettings.Instance.Active = bool.Parse(e.Button.Tag);
            ApplyLocalSettings();
        }

        private void OnRulesLocationClick(object sender, MenuButtonClickEventArgs e)
        {
            LocalSettings.Instance.RulesLocation = (RulesLocation)Enum.Parse(typeof(RulesLocation), e.Button.Tag);
            ApplyLocalSettings();
        }

        private void OnProjectActiveClick(object sender, MenuButtonClickEventArgs e)
        {
            LocalSettings.Instance.SetActiveState(m_ContextProject, bool.Parse(e.Button.Tag));
            ApplyLocalSettings();
        }

        /// <summary>
        /// Saves the change, reloads the rules because their location may have changed, and reruns
        /// the check on the active view. With no active view nothing is rechecked until the next
        /// activation or edit.
        /// </summary>
        private void ApplyLocalSettings()
        {
            LocalSettings.Instance.Save();
            LoadRules(RulesAreLocal);
            if (CodeRush.TextViews.Active != null)
            {
                OnDocumentChanged(this, new TextViewEventArgs(CodeRush.TextViews.Active));
            }
        }
    }
}

/*
 * Locates and creates Code Style Enforcer folders in the active solution: hidden solution folders
 * in the solution tree and a physical folder beside the solution file. It also looks up top-level
 * project items and copies rule files. Most entry points fetch the active solution as Solution2
 * and return null or an empty string when there is none, while the overloads taking a Solution2 do
 * the actual work. Physical folder paths come from the solution's file name, so they need a saved
 * solution. One shared instance is created on first access to Instance.
 */
namespace Jalmera.Galritix.DXCore.CodeStyleEnforcer
{
    using System;
    using System.IO;
    using DevExpress.CodeRush.Core;
    using EnvDTE;
    using EnvDTE80;

    public class SolutionManager
    {
        public const string CodeStyleEnforcerFolderName = "Code Style Enforcer";

        private static readonly log4net.ILog m_Log =
            log4net.LogManager.GetLogger(typeof(SolutionManager));

        private static SolutionManager m_SolutionManager;

        private SolutionManager()
        {
        }

        public static SolutionManager Instance
        {
            get
            {
                if (m_SolutionManager == null)
                {
                    m_SolutionManager = new SolutionManager();
                }
                return m_SolutionManager;
            }
        }

        public string SolutionFolderPath
        {
            get
            {
                Solution2 solution = CodeRush.Solution.Active as Solution2;
                // A solution that has not been saved has no file name, so no folder.
                if (solution == null || string.IsNullOrEmpty(solution.FileName))
                {
                    return string.Empty;
                }

                // The folder is derived from the solution file path.
                return Path.GetDirectoryName(solution.FileName);
            }
        }

        /// <summary>
        /// Reading this property creates the folder on disk if it is missing; it gives an empty
        /// string for an unsaved solution or when no solution is active.
        /// </summary>
        public string CSESolutionFolderPath
        {
            get
            {
                return AddPhysicalSolutionFolder(CodeStyleEnforcerFolderName);
            }
        }

        public ProjectItem FindProjectItem(Project project, string name)
        {
            // Only direct children of the project are searched, by exact name, and the first match
            // wins.
            foreach (ProjectItem item in project.ProjectItems)
            {
                if (item.Name == name)
                {
                    m_Log.DebugFormat("Project item, {0}, found.", name);
                    return item;
                }
            }

            m_Log.DebugFormat("Project item, {0}, could not be found.", name);
            return null;
        }

        public Project FindSolutionFolder(string name)
        {
            Solution2 solution = CodeRush.Solution.Active as Solution2;
            if (solution == null)
            {
                return null;
            }

            return FindSolutionFolder(solution, name);
        }

        public Project FindSolutionFolder(Solution2 solution, string name)
        {
            // Solution folders appear among the solution's top-level projects, so a top-level
            // project with the same name also matches.
            foreach (Project project in solution.Projects)
            {
                if (project.Name == name)
                {
                    m_Log.DebugFormat("Solution folder, {0}, found.", name);
                    return project;
                }
            }

            m_Log.DebugFormat("Solution folder, {0}, could not be found.", name);
            return null;
        }

        public Project AddSolutionFolder(string name)
        {
            Solution2 solution = CodeRush.Solution.Active as Solution2;
            if (solution == null)
            {
                return null;
            }

            return AddSolutionFolder(solution, name);
        }

        public Project AddSolutionFolder(Solution2 solution, string name)
        {
            // When a folder of that name exists it is returned, and no other is created.
            Project folder = FindSolutionFolder(solution, name);
            if (folder == null)
            {
                // Only a newly created folder is hidden; an existing folder found by name is
                // returned unchanged.
                folder = solution.AddSolutionFolder(name);
                m_Log.DebugFormat("Solution folder, {0}, added.", name);

                HideSolutionFolder(folder);
            }
            return folder;
        }

        public string AddPhysicalSolutionFolder(string name)
        {
            Solution2 solution = CodeRush.Solution.Active as Solution2;
            if (solution == null)
            {
                return string.Empty;
            }

            return AddPhysicalSolutionFolder(solution, name);
        }

        public string AddPhysicalSolutionFolder(Solution2 solution, string name)
        {
            // Add at root of solution.

            // A solution that has not been saved has no file name, so no folder.
            if (string.IsNullOrEmpty(solution.FileName))
            {
                return string.Empty;
            }

            // Retrieve the solution directory path
            string solutionDirectoryPath = Path.GetDirectoryName(solution.FileName);

            // For example, a solution file at C:\Work\App.sln with the name Code Style Enforcer
            // gives C:\Work\Code Style Enforcer.
            string folderPath = Path.Combine(solutionDirectoryPath, name);

            // Check if the folder already exists
            if (Directory.Exists(folderPath))
            {
                 return folderPath;
            }

            // The directory does not yet exists
            DirectoryInfo solutionFolder = Directory.CreateDirectory(folderPath);

            // Directory.CreateDirectory returns the new directory's info, and its full path is
            // returned here.
            if (solutionFolder != null)
            {
                m_Log.DebugFormat("Physical solution folder, {0}, added.", solutionFolder.FullName);
                return solutionFolder.FullName;
            }
            return string.Empty;
        }

        public void HideSolutionFolder(Project solutionFolderProject)
        {
            // Only projects whose Object is a SolutionFolder can be hidden; other projects are
            // left as they are.
            SolutionFolder folder = solutionFolderProject.Object as SolutionFolder;
            if (folder != null)
            {
                folder.Hidden = true;

                m_Log.Debug("Solution folder hidden.");
            }
        }

        public bool CopyRuleFile(string sourceFilePath, string destinationFilePath)
        {
            try
            {
                string directory = Path.GetDirectoryName(destinationFilePath);
                // CreateDirectory does nothing when the folder already exists, so the copy always
                // has a target folder.
                Directory.CreateDirectory(directory);

                // File.Copy does not overwrite, so an existing destination file raises an
                // exception that is not caught here; only a missing source file is turned into a
                // false return.
                File.Copy(sourceFilePath, destinationFilePath);
                m_Log.DebugFormat("Rule file, {0}, copied to {1}.", sourceFilePath,
                    destinationFilePath);
            }
            catch (FileNotFoundException ex)
            {
                string text = string.Format(
                    "Unable to copy code rule file, {0}, to solution, since not found.",
                    Path.GetFileName(sourceFilePath));

                m_Log.Error(text, ex);
                return false;
            }
            return true;
        }
    }
}

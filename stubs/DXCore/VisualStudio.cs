// A plain stand-in of the Visual Studio solution objects that DXCore hands out. They implement
// the real EnvDTE interfaces; the members that no caller uses throw NotImplementedException.
namespace DevExpress.CodeRush.VSCore
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using EnvDTE;
    using EnvDTE80;

    public class VsSolution : Solution, Solution2
    {
        private readonly VsProjects m_Projects = new VsProjects();

        public VsSolution(string fileName)
        {
            FileName = fileName;
            Globals = new VsGlobals();
        }

        public string FileName { get; }
        public Globals Globals { get; }
        public Projects Projects { get { return m_Projects; } }

        public VsProject AddProject(string name)
        {
            VsProject project = new VsProject(name, null);
            m_Projects.Add(project);
            return project;
        }

        public Project AddSolutionFolder(string Name)
        {
            VsProject folder = new VsProject(Name, new VsSolutionFolder());
            m_Projects.Add(folder);
            return folder;
        }

        /// <summary>
        /// Here the solution's own Item, Count and enumeration all throw, unlike Visual Studio,
        /// where a solution counts its projects, gives one by 1-based index or by name, and yields
        /// them in a foreach; in this stub only Projects lists them.
        /// </summary>
        EnvDTE.Project EnvDTE80.Solution2.Item(object index) { throw new NotImplementedException(); }
        System.Collections.IEnumerator EnvDTE80.Solution2.GetEnumerator() { throw new NotImplementedException(); }
        void EnvDTE80.Solution2.SaveAs(string FileName) { throw new NotImplementedException(); }
        EnvDTE.Project EnvDTE80.Solution2.AddFromTemplate(string FileName, string Destination, string ProjectName, bool Exclusive) { throw new NotImplementedException(); }
        EnvDTE.Project EnvDTE80.Solution2.AddFromFile(string FileName, bool Exclusive) { throw new NotImplementedException(); }
        void EnvDTE80.Solution2.Open(string FileName) { throw new NotImplementedException(); }
        void EnvDTE80.Solution2.Close(bool SaveFirst) { throw new NotImplementedException(); }
        void EnvDTE80.Solution2.Remove(EnvDTE.Project proj) { throw new NotImplementedException(); }
        string EnvDTE80.Solution2.get_TemplatePath(string projectType) { throw new NotImplementedException(); }
        object EnvDTE80.Solution2.get_Extender(string extenderName) { throw new NotImplementedException(); }
        void EnvDTE80.Solution2.Create(string Destination, string Name) { throw new NotImplementedException(); }
        EnvDTE.ProjectItem EnvDTE80.Solution2.FindProjectItem(string FileName) { throw new NotImplementedException(); }
        string EnvDTE80.Solution2.ProjectItemsTemplatePath(string ProjectKind) { throw new NotImplementedException(); }
        string EnvDTE80.Solution2.GetProjectTemplate(string TemplateName, string Language) { throw new NotImplementedException(); }
        string EnvDTE80.Solution2.GetProjectItemTemplate(string TemplateName, string Language) { throw new NotImplementedException(); }
        EnvDTE.DTE EnvDTE80.Solution2.DTE { get { throw new NotImplementedException(); } }
        EnvDTE.DTE EnvDTE80.Solution2.Parent { get { throw new NotImplementedException(); } }
        int EnvDTE80.Solution2.Count { get { throw new NotImplementedException(); } }
        EnvDTE.Properties EnvDTE80.Solution2.Properties { get { throw new NotImplementedException(); } }
        bool EnvDTE80.Solution2.IsDirty { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        string EnvDTE80.Solution2.FullName { get { throw new NotImplementedException(); } }
        bool EnvDTE80.Solution2.Saved { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        EnvDTE.AddIns EnvDTE80.Solution2.AddIns { get { throw new NotImplementedException(); } }
        object EnvDTE80.Solution2.ExtenderNames { get { throw new NotImplementedException(); } }
        string EnvDTE80.Solution2.ExtenderCATID { get { throw new NotImplementedException(); } }
        bool EnvDTE80.Solution2.IsOpen { get { throw new NotImplementedException(); } }
        EnvDTE.SolutionBuild EnvDTE80.Solution2.SolutionBuild { get { throw new NotImplementedException(); } }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { throw new NotImplementedException(); }
        EnvDTE.Project EnvDTE._Solution.Item(object index) { throw new NotImplementedException(); }
        System.Collections.IEnumerator EnvDTE._Solution.GetEnumerator() { throw new NotImplementedException(); }
        void EnvDTE._Solution.SaveAs(string FileName) { throw new NotImplementedException(); }
        EnvDTE.Project EnvDTE._Solution.AddFromTemplate(string FileName, string Destination, string ProjectName, bool Exclusive) { throw new NotImplementedException(); }
        EnvDTE.Project EnvDTE._Solution.AddFromFile(string FileName, bool Exclusive) { throw new NotImplementedException(); }
        void EnvDTE._Solution.Open(string FileName) { throw new NotImplementedException(); }
        void EnvDTE._Solution.Close(bool SaveFirst) { throw new NotImplementedException(); }
        void EnvDTE._Solution.Remove(EnvDTE.Project proj) { throw new NotImplementedException(); }
        void EnvDTE._Solution.Create(string Destination, string Name) { throw new NotImplementedException(); }
        EnvDTE.ProjectItem EnvDTE._Solution.FindProjectItem(string FileName) { throw new NotImplementedException(); }
        string EnvDTE._Solution.ProjectItemsTemplatePath(string ProjectKind) { throw new NotImplementedException(); }
        EnvDTE.DTE EnvDTE._Solution.DTE { get { throw new NotImplementedException(); } }
        EnvDTE.DTE EnvDTE._Solution.Parent { get { throw new NotImplementedException(); } }
        int EnvDTE._Solution.Count { get { throw new NotImplementedException(); } }
        EnvDTE.Properties EnvDTE._Solution.Properties { get { throw new NotImplementedException(); } }
        bool EnvDTE._Solution.IsDirty { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        string EnvDTE._Solution.get_TemplatePath(string ProjectType) { throw new NotImplementedException(); }
        string EnvDTE._Solution.FullName { get { throw new NotImplementedException(); } }
        bool EnvDTE._Solution.Saved { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        EnvDTE.AddIns EnvDTE._Solution.AddIns { get { throw new NotImplementedException(); } }
        object EnvDTE._Solution.get_Extender(string ExtenderName) { throw new NotImplementedException(); }
        object EnvDTE._Solution.ExtenderNames { get { throw new NotImplementedException(); } }
        string EnvDTE._Solution.ExtenderCATID { get { throw new NotImplementedException(); } }
        bool EnvDTE._Solution.IsOpen { get { throw new NotImplementedException(); } }
        EnvDTE.SolutionBuild EnvDTE._Solution.SolutionBuild { get { throw new NotImplementedException(); } }
    }

    public class VsProjects : List<Project>, Projects
    {
        IEnumerator Projects.GetEnumerator() { return GetEnumerator(); }
        /// <summary>
        /// The public indexer here is List's, which is 0-based; EnvDTE's Item, which in Visual
        /// Studio takes a 1-based index or a name, throws in this stub.
        /// </summary>
        EnvDTE.Project EnvDTE.Projects.Item(object index) { throw new NotImplementedException(); }
        EnvDTE.DTE EnvDTE.Projects.Parent { get { throw new NotImplementedException(); } }
        EnvDTE.DTE EnvDTE.Projects.DTE { get { throw new NotImplementedException(); } }
        EnvDTE.Properties EnvDTE.Projects.Properties { get { throw new NotImplementedException(); } }
        string EnvDTE.Projects.Kind { get { throw new NotImplementedException(); } }
    }

    public class VsProject : Project
    {
        public VsProject(string name, object obj)
        {
            Name = name;
            // UniqueName is always the name plus .csproj, unlike Visual Studio, which gives the
            // project file's path relative to the solution folder.
            UniqueName = name + ".csproj";
            // A project made by AddProject gets a null Object here, whereas Visual Studio hands
            // out a language-specific project object.
            Object = obj;
            Globals = new VsGlobals();
            ProjectItems = new VsProjectItems();
        }

        public string Name { get; set; }
        public string UniqueName { get; }
        public object Object { get; }
        public Globals Globals { get; }
        public ProjectItems ProjectItems { get; }

        void EnvDTE.Project.SaveAs(string NewFileName) { throw new NotImplementedException(); }
        void EnvDTE.Project.Save(string FileName) { throw new NotImplementedException(); }
        void EnvDTE.Project.Delete() { throw new NotImplementedException(); }
        /// <summary>
        /// A project here has no file: FileName and FullName throw, where Visual Studio gives the
        /// project file's path.
        /// </summary>
        string EnvDTE.Project.FileName { get { throw new NotImplementedException(); } }
        bool EnvDTE.Project.IsDirty { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        EnvDTE.Projects EnvDTE.Project.Collection { get { throw new NotImplementedException(); } }
        EnvDTE.DTE EnvDTE.Project.DTE { get { throw new NotImplementedException(); } }
        string EnvDTE.Project.Kind { get { throw new NotImplementedException(); } }
        EnvDTE.Properties EnvDTE.Project.Properties { get { throw new NotImplementedException(); } }
        object EnvDTE.Project.get_Extender(string ExtenderName) { throw new NotImplementedException(); }
        object EnvDTE.Project.ExtenderNames { get { throw new NotImplementedException(); } }
        string EnvDTE.Project.ExtenderCATID { get { throw new NotImplementedException(); } }
        string EnvDTE.Project.FullName { get { throw new NotImplementedException(); } }
        bool EnvDTE.Project.Saved { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        EnvDTE.ConfigurationManager EnvDTE.Project.ConfigurationManager { get { throw new NotImplementedException(); } }
        EnvDTE.ProjectItem EnvDTE.Project.ParentProjectItem { get { throw new NotImplementedException(); } }
        EnvDTE.CodeModel EnvDTE.Project.CodeModel { get { throw new NotImplementedException(); } }
    }

    public class VsProjectItems : List<ProjectItem>, ProjectItems
    {
        IEnumerator ProjectItems.GetEnumerator() { return GetEnumerator(); }
        public ProjectItem AddFromFile(string FileName)
        {
            // Only the file name is kept, and neither the disk nor a project file is touched,
            // unlike Visual Studio, which adds the file to the project.
            VsProjectItem item = new VsProjectItem(Path.GetFileName(FileName));
            Add(item);
            return item;
        }

        /// <summary>
        /// As with the projects, only List's 0-based indexer works here; EnvDTE's Item, which is
        /// 1-based or takes a name in Visual Studio, throws.
        /// </summary>
        EnvDTE.ProjectItem EnvDTE.ProjectItems.Item(object index) { throw new NotImplementedException(); }
        EnvDTE.ProjectItem EnvDTE.ProjectItems.AddFromTemplate(string FileName, string Name) { throw new NotImplementedException(); }
        EnvDTE.ProjectItem EnvDTE.ProjectItems.AddFromDirectory(string Directory) { throw new NotImplementedException(); }
        EnvDTE.ProjectItem EnvDTE.ProjectItems.AddFolder(string Name, string Kind) { throw new NotImplementedException(); }
        EnvDTE.ProjectItem EnvDTE.ProjectItems.AddFromFileCopy(string FilePath) { throw new NotImplementedException(); }
        object EnvDTE.ProjectItems.Parent { get { throw new NotImplementedException(); } }
        EnvDTE.DTE EnvDTE.ProjectItems.DTE { get { throw new NotImplementedException(); } }
        string EnvDTE.ProjectItems.Kind { get { throw new NotImplementedException(); } }
        EnvDTE.Project EnvDTE.ProjectItems.ContainingProject { get { throw new NotImplementedException(); } }
    }

    public class VsProjectItem : ProjectItem
    {
        public VsProjectItem(string name) { Name = name; }

        public string Name { get; set; }

        bool EnvDTE.ProjectItem.SaveAs(string NewFileName) { throw new NotImplementedException(); }
        EnvDTE.Window EnvDTE.ProjectItem.Open(string ViewKind) { throw new NotImplementedException(); }
        void EnvDTE.ProjectItem.Remove() { throw new NotImplementedException(); }
        void EnvDTE.ProjectItem.ExpandView() { throw new NotImplementedException(); }
        void EnvDTE.ProjectItem.Save(string FileName) { throw new NotImplementedException(); }
        void EnvDTE.ProjectItem.Delete() { throw new NotImplementedException(); }
        bool EnvDTE.ProjectItem.IsDirty { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        string EnvDTE.ProjectItem.get_FileNames(System.Int16 index) { throw new NotImplementedException(); }
        System.Int16 EnvDTE.ProjectItem.FileCount { get { throw new NotImplementedException(); } }
        EnvDTE.ProjectItems EnvDTE.ProjectItem.Collection { get { throw new NotImplementedException(); } }
        EnvDTE.Properties EnvDTE.ProjectItem.Properties { get { throw new NotImplementedException(); } }
        EnvDTE.DTE EnvDTE.ProjectItem.DTE { get { throw new NotImplementedException(); } }
        string EnvDTE.ProjectItem.Kind { get { throw new NotImplementedException(); } }
        EnvDTE.ProjectItems EnvDTE.ProjectItem.ProjectItems { get { throw new NotImplementedException(); } }
        bool EnvDTE.ProjectItem.get_IsOpen(string ViewKind) { throw new NotImplementedException(); }
        object EnvDTE.ProjectItem.Object { get { throw new NotImplementedException(); } }
        object EnvDTE.ProjectItem.get_Extender(string ExtenderName) { throw new NotImplementedException(); }
        object EnvDTE.ProjectItem.ExtenderNames { get { throw new NotImplementedException(); } }
        string EnvDTE.ProjectItem.ExtenderCATID { get { throw new NotImplementedException(); } }
        bool EnvDTE.ProjectItem.Saved { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        EnvDTE.ConfigurationManager EnvDTE.ProjectItem.ConfigurationManager { get { throw new NotImplementedException(); } }
        EnvDTE.FileCodeModel EnvDTE.ProjectItem.FileCodeModel { get { throw new NotImplementedException(); } }
        EnvDTE.Document EnvDTE.ProjectItem.Document { get { throw new NotImplementedException(); } }
        EnvDTE.Project EnvDTE.ProjectItem.SubProject { get { throw new NotImplementedException(); } }
        EnvDTE.Project EnvDTE.ProjectItem.ContainingProject { get { throw new NotImplementedException(); } }
    }

    /// <summary>
    /// Keeps variables as Visual Studio keeps a solution's or project's globals: a persisted value
    /// comes back as text, a number for a boolean or an enumeration.
    /// </summary>
    public class VsGlobals : Globals
    {
        private readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();
        private readonly HashSet<string> m_Persisted = new HashSet<string>();

        public object this[string VariableName]
        {
            get
            {
                object value = m_Values[VariableName];
                if (!m_Persisted.Contains(VariableName) || value == null || value is string)
                {
                    return value;
                }
                return Convert.ToInt64(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
            }
            set { m_Values[VariableName] = value; }
        }

        bool Globals.get_VariableExists(string Name) { return m_Values.ContainsKey(Name); }
        bool Globals.get_VariablePersists(string VariableName) { return m_Persisted.Contains(VariableName); }

        void Globals.set_VariablePersists(string VariableName, bool value)
        {
            // Persisting only sets a flag that the getter reads; nothing is written to the
            // solution or project file, as Visual Studio does for a persisted global.
            if (value) { m_Persisted.Add(VariableName); } else { m_Persisted.Remove(VariableName); }
        }

        EnvDTE.DTE EnvDTE.Globals.DTE { get { throw new NotImplementedException(); } }
        object EnvDTE.Globals.Parent { get { throw new NotImplementedException(); } }
        /// <summary>
        /// VariableNames throws here, whereas Visual Studio returns the names of all the variables.
        /// </summary>
        object EnvDTE.Globals.VariableNames { get { throw new NotImplementedException(); } }
    }

    public class VsSolutionFolder : SolutionFolder
    {
        /// <summary>
        /// Hidden is only stored here; in Visual Studio it hides the folder in Solution Explorer.
        /// </summary>
        public bool Hidden { get; set; }

        /// <summary>
        /// Nested folders cannot be added here: AddSolutionFolder throws, where Visual Studio adds
        /// a folder inside this one.
        /// </summary>
        EnvDTE.Project EnvDTE80.SolutionFolder.AddSolutionFolder(string Name) { throw new NotImplementedException(); }
        EnvDTE.Project EnvDTE80.SolutionFolder.AddFromFile(string FileName) { throw new NotImplementedException(); }
        EnvDTE.Project EnvDTE80.SolutionFolder.AddFromTemplate(string FileName, string Destination, string ProjectName) { throw new NotImplementedException(); }
        EnvDTE.DTE EnvDTE80.SolutionFolder.DTE { get { throw new NotImplementedException(); } }
        EnvDTE.Project EnvDTE80.SolutionFolder.Parent { get { throw new NotImplementedException(); } }
    }
}

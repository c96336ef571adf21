/*
 * Performs a rename refactoring of a code element through the Visual Studio C# language service,
 * which it reaches by reflection. The language service assembly is chosen by the running Visual
 * Studio version and loaded lazily. RefactorRename then looks up a refactoring type in that
 * assembly and invokes its RenameNoUI method on the active file's code model. Each missing piece
 * along that path ends the call quietly, with no rename.
 */
namespace Jalmera.Galritix.DXCore.CodeStyleEnforcer.Services
{
    using System.Reflection;
    using DevExpress.CodeRush.Core;
    using EnvDTE;

    public static class LanguageService
    {
        private const string VS2005_LanguageServiceAssemblyName = "Microsoft.VisualStudio.CSharp.Services.Language, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a";
        private const string VS2008_LanguageServiceAssemblyName = "Microsoft.VisualStudio.CSharp.Services.Language, Version=9.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a";

        private const string CodemodelRefactoringTypeName = "Microsoft.VisualStudio.CSharp.Services.Language.ICSCodemodelRefactoring";
        private static readonly log4net.ILog m_Log =
            log4net.LogManager.GetLogger(typeof(LanguageService));

        private const string RenameNoUIMethodName = "RenameNoUI";

        private static Assembly m_LanguageServiceAssembly;

        private static Assembly LanguageServiceAssembly
        {
            get
            {
                // Loading is tried again on each access while the field is still null, which
                // happens for versions other than 2005 and 2008 and after a failed load.
                if (m_LanguageServiceAssembly == null)
                {
                    try
                    {
                        if (CodeRush.VSSettings.VisualStudioVersion == VisualStudioVersion.V_2005)
                        {
                            m_LanguageServiceAssembly = Assembly.Load(
                                VS2005_LanguageServiceAssemblyName);
                        }
                        else if (CodeRush.VSSettings.VisualStudioVersion == VisualStudioVersion.V_2008)
                        {
                            m_LanguageServiceAssembly = Assembly.Load(
                                VS2008_LanguageServiceAssemblyName);
                        }
                    }
                    catch (System.IO.FileNotFoundException ex)
                    {
                        // Only a missing assembly file is logged and swallowed here; other load
                        // exceptions propagate to the caller.
                        m_Log.Error("Unable to load 'Microsoft.VisualStudio.CSharp.Services.Language' assembly for refactoring.", ex);
                    }
                }

                return m_LanguageServiceAssembly;
            }
        }

        /// <summary>
        /// Refactor renaming the <see cref="EnvDTE.CodeElement"/>.
        /// </summary>
        /// <param name="codeElement">The element to rename.</param>
        /// <param name="newName">The new name of the element.</param>
        /// <param name="preview">Indicates whether preview window should be shown.</param>
        public static void RefactorRename(EnvDTE.CodeElement codeElement, string newName, bool preview)
        {
            // Reading this property may trigger the assembly load.
            if (LanguageServiceAssembly == null)
            {
                return;
            }

            // Get the type to invoke on from the assembly.
            System.Type type = LanguageServiceAssembly.GetType(CodemodelRefactoringTypeName);
            if (type == null)
            {
                return;
            }

            // Get an instance of the object we want to invoke on.
            FileCodeModel fileCodeModel = CodeRush.Code.GetActiveFileCodeModel();
            if (fileCodeModel == null)
            {
                return;
            }


            // Get a method.
            MethodInfo methodInfo = type.GetMethod(RenameNoUIMethodName);
            // The method is invoked with the file code model as target and five arguments: the
            // element, the new name, the preview flag and two false values; a target or argument
            // list that does not match makes Invoke throw.
            if (methodInfo == null)
            {
                return;
            }

            // Invoke.
            methodInfo.Invoke(fileCodeModel, new object[] { codeElement, newName, preview, false, false });
        }
   }
}

/*
 * Decides whether a project, document or language name is handled by comparing its language string
 * against a fixed list holding the C# and Visual Basic names.
 */
namespace Jalmera.Galritix.DXCore.CodeStyleEnforcer.Services
{
    using System.Collections.Generic;
    using DevExpress.CodeRush.StructuralParser;

    public class SupportedLanguageService
    {
        private const string CSharpLanguageName = "CSharp";
        private const string VisualBasicLanguageName = "Basic";

        private List<string> m_SupportedLanguages;

        public SupportedLanguageService()
        {
            m_SupportedLanguages = new List<string>();

            m_SupportedLanguages.Add(CSharpLanguageName);
            m_SupportedLanguages.Add(VisualBasicLanguageName);
        }

        public bool IsProjectSupported(IProjectElement projectElement)
        {
            // A null project or document counts as unsupported instead of throwing.
            if (projectElement == null)
            {
                return false;
            }
            return IsLanguageSupported(projectElement.Language);
        }

        public bool IsDocumentSupported(IDocument document)
        {
            if (document == null)
            {
                return false;
            }
            return IsLanguageSupported(document.Language);
        }

        public bool IsLanguageSupported(string language)
        {
            // This is an exact, case-sensitive match, so for example "csharp" or null is not
            // supported.
            return m_SupportedLanguages.Contains(language);
        }
    }
}

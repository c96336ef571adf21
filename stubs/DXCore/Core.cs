// A plain stand-in of DXCore's services: the settings, the active solution and text view, the
// documents the views edit, and the events the host raises to its plug-ins.
namespace DevExpress.CodeRush.Core
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using DevExpress.CodeRush.StructuralParser;
    using EnvDTE;

    public enum VisualStudioVersion { V_2005, V_2008 }

    public static class CodeRush
    {
        public static VSSettings VSSettings { get; } = new VSSettings();
        public static CodeServices Code { get; } = new CodeServices();
        public static SolutionServices Solution { get; } = new SolutionServices();
        public static TextViewServices TextViews { get; } = new TextViewServices();
    }

    public class VSSettings
    {
        public VisualStudioVersion VisualStudioVersion { get; set; }
    }

    public class CodeServices
    {
        /// <summary>The stand-in keeps no Visual Studio code model.</summary>
        public FileCodeModel GetActiveFileCodeModel()
        {
            throw new NotImplementedException();
        }
    }

    public class TextViewEventArgs : EventArgs
    {
        public TextViewEventArgs(TextView textView) { TextView = textView; }
        public TextView TextView { get; }
    }

    public class EditorPointEventArgs : TextViewEventArgs
    {
        public EditorPointEventArgs(TextView textView, SourcePoint point) : base(textView) { Point = point; }
        public SourcePoint Point { get; }
    }

    public class ProjectEventArgs : EventArgs
    {
        public ProjectEventArgs(Project project) { Project = project; }
        public Project Project { get; }
    }

    public class SolutionServices
    {
        public event EventHandler Opened;
        public event EventHandler<ProjectEventArgs> ProjectContextMenuOpening;

        public Solution Active { get; private set; }

        public void Open(Solution solution)
        {
            Active = solution;
            Opened?.Invoke(this, EventArgs.Empty);
        }

        public void OpenProjectContextMenu(Project project)
        {
            ProjectContextMenuOpening?.Invoke(this, new ProjectEventArgs(project));
        }
    }

    public class TextViewServices
    {
        public event EventHandler<TextViewEventArgs> DocumentActivated;
        public event EventHandler<TextViewEventArgs> TextChanged;
        public event EventHandler<TextViewEventArgs> EditorPaint;
        public event EventHandler<EditorPointEventArgs> MouseHover;
        public event EventHandler<EditorPointEventArgs> ContextMenuOpening;

        public TextView Active { get; private set; }

        public void Activate(TextView textView)
        {
            Active = textView;
            DocumentActivated?.Invoke(this, new TextViewEventArgs(textView));
        }

        internal void RaiseTextChanged(TextView textView) { TextChanged?.Invoke(this, new TextViewEventArgs(textView)); }
        internal void RaiseEditorPaint(TextView textView) { EditorPaint?.Invoke(this, new TextViewEventArgs(textView)); }
        internal void RaiseMouseHover(TextView textView, SourcePoint point) { MouseHover?.Invoke(this, new EditorPointEventArgs(textView, point)); }
        internal void RaiseContextMenuOpening(TextView textView, SourcePoint point) { ContextMenuOpening?.Invoke(this, new EditorPointEventArgs(textView, point)); }
    }

    public class ProjectElement : IProjectElement
    {
        public ProjectElement(string language, Project project) { Language = language; Project = project; }
        public string Language { get; }
        public Project Project { get; }
    }

    /// <summary>An editor window on one document. It paints by keeping the ranges it highlights.</summary>
    public class TextView
    {
        private readonly List<SourceRange> m_Highlights = new List<SourceRange>();

        public TextView(TextDocument textDocument)
        {
            TextDocument = textDocument;
            textDocument.View = this;
            LineHeight = 16;
            CharWidth = 8;
        }

        public TextDocument TextDocument { get; }
        public int LineHeight { get; }
        public int CharWidth { get; }

        public IList<SourceRange> Highlights
        {
            get { lock (m_Highlights) { return m_Highlights.ToArray(); } }
        }

        /// <summary>The screen point of a line and column; the view stands at the screen's origin.</summary>
        public Point GetPoint(SourcePoint point)
        {
            return new Point((point.Offset - 1) * CharWidth, (point.Line - 1) * LineHeight);
        }

        public void HighlightRange(SourceRange range)
        {
            lock (m_Highlights) { m_Highlights.Add(range); }
        }

        /// <summary>Repaints the view: the highlights are dropped and the plug-ins paint again.</summary>
        public void Invalidate()
        {
            lock (m_Highlights) { m_Highlights.Clear(); }
            // In this stub, EditorPaint is raised at once on the calling thread, which is why an
            // Updated status here means the highlights are already drawn. In DXCore, invalidating
            // marks the window and painting follows later on the UI thread.
            CodeRush.TextViews.RaiseEditorPaint(this);
        }

        public void Invalidate(LanguageElement element)
        {
            // In this stub, the element is ignored and the whole view is repainted immediately,
            // unlike DXCore, where this overload invalidates only the element's area.
            Invalidate();
        }

        public void Hover(SourcePoint point) { CodeRush.TextViews.RaiseMouseHover(this, point); }
        public void OpenContextMenu(SourcePoint point) { CodeRush.TextViews.RaiseContextMenuOpening(this, point); }
    }

    /// <summary>A document's text, parsed again after each edit.</summary>
    public class TextDocument : IDocument
    {
        public TextDocument(string text, IProjectElement projectElement)
        {
            Language = projectElement.Language;
            ProjectElement = projectElement;
            SetText(text);
        }

        public string Text { get; private set; }
        public string Language { get; }
        public IProjectElement ProjectElement { get; }
        public LanguageElement FileNode { get; private set; }
        public TextView View { get; internal set; }

        public void Replace(SourceRange range, string text, string operation)
        {
            int start = GetIndex(range.Start);
            SetText(Text.Substring(0, start) + text + Text.Substring(GetIndex(range.End)));
        }

        public void InsertText(SourcePoint point, string text)
        {
            SetText(Text.Insert(GetIndex(point), text));
        }

        private int GetIndex(SourcePoint point)
        {
            int index = 0;
            for (int line = 1; line < point.Line; line++)
            {
                index = Text.IndexOf('\n', index) + 1;
            }
            return index + point.Offset - 1;
        }

        private void SetText(string text)
        {
            Text = text;
            FileNode = Language == "CSharp" ? CSharpParser.Parse(this) : new LanguageElement { Document = this };
            if (View != null)
            {
                CodeRush.TextViews.RaiseTextChanged(View);
            }
        }
    }
}

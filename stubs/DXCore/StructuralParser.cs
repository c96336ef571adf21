// A plain stand-in of DXCore's parse tree: the element kinds that the plug-in tests and reads,
// built from C# source by Roslyn's parser. Lines and columns are 1-based.
namespace DevExpress.CodeRush.StructuralParser
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DevExpress.CodeRush.Core;
    using Microsoft.CodeAnalysis;
    using Microsoft.CodeAnalysis.CSharp;
    using Microsoft.CodeAnalysis.CSharp.Syntax;
    using Microsoft.CodeAnalysis.Text;

    public struct SourcePoint
    {
        public SourcePoint(int line, int offset) { Line = line; Offset = offset; }
        public int Line { get; }
        public int Offset { get; }

        public static bool operator <(SourcePoint a, SourcePoint b) { return a.Line < b.Line || (a.Line == b.Line && a.Offset < b.Offset); }
        public static bool operator >(SourcePoint a, SourcePoint b) { return b < a; }
    }

    /// <summary>From Start up to End, End not included.</summary>
    public struct SourceRange
    {
        public SourceRange(int startLine, int startOffset, int endLine, int endOffset)
        {
            Start = new SourcePoint(startLine, startOffset);
            End = new SourcePoint(endLine, endOffset);
        }

        public SourcePoint Start { get; }
        public SourcePoint End { get; }
        public bool IsEmpty { get { return !(Start < End); } }
        public bool Contains(SourcePoint point) { return !(point < Start) && point < End; }
    }

    public enum MemberVisibility { Private, Protected, Assembly, ProtectedOrAssembly, Public, Published }

    public enum OperatorType { None, Unary, Binary }

    public interface IProjectElement
    {
        string Language { get; }
        EnvDTE.Project Project { get; }
    }

    public interface IDocument
    {
        string Language { get; }
        IProjectElement ProjectElement { get; }
    }

    /// <summary>An attribute as written on an element: its name and its arguments' text.</summary>
    public class ElementAttribute
    {
        public ElementAttribute(string name, IList<string> arguments) { Name = name; Arguments = arguments; }
        public string Name { get; }
        public IList<string> Arguments { get; }
    }

    public class LanguageElement
    {
        public LanguageElement() { Nodes = new List<LanguageElement>(); Attributes = new List<ElementAttribute>(); }
        public string Name { get; set; }
        public SourceRange Range { get; set; }
        public int StartLine { get { return Range.Start.Line; } }
        public int StartOffset { get { return Range.Start.Offset; } }
        public List<LanguageElement> Nodes { get; }
        public List<ElementAttribute> Attributes { get; }
        public TextDocument Document { get; set; }
        public TextView View { get { return Document.View; } }
    }

    public class AccessSpecifiedElement : LanguageElement
    {
        public MemberVisibility Visibility { get; set; }
        /// <summary>The written access modifiers; empty when none is written.</summary>
        public SourceRange VisibilityRange { get; set; }
        public bool VisibilityIsFixed { get; set; }
    }

    public class Variable : AccessSpecifiedElement
    {
        public bool IsField { get; set; }
        public bool IsLocal { get; set; }
        public bool IsConst { get; set; }
        public bool IsReadOnly { get; set; }
    }

    public class Param : LanguageElement
    {
        public string ParamType { get; set; }
    }

    public class Event : AccessSpecifiedElement { }

    public class Property : AccessSpecifiedElement
    {
        public bool IsIndexed { get; set; }
    }

    public class Method : AccessSpecifiedElement
    {
        public bool IsConstructor { get; set; }
        public bool IsDestructor { get; set; }
        public OperatorType OverloadsOperator { get; set; }
        public bool IsImplicitCast { get; set; }
        public bool IsExplicitCast { get; set; }

        /// <summary>Takes a sender and an event argument, as (object sender, XxxEventArgs e).</summary>
        public bool IsEventHandler()
        {
            List<Param> parameters = Nodes.OfType<Param>().ToList();
            return parameters.Count == 2 && (parameters[0].ParamType == "object" || parameters[0].ParamType == "System.Object")
                && parameters[1].ParamType.EndsWith("EventArgs", StringComparison.Ordinal);
        }
    }

    public interface ITypeElement
    {
        bool Is(ITypeElement typeElement);
        bool Is(Type type);
    }

    /// <summary>A class, structure, interface, enumeration or delegate declared in source.</summary>
    public class TypeDeclaration : AccessSpecifiedElement, ITypeElement
    {
        public TypeDeclaration() { BaseTypeNames = new List<string>(); Usings = new List<string>(); }
        public string FullName { get; set; }
        public List<string> BaseTypeNames { get; }
        /// <summary>The namespaces that the file imports, to resolve the base type names.</summary>
        public List<string> Usings { get; }

        public ITypeElement[] GetBaseTypes()
        {
            return BaseTypeNames.Select(Resolve).ToArray();
        }

        public bool Is(ITypeElement typeElement)
        {
            return ReferenceEquals(this, typeElement) || GetBaseTypes().Any(b => b.Is(typeElement));
        }

        public bool Is(Type type)
        {
            return FullName == type.FullName || GetBaseTypes().Any(b => b.Is(type));
        }

        private ITypeElement Resolve(string name)
        {
            TypeDeclaration declared = AllNodes(Document.FileNode).OfType<TypeDeclaration>()
                .FirstOrDefault(t => t.Name == name || t.FullName == name);
            if (declared != null)
            {
                return declared;
            }

            IEnumerable<string> candidates = new[] { name }.Concat(Usings.Select(u => u + "." + name));
            Type type = candidates.SelectMany(c => AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(c)))
                .FirstOrDefault(t => t != null);
            return new ReferencedType(name, type);
        }

        private static IEnumerable<LanguageElement> AllNodes(LanguageElement element)
        {
            return element.Nodes.SelectMany(n => new[] { n }.Concat(AllNodes(n)));
        }
    }

    public class Class : TypeDeclaration { }
    public class Struct : TypeDeclaration { }
    public class Interface : TypeDeclaration { }
    public class Enumeration : TypeDeclaration { }
    public class DelegateDefinition : TypeDeclaration { }
    public class EnumElement : LanguageElement { }

    /// <summary>A base type declared outside the document; its type is null when not found.</summary>
    internal class ReferencedType : ITypeElement
    {
        private readonly string m_Name;
        private readonly Type m_Type;

        public ReferencedType(string name, Type type) { m_Name = name; m_Type = type; }

        public bool Is(ITypeElement typeElement)
        {
            ReferencedType other = typeElement as ReferencedType;
            return other != null && (m_Type != null ? other.m_Type == m_Type : other.m_Name == m_Name);
        }

        public bool Is(Type type)
        {
            return m_Type != null && type.IsAssignableFrom(m_Type);
        }
    }

    /// <summary>Builds the element tree of a C# document.</summary>
    public static class CSharpParser
    {
        public static LanguageElement Parse(TextDocument document)
        {
            LanguageElement file = new LanguageElement { Name = "File", Document = document };
            CompilationUnitSyntax root = (CompilationUnitSyntax)CSharpSyntaxTree.ParseText(document.Text).GetRoot();
            List<string> usings = root.DescendantNodes().OfType<UsingDirectiveSyntax>().Select(u => u.Name.ToString()).ToList();
            AddChildren(file, root, usings);
            return file;
        }

        private static void AddChildren(LanguageElement parent, SyntaxNode node, List<string> usings)
        {
            foreach (SyntaxNode child in node.ChildNodes())
            {
                List<LanguageElement> elements = Create(child, parent, usings);
                foreach (LanguageElement element in elements)
                {
                    element.Document = parent.Document;
                    parent.Nodes.Add(element);
                }
                AddChildren(elements.Count == 1 ? elements[0] : parent, child, usings);
            }
        }

        private static List<LanguageElement> Create(SyntaxNode node, LanguageElement parent, List<string> usings)
        {
            List<LanguageElement> result = new List<LanguageElement>();
            if (node is ParameterSyntax && node.Parent.Parent is MemberDeclarationSyntax)
            {
                ParameterSyntax parameter = (ParameterSyntax)node;
                result.Add(Locate(new Param { Name = parameter.Identifier.Text, ParamType = parameter.Type == null ? string.Empty : parameter.Type.ToString() }, node, parameter.AttributeLists));
                return result;
            }

            if (node is EnumMemberDeclarationSyntax)
            {
                EnumMemberDeclarationSyntax member = (EnumMemberDeclarationSyntax)node;
                result.Add(Locate(new EnumElement { Name = member.Identifier.Text }, node, member.AttributeLists));
                return result;
            }

            if (node is LocalDeclarationStatementSyntax)
            {
                foreach (VariableDeclaratorSyntax declarator in ((LocalDeclarationStatementSyntax)node).Declaration.Variables)
                {
                    result.Add(Locate(new Variable { Name = declarator.Identifier.Text, IsLocal = true, VisibilityIsFixed = true }, declarator, default(SyntaxList<AttributeListSyntax>)));
                }
                return result;
            }

            MemberDeclarationSyntax declaration = node as MemberDeclarationSyntax;
            if (declaration == null || node is NamespaceDeclarationSyntax)
            {
                return result;
            }

            SyntaxTokenList modifiers = declaration.Modifiers;
            bool inInterface = parent is Interface;
            if (node is BaseFieldDeclarationSyntax)
            {
                foreach (VariableDeclaratorSyntax declarator in ((BaseFieldDeclarationSyntax)node).Declaration.Variables)
                {
                    result.Add(node is EventFieldDeclarationSyntax
                        ? (LanguageElement)new Event { Name = declarator.Identifier.Text, VisibilityIsFixed = inInterface }
                        : new Variable { Name = declarator.Identifier.Text, IsField = true, IsConst = Has(modifiers, SyntaxKind.ConstKeyword), IsReadOnly = Has(modifiers, SyntaxKind.ReadOnlyKeyword) });
                }
            }
            else
            {
                result.Add(CreateMember(declaration, parent, usings));
            }

            foreach (AccessSpecifiedElement element in result)
            {
                Locate(element, node, declaration.AttributeLists);
                SetVisibility(element, modifiers, parent);
            }
            return result;
        }

        private static AccessSpecifiedElement CreateMember(MemberDeclarationSyntax declaration, LanguageElement parent, List<string> usings)
        {
            bool inInterface = parent is Interface;
            bool isStatic = Has(declaration.Modifiers, SyntaxKind.StaticKeyword);
            if (declaration is BaseTypeDeclarationSyntax || declaration is DelegateDeclarationSyntax)
            {
                TypeDeclaration type = declaration is ClassDeclarationSyntax ? new Class()
                    : declaration is StructDeclarationSyntax ? new Struct()
                    : declaration is InterfaceDeclarationSyntax ? new Interface()
                    : declaration is EnumDeclarationSyntax ? (TypeDeclaration)new Enumeration() : new DelegateDefinition();
                type.Name = declaration is DelegateDeclarationSyntax ? ((DelegateDeclarationSyntax)declaration).Identifier.Text : ((BaseTypeDeclarationSyntax)declaration).Identifier.Text;
                type.FullName = string.Join(".", declaration.Ancestors().OfType<NamespaceDeclarationSyntax>().Reverse().Select(n => n.Name.ToString()).Concat(new[] { type.Name }));
                type.Usings.AddRange(usings);
                BaseListSyntax baseList = declaration is BaseTypeDeclarationSyntax ? ((BaseTypeDeclarationSyntax)declaration).BaseList : null;
                if (baseList != null)
                {
                    type.BaseTypeNames.AddRange(baseList.Types.Select(t => t.Type.ToString()));
                }
                type.VisibilityIsFixed = inInterface;
                return type;
            }

            if (declaration is BasePropertyDeclarationSyntax)
            {
                bool isExplicit = ((BasePropertyDeclarationSyntax)declaration).ExplicitInterfaceSpecifier != null;
                if (declaration is EventDeclarationSyntax)
                {
                    return new Event { Name = ((EventDeclarationSyntax)declaration).Identifier.Text, VisibilityIsFixed = inInterface || isExplicit };
                }
                return new Property
                {
                    Name = declaration is PropertyDeclarationSyntax ? ((PropertyDeclarationSyntax)declaration).Identifier.Text : "this",
                    IsIndexed = declaration is IndexerDeclarationSyntax,
                    VisibilityIsFixed = inInterface || isExplicit
                };
            }

            Method method = new Method { VisibilityIsFixed = inInterface };
            if (declaration is MethodDeclarationSyntax)
            {
                MethodDeclarationSyntax syntax = (MethodDeclarationSyntax)declaration;
                method.Name = syntax.Identifier.Text;
                method.VisibilityIsFixed |= syntax.ExplicitInterfaceSpecifier != null;
            }
            else if (declaration is ConstructorDeclarationSyntax)
            {
                method.Name = ((ConstructorDeclarationSyntax)declaration).Identifier.Text;
                method.IsConstructor = true;
                method.VisibilityIsFixed = isStatic;
            }
            else if (declaration is DestructorDeclarationSyntax)
            {
                method.Name = "~" + ((DestructorDeclarationSyntax)declaration).Identifier.Text;
                method.IsDestructor = true;
                method.VisibilityIsFixed = true;
            }
            else if (declaration is OperatorDeclarationSyntax)
            {
                OperatorDeclarationSyntax syntax = (OperatorDeclarationSyntax)declaration;
                method.Name = "operator " + syntax.OperatorToken.Text;
                method.OverloadsOperator = syntax.ParameterList.Parameters.Count == 1 ? OperatorType.Unary : OperatorType.Binary;
            }
            else if (declaration is ConversionOperatorDeclarationSyntax)
            {
                ConversionOperatorDeclarationSyntax syntax = (ConversionOperatorDeclarationSyntax)declaration;
                method.Name = syntax.ImplicitOrExplicitKeyword.Text + " operator " + syntax.Type;
                method.IsImplicitCast = syntax.ImplicitOrExplicitKeyword.IsKind(SyntaxKind.ImplicitKeyword);
                method.IsExplicitCast = !method.IsImplicitCast;
            }
            return method;
        }

        /// <summary>The element starts at its first token after its attributes.</summary>
        private static T Locate<T>(T element, SyntaxNode node, SyntaxList<AttributeListSyntax> attributeLists) where T : LanguageElement
        {
            SyntaxToken first = attributeLists.Count > 0 ? attributeLists.Last().GetLastToken().GetNextToken() : node.GetFirstToken();
            element.Range = new SourceRange(Point(first.GetLocation().GetLineSpan().StartLinePosition).Line, Point(first.GetLocation().GetLineSpan().StartLinePosition).Offset,
                Point(node.GetLocation().GetLineSpan().EndLinePosition).Line, Point(node.GetLocation().GetLineSpan().EndLinePosition).Offset);
            foreach (AttributeSyntax attribute in attributeLists.SelectMany(l => l.Attributes))
            {
                List<string> arguments = attribute.ArgumentList == null ? new List<string>() : attribute.ArgumentList.Arguments.Select(a => a.ToString()).ToList();
                element.Attributes.Add(new ElementAttribute(attribute.Name.ToString(), arguments));
            }
            return element;
        }

        private static void SetVisibility(AccessSpecifiedElement element, SyntaxTokenList modifiers, LanguageElement parent)
        {
            List<SyntaxToken> access = modifiers.Where(m => m.IsKind(SyntaxKind.PublicKeyword) || m.IsKind(SyntaxKind.PrivateKeyword)
                || m.IsKind(SyntaxKind.ProtectedKeyword) || m.IsKind(SyntaxKind.InternalKeyword)).ToList();
            if (access.Count > 0)
            {
                SourcePoint start = Point(access.First().GetLocation().GetLineSpan().StartLinePosition);
                SourcePoint end = Point(access.Last().GetLocation().GetLineSpan().EndLinePosition);
                element.VisibilityRange = new SourceRange(start.Line, start.Offset, end.Line, end.Offset);
            }

            if (parent is Interface)
            {
                element.Visibility = MemberVisibility.Public;
            }
            else if (access.Count == 0)
            {
                element.Visibility = parent is TypeDeclaration ? MemberVisibility.Private : MemberVisibility.Assembly;
            }
            else if (access.Count == 2)
            {
                element.Visibility = Has(modifiers, SyntaxKind.InternalKeyword) ? MemberVisibility.ProtectedOrAssembly : MemberVisibility.Private;
            }
            else
            {
                element.Visibility = access[0].IsKind(SyntaxKind.PublicKeyword) ? MemberVisibility.Public
                    : access[0].IsKind(SyntaxKind.PrivateKeyword) ? MemberVisibility.Private
                    : access[0].IsKind(SyntaxKind.ProtectedKeyword) ? MemberVisibility.Protected : MemberVisibility.Assembly;
            }
        }

        private static bool Has(SyntaxTokenList modifiers, SyntaxKind kind)
        {
            return modifiers.Any(m => m.IsKind(kind));
        }

        private static SourcePoint Point(LinePosition position)
        {
            return new SourcePoint(position.Line + 1, position.Character + 1);
        }
    }
}

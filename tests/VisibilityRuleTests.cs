/*
 * Tests the visibility rule and the code type classifier directly on parsed elements, without a
 * Host. Parse turns C# text into a document with no project and collects every node depth first,
 * each parent before its children. Check builds rule data for one element from its code type and a
 * set of allowed visibility flags, applies the rule, and returns the violation's description, or
 * null when there is none.
 */
using System.Collections.Generic;
using System.Linq;
using CodeStyleEnforcer.Attributes;
using DevExpress.CodeRush.Core;
using DevExpress.CodeRush.StructuralParser;
using Jalmera.Galritix.DXCore.CodeStyleEnforcer;
using Xunit;

public class VisibilityRuleTests
{
    private static List<LanguageElement> Parse(string source)
    {
        List<LanguageElement> elements = new List<LanguageElement>();
        Collect(new TextDocument(source, new ProjectElement("CSharp", null)).FileNode, elements);
        return elements;
    }

    private static void Collect(LanguageElement parent, List<LanguageElement> elements)
    {
        foreach (LanguageElement element in parent.Nodes)
        {
            // Each node is added before its children, so a type precedes its members in the list.
            elements.Add(element);
            Collect(element, elements);
        }
    }

    private static string Check(LanguageElement element, Visibility allowed)
    {
        VisibilityRuleData data = new VisibilityRuleData();
        // The code type is taken from the element itself, so the same allowed flags are judged per
        // kind, as the messages naming class or field show.
        data.CodeType = CodeTypeFactory.GetCodeType(element);
        data.AllowedVisibility = allowed;
        ICodeRuleViolation violation = ((ICodeRule)new VisibilityRule(data)).ApplyRule(element);
        return violation == null ? null : violation.Description;
    }

    [Fact]
    public void Check_ReportsMissingAndDisallowedModifiers_AndSkipsIgnoredAndFixedElements()
    {
        List<LanguageElement> elements = Parse(
            "public class C\n{\n    int m_A;\n    private class Nested { }\n    [IgnoreRuleCheck(Rules.Visibility)] int m_B;\n    [CodeStyleEnforcer.Attributes.IgnoreRuleCheckAttribute(Rules.Visibility)] class Skipped { }\n    public void M() { }\n}\npublic interface IRun { void Run(); }\n");
        // Every named element is checked against public and internal, with an explicit modifier
        // required.
        Dictionary<string, string> results = elements.Where(e => e.Name != null).ToDictionary(e => e.Name, e => Check(e, Visibility.Public | Visibility.Internal | Visibility.Explicit));

        Assert.Equal("Visibility has to be specified explicitly.", results["m_A"]);
        // Nested has an explicit private, which the allowed set lacks, so the message names its
        // kind.
        Assert.Equal("The specified visibility is not allowed for class.", results["Nested"]);
        // The attribute is honoured in both its short and its fully qualified form, each with
        // Rules.Visibility.
        Assert.Null(results["m_B"]);
        Assert.Null(results["Skipped"]);
        Assert.Null(results["M"]);
        // Run, declared in an interface, has no modifier but gets no violation, unlike m_A.
        Assert.Null(results["Run"]);
    }

    [Fact]
    public void Check_WithoutExplicitRequired_TestsTheDefaultVisibility()
    {
        LanguageElement field = Parse("class C { int m_A; }").Single(e => e.Name == "m_A");

        // Without Explicit in the set, a missing modifier counts as the default: a field defaults
        // to private, so Private passes and Public alone fails.
        Assert.Null(Check(field, Visibility.Private));
        Assert.Equal("The specified visibility is not allowed for field.", Check(field, Visibility.Public));
    }

    [Fact]
    public void GetCodeType_ClassifiesElementsByTheirKindModifiersAndBaseTypes()
    {
        // Names repeat, so elements are grouped and the last of each is classified; for C the
        // class comes first in depth-first order and its constructor later, so C maps to
        // Constructor.
        Dictionary<string, CodeTypes> types = Parse(
            "using System;\nclass Error : ArgumentException { }\nclass DeepError : Error { }\nclass MarkAttribute : System.Attribute { }\n" +
            "class C\n{\n    const int Max = 1;\n    public readonly int Open;\n    protected readonly int m_Closed;\n    int this[int i] { get { return i; } }\n" +
            "    C() { }\n    ~C() { }\n    void OnClick(object sender, EventArgs e) { int count = 0; }\n    public static C operator +(C a, C b) { return a; }\n    public static implicit operator int(C c) { return 0; }\n}\n")
            .Where(e => e.Name != null).GroupBy(e => e.Name).ToDictionary(g => g.Key, g => CodeTypeFactory.GetCodeType(g.Last()));

        Assert.Equal(CodeTypes.Exception, types["Error"]);
        // DeepError derives only from Error, so its Exception type is found through the base chain
        // rather than directly from ArgumentException.
        Assert.Equal(CodeTypes.Exception, types["DeepError"]);
        Assert.Equal(CodeTypes.Attribute, types["MarkAttribute"]);
        Assert.Equal(CodeTypes.ConstantField, types["Max"]);
        Assert.Equal(CodeTypes.ReadonlyField, types["Open"]);
        Assert.Equal(CodeTypes.PrivateReadonlyField, types["m_Closed"]);
        Assert.Equal(CodeTypes.Indexer, types["this"]);
        Assert.Equal(CodeTypes.Constructor, types["C"]);
        Assert.Equal(CodeTypes.Destructor, types["~C"]);
        Assert.Equal(CodeTypes.EventHandler, types["OnClick"]);
        Assert.Equal(CodeTypes.Parameter, types["sender"]);
        Assert.Equal(CodeTypes.Variable, types["count"]);
        Assert.Equal(CodeTypes.OperatorOverload, types["operator +"]);
        Assert.Equal(CodeTypes.ImplicitCastOperator, types["implicit operator int"]);
    }
}

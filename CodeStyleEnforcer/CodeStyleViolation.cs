/*
 * Holds a violation's range and rule, and exposes them through ICodeRuleViolation. Description,
 * Tooltip and AddToContextMenu are implemented explicitly and forward to protected virtual or
 * abstract members. Subclasses change the text or the fix items by overriding those members, while
 * callers such as the plug-in reach them only through the interface. Tooltip falls back to
 * Description unless it is overridden.
 */
namespace Jalmera.Galritix.DXCore.CodeStyleEnforcer
{
    using global::CodeStyleEnforcer.Attributes;
    using DevExpress.CodeRush.StructuralParser;

    /// <summary>
    /// Base of the violations: where a rule is broken, which rule and how to tell and fix it.
    /// </summary>
    public abstract class CodeStyleViolation : ICodeRuleViolation
    {
        private SourceRange m_Range;

        private Rules m_RuleType;

        /// <summary>
        /// Starts empty rather than null, so a hint shown before any description is set gets an
        /// empty string.
        /// </summary>
        private string m_Description = string.Empty;

        protected CodeStyleViolation(SourceRange range, Rules ruleType)
        {
            m_Range = range;
            m_RuleType = ruleType;
        }

        public SourceRange Range
        {
            get
            {
                return m_Range;
            }
            set
            {
                m_Range = value;
            }
        }

        public Rules RuleType
        {
            get
            {
                return m_RuleType;
            }
        }

        protected virtual string Description
        {
            get
            {
                return m_Description;
            }
            set
            {
                m_Description = value;
            }
        }

        protected virtual string Tooltip
        {
            get
            {
                return Description;
            }
        }

        /// <summary>
        /// Adds the items that fix the violation to the editor's context menu.
        /// </summary>
        protected abstract void AddToContextMenu();

        string ICodeRuleViolation.Description
        {
            get
            {
                return Description;
            }
            set
            {
                Description = value;
            }
        }

        string ICodeRuleViolation.Tooltip
        {
            get
            {
                return Tooltip;
            }
        }

        void ICodeRuleViolation.AddToContextMenu()
        {
            AddToContextMenu();
        }
    }
}

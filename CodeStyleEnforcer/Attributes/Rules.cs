namespace CodeStyleEnforcer.Attributes
{
    using System;

    /// <summary>
    /// The rules that code is checked against.
    /// </summary>
    public enum Rules
    {
        Visibility
    }

    /// <summary>
    /// Marks an element whose check against the given rule is skipped.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class IgnoreRuleCheckAttribute : Attribute
    {
        private readonly Rules m_Rule;

        public IgnoreRuleCheckAttribute(Rules rule)
        {
            m_Rule = rule;
        }

        public Rules Rule
        {
            get
            {
                return m_Rule;
            }
        }
    }
}

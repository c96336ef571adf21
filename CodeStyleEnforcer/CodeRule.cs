namespace Jalmera.Galritix.DXCore.CodeStyleEnforcer
{
    using System;
    using global::CodeStyleEnforcer.Attributes;
    using DevExpress.CodeRush.StructuralParser;

    /// <summary>
    /// Base of the rules: applies a rule to an element and describes its violation.
    /// </summary>
    public abstract class CodeRule : ICodeRule
    {
        private string m_ViolationDescription = string.Empty;

        public string ViolationDescription
        {
            get
            {
                return m_ViolationDescription;
            }
            set
            {
                m_ViolationDescription = value;
            }
        }

        /// <summary>
        /// Applies the rule to the element; returns null when the element keeps the rule.
        /// </summary>
        protected abstract ICodeRuleViolation ApplyRule(LanguageElement languageElement);

        /// <summary>
        /// True when the element carries the ignore attribute naming the rule, as
        /// [IgnoreRuleCheck(Rules.Visibility)].
        /// </summary>
        protected bool IgnoreRuleCheck(Rules rule, LanguageElement languageElement)
        {
            foreach (ElementAttribute attribute in languageElement.Attributes)
            {
                string name = attribute.Name.Substring(attribute.Name.LastIndexOf('.') + 1);
                if (name + "Attribute" != typeof(IgnoreRuleCheckAttribute).Name && name != typeof(IgnoreRuleCheckAttribute).Name)
                {
                    continue;
                }

                foreach (string argument in attribute.Arguments)
                {
                    if (argument == rule.ToString() || argument.EndsWith("." + rule, StringComparison.Ordinal))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        ICodeRuleViolation ICodeRule.ApplyRule(LanguageElement languageElement)
        {
            return ApplyRule(languageElement);
        }
    }
}

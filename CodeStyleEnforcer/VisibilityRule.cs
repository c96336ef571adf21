/*
 * Checks one language element at a time against a set of allowed visibility flags and reports a
 * VisibilityRuleViolation when the element breaks that set. The allowed flags live in a
 * VisibilityRuleData object held by the rule, so changes made through AllowedVisibility go
 * straight into that data. A check first handles the Explicit flag, which requires a written
 * access keyword. Only after that does it compare the element's actual visibility with the allowed
 * set.
 */
namespace Jalmera.Galritix.DXCore.CodeStyleEnforcer
{
    using System;
    using global::CodeStyleEnforcer.Attributes;
    using DevExpress.CodeRush.StructuralParser;
    using DevExpress.CodeRush.Core;


    /// <summary>
    /// Implements a rule that checks for visibility.
    /// </summary>
    public class VisibilityRule : CodeRule, IVisibilityRule
    {
        private VisibilityRuleData m_VisibilityRuleData;

        public VisibilityRule()
        {
            m_VisibilityRuleData = new VisibilityRuleData();
        }

        public VisibilityRule(VisibilityRuleData visibilityRuleData)
        {
            m_VisibilityRuleData = visibilityRuleData;

            // The code type description is lower-cased so it fits in the middle of the violation
            // sentence.
            string codeTypeDescription = CodeTypeFactory.GetDescription(m_VisibilityRuleData.CodeType);
            codeTypeDescription = codeTypeDescription.ToLower();

            ViolationDescription = String.Format("The specified visibility is not allowed for {0}.",
                codeTypeDescription);
        }

        /// <summary>
        /// Gets or sets the allowed visibility.
        /// </summary>
        /// <value>The allowed visibility.</value>
        protected virtual Visibility AllowedVisibility
        {
            get
            {
                return m_VisibilityRuleData.AllowedVisibility;
            }
            set
            {
                m_VisibilityRuleData.AllowedVisibility = value;
            }
        }

        /// <summary>
        /// Applies the rule to the specified input.
        /// </summary>
        /// <returns></returns>
        protected override ICodeRuleViolation ApplyRule(LanguageElement languageElement)
        {
            if (IgnoreRuleCheck(Rules.Visibility, languageElement))
            {
                return null;
            }

            AccessSpecifiedElement accessSpecifiedElement = languageElement
                as AccessSpecifiedElement;

            if (accessSpecifiedElement == null)
            {
                return null;
            }

            // Elements whose visibility cannot be changed are never reported.
            if (accessSpecifiedElement.VisibilityIsFixed)
            {
                return null;
            }

            // When explicit visibility is required and no keyword is written, this violation is
            // returned without checking the allowed set. There is no keyword range to mark, so its
            // range runs from one character before to one character after the element's start
            // offset on its start line.
            if (((AllowedVisibility & Visibility.Explicit) == Visibility.Explicit) &&
                (IsDefaultVisibility(accessSpecifiedElement)))
            {
                SourceRange range = new SourceRange(accessSpecifiedElement.StartLine,
                    accessSpecifiedElement.StartOffset - 1, accessSpecifiedElement.StartLine,
                    accessSpecifiedElement.StartOffset + 1);

                return new VisibilityRuleViolation(range,
                    Rules.Visibility, this, languageElement, false);
            }

            // The parser's visibility is mapped onto the rule's flags, and any value not listed
            // below stays Illegal.
            Visibility visibility = Visibility.Illegal;
            switch (accessSpecifiedElement.Visibility)
            {
                case MemberVisibility.Assembly:
                    {
                        visibility = Visibility.Internal;
                    }
                    break;

                case MemberVisibility.Private:
                    {
                        visibility = Visibility.Private;
                    }
                    break;

                case MemberVisibility.Protected:
                    {
                        visibility = Visibility.Protected;
                    }
                    break;

                case MemberVisibility.ProtectedOrAssembly:
                    {
                        visibility = Visibility.ProtectedInternal;
                    }
                    break;

                case MemberVisibility.Public:
                    {
                        visibility = Visibility.Public;
                    }
                    break;

                default:
                    visibility = Visibility.Illegal;
                    break;
            }

            // A violation arises when the mapped flag shares no bit with the allowed set, for
            // example a protected member when only Public and Private are allowed. It marks the
            // keyword's range and records that a keyword was written.
            if ((visibility & AllowedVisibility) == 0)
            {
                return new VisibilityRuleViolation
                    (accessSpecifiedElement.VisibilityRange,
                    Rules.Visibility, this, languageElement, true);
            }

            return null;
        }

        internal static bool IsDefaultVisibility(AccessSpecifiedElement element)
        {
            if (element == null)
            {
                return false;
            }

            // An empty visibility range is taken to mean that no access keyword was written.
            if (element.VisibilityRange.IsEmpty)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The interface property forwards to the virtual property, so overrides in derived rules
        /// also apply when the rule is used through the interface.
        /// </summary>
        Visibility IVisibilityRule.AllowedVisibility
        {
            get
            {
                return AllowedVisibility;
            }
            set
            {
                AllowedVisibility = value;
            }
        }
    }
}

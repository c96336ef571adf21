/*
 * Describes a visibility violation and offers fixes from the editor context menu. It keeps the
 * rule, the element and a flag telling whether the element had a written keyword. That flag picks
 * both the message and the way a fix edits the text. The menu lists each single visibility the
 * rule allows, tagging each item with its enum name. Clicking an item parses the tag back,
 * replaces the existing keyword or inserts a new one, and then invalidates the element's view.
 */
namespace Jalmera.Galritix.DXCore.CodeStyleEnforcer
{
    using global::CodeStyleEnforcer.Attributes;
    using DevExpress.CodeRush.Core;
    using DevExpress.CodeRush.Menus;
    using DevExpress.CodeRush.PlugInCore;
    using DevExpress.CodeRush.StructuralParser;

    /// <summary>
    /// Implements a code rule violation with fixing capabilities.
    /// </summary>
    public class VisibilityRuleViolation : CodeStyleViolation
    {
        private IVisibilityRule m_ViolatedVisibilityRule;

        private LanguageElement m_LanguageElement;

        /// <summary>
        /// True when a keyword was written but is not allowed; false when an explicit keyword was
        /// required and is missing.
        /// </summary>
        private bool m_IsExplicitVisibilityOK;

        /// <summary>
        /// Initializes a new instance of the <see cref="VisibilityRuleViolation"/> class.
        /// </summary>
        /// <param name="range">The range.</param>
        /// <param name="ruleType">Type of the rule.</param>
        /// <param name="violatedVisibilityRule">The visibility rule.</param>
        public VisibilityRuleViolation(SourceRange range, Rules ruleType,
            IVisibilityRule violatedVisibilityRule, LanguageElement languageElement,
            bool isExplicitVisibilityOK) : base(range, ruleType)
        {
            m_ViolatedVisibilityRule = violatedVisibilityRule;
            m_LanguageElement = languageElement;
            m_IsExplicitVisibilityOK = isExplicitVisibilityOK;
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        protected override string Description
        {
            get
            {
                string description = string.Empty;

                // The description is computed from the flag on every read, and a value passed to
                // the setter goes only to the base.
                if (m_IsExplicitVisibilityOK)
                {
                    description = m_ViolatedVisibilityRule.ViolationDescription;
                }
                else
                {
                    description = "Visibility has to be specified explicitly.";
                }

                return description;
            }
            set
            {
                base.Description = value;
            }
        }

        /// <summary>
        /// Gets the tooltip.
        /// </summary>
        /// <value>The tooltip.</value>
		protected override string Tooltip
		{
			get
			{
				// The tooltip joins the description, a line break and the fix hint.
				return string.Format("{0}{1}Right-click to fix.",
                    Description, System.Environment.NewLine);
			}
		}

        /// <summary>
        /// Adds contextual menu items for this violation. Called when the violation's context menu
        ///  is opened.
        /// </summary>
        protected override void AddToContextMenu()
        {
            // Every enum value is considered, so the filters below decide what is offered.
            Visibility [] visibilities = (Visibility[])System.Enum.GetValues(typeof(Visibility));

            foreach (Visibility visibility in visibilities)
            {
                switch (visibility)
                {
                    case Visibility.Illegal:
                        {
                            continue;
                        }
                    case Visibility.Explicit:
                        {
                            continue;
                        }
                }

                // Illegal, Explicit and All are never offered as menu items.
                if (visibility == Visibility.All)
                {
                    continue;
                }

                // A value is kept only if all of its bits are allowed; for example, with Public,
                // Private and Explicit allowed, the menu shows public and private.
                if ((m_ViolatedVisibilityRule.AllowedVisibility & visibility) != visibility)
                {
                    continue;
                }

                string visibilityName = GetVisibilityName(visibility);
                ContextMenu menu = MenuManager.AddEditorContextMenu();

                // The enum name becomes the item's tag, which OnVisibilityChange parses back.
                menu.AddMenuItem(visibilityName, visibility.ToString(),
                    new MenuButtonClickEventHandler(OnVisibilityChange));
            }
        }

        /// <summary>
        /// Handles the click on a visibility menu item.
        /// </summary>
        private void OnVisibilityChange(object sender, MenuButtonClickEventArgs eventArgs)
        {
            // Enum.Parse needs the tag to hold an exact Visibility name, as set in
            // AddToContextMenu.
            Visibility visibility = (Visibility)System.Enum.Parse(typeof(Visibility), eventArgs.Button.Tag);

            ChangeVisibility(visibility);
        }

        /// <summary>
        /// Changes the visibility.
        /// </summary>
        /// <param name="visibility">The visibility.</param>
        private void ChangeVisibility(Visibility visibility)
        {
            string visibilityName = GetVisibilityName(visibility);

            // Was the visibility specifed, but incorrect?
            if (m_IsExplicitVisibilityOK)
            {
                // Here Range covers the written keyword, so the keyword is replaced with the
                // chosen name under the description Change Visibility.
                CodeRush.TextViews.Active.TextDocument.Replace(Range, visibilityName,
                    "Change Visibility");
            }
            else
            {
                // With no keyword, Range is the short span around the element's start, and the
                // name is inserted at its start with a leading space.
                CodeRush.TextViews.Active.TextDocument.InsertText(
                    Range.Start, string.Format(" {0}", visibilityName));
            }

            // The view is invalidated for this element after the text change.
            m_LanguageElement.View.Invalidate(m_LanguageElement);
        }

        private static string GetVisibilityName(Visibility visibility)
        {
            string visibilityName = string.Empty;

            switch (visibility)
            {
                case Visibility.Internal:
                    {
                        visibilityName = "internal";
                    }
                    break;

                case Visibility.Private:
                    {
                        visibilityName = "private";
                    }
                    break;

                case Visibility.Protected:
                    {
                        visibilityName = "protected";
                    }
                    break;

                case Visibility.ProtectedInternal:
                    {
                        visibilityName = "protected internal";
                    }
                    break;

                case Visibility.Public:
                    {
                        visibilityName = "public";
                    }
                    break;

                default:
                    // Values without a keyword mapping, such as Illegal, Explicit or All, give an
                    // empty string.
                    visibilityName = string.Empty;
                    break;
            }

            return visibilityName;
        }

    }
}

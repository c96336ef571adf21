/*
 * Edits one code type's NameRuleData through a prefix text box and a casing drop-down inside a
 * group box. Setting CodeType titles the group, setting NameRuleData loads a rule into the
 * controls, and reading NameRuleData writes the control values back into the held rule. CodeType
 * should be set before a null rule is loaded, because the empty rule takes its code type at that
 * moment.
 */
using System;
using System.Windows.Forms;

namespace Jalmera.Galritix.DXCore.CodeStyleEnforcer
{
    /// <summary>
    /// Edits the name rule of one code type: the prefix and the casing of the name.
    /// </summary>
    public class NameRuleEditorControl : UserControl
    {
        private GroupBox m_NameRuleGroup;
        private TextBox m_Prefix;
        private ComboBox m_IdentifierCase;
        private CodeTypes m_CodeType;
        private NameRuleData m_NameRuleData;

        public NameRuleEditorControl()
        {
            m_NameRuleGroup = new GroupBox();
            m_NameRuleGroup.Dock = DockStyle.Fill;

            m_Prefix = new TextBox();
            m_Prefix.Name = "m_Prefix";
            // Each row puts its caption at x 12 and its control at x 100; the two rows sit at tops
            // 25 and 59.
            AddRow("Prefix:", m_Prefix, 25);

            m_IdentifierCase = new ComboBox();
            m_IdentifierCase.Name = "m_IdentifierCase";
            m_IdentifierCase.DropDownStyle = ComboBoxStyle.DropDownList;
            // Only these two casings can be chosen.
            m_IdentifierCase.Items.AddRange(new object[] { IdentifierCase.Pascal, IdentifierCase.Camel });
            AddRow("Case:", m_IdentifierCase, 59);

            Controls.Add(m_NameRuleGroup);
        }

        private void AddRow(string caption, Control control, int top)
        {
            Label label = new Label();
            label.Text = caption;
            label.AutoSize = true;
            // The caption sits 3 pixels below the control's top.
            label.Location = new System.Drawing.Point(12, top + 3);
            control.Location = new System.Drawing.Point(100, top);
            m_NameRuleGroup.Controls.Add(label);
            m_NameRuleGroup.Controls.Add(control);
        }

        /// <summary>
        /// The code type whose rule is edited; its description titles the editor.
        /// </summary>
        public CodeTypes CodeType
        {
            get
            {
                return m_CodeType;
            }
            set
            {
                m_CodeType = value;
                m_NameRuleGroup.Text = CodeTypeFactory.GetDescription(value);
            }
        }

        /// <summary>
        /// The rule as edited. With no stored rule the editor starts from an empty rule of its
        /// code type.
        /// </summary>
        public NameRuleData NameRuleData
        {
            get
            {
                if (m_NameRuleData == null)
                {
                    // Going through the setter creates the empty rule and loads it into the
                    // controls before they are read back below.
                    NameRuleData = null;
                }

                m_NameRuleData.Prefix = m_Prefix.Text;
                m_NameRuleData.IdentifierCase = (IdentifierCase)m_IdentifierCase.SelectedItem;
                // The same held object is returned on every read, so earlier references to it also
                // see the new values.
                return m_NameRuleData;
            }
            set
            {
                // The given rule is kept, not copied, and later reads write into it.
                m_NameRuleData = value;
                if (m_NameRuleData == null)
                {
                    m_NameRuleData = new NameRuleData();
                    // The empty rule gets whatever CodeType holds now.
                    m_NameRuleData.CodeType = m_CodeType;
                }

                m_Prefix.Text = m_NameRuleData.Prefix;
                m_IdentifierCase.SelectedItem = m_NameRuleData.IdentifierCase;
            }
        }
    }
}

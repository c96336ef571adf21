/*
 * Options page with two check boxes that set which interface implementation styles, implicit and
 * explicit, are allowed. ImplementationRulesData must be assigned before the page loads or saves.
 * Loading reads only the Method rule into the check boxes, while saving writes the same combined
 * flags to the Method, Property and Event rules and then persists them.
 */
using System.Windows.Forms;

namespace Jalmera.Galritix.DXCore.CodeStyleEnforcer
{
    public partial class ImplementationOptions : UserControl, IOptions
    {
        #region Constructors
        public ImplementationOptions()
        {
            InitializeComponent();
        }
        #endregion

        #region Fields
        private RulesData<ImplementationRuleData> m_ImplementationRulesData;
        #endregion

        #region Properties
        public RulesData<ImplementationRuleData> ImplementationRulesData
        {
            get { return m_ImplementationRulesData; }
            set { m_ImplementationRulesData = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Rule data missing for a category is skipped without error, so only categories that
        /// already have data are updated.
        /// </summary>
        private void WriteInterfaceImplementation(CodeTypes codeType, InterfaceImplementation interfaceImplementation, RulesData<ImplementationRuleData> implementationRulesData)
        {
            ImplementationRuleData data = implementationRulesData.GetRuleData(codeType);
            if (data != null)
            {
                data.InterfaceImplementation = interfaceImplementation;
                implementationRulesData.SetRuleData(data);
            }
        }

        /// <summary>
        /// When no data exists for the category, the check boxes keep their current state.
        /// </summary>
        private void ReadInterfaceImplementation(CodeTypes codeType, RulesData<ImplementationRuleData> implementationRulesData)
        {
            ImplementationRuleData data = implementationRulesData.GetRuleData(codeType);
            if (data != null)
            {
                SetAllowedImplementation(data.InterfaceImplementation);
            }
        }

        /// <summary>
        /// Starts from Illegal and ORs in one flag per ticked box; for example both ticked gives
        /// Implicit | Explicit, and none ticked leaves Illegal.
        /// </summary>
        private InterfaceImplementation GetAllowedImplementation()
        {
            InterfaceImplementation implementation = InterfaceImplementation.Illegal;
            if (m_Implicit.Checked)
            {
                implementation |= InterfaceImplementation.Implicit;
            }

            if (m_Explicit.Checked)
            {
                implementation |= InterfaceImplementation.Explicit;
            }

            return implementation;
        }

        private void SetAllowedImplementation(InterfaceImplementation allowedImplementation)
        {
            // Each flag is tested on its own, so a value holding both bits ticks both boxes.
            if ((allowedImplementation & InterfaceImplementation.Implicit) == InterfaceImplementation.Implicit)
            {
                m_Implicit.Checked = true;
            }
            else
            {
                m_Implicit.Checked = false;
            }

            if ((allowedImplementation & InterfaceImplementation.Explicit) == InterfaceImplementation.Explicit)
            {
                m_Explicit.Checked = true;
            }
            else
            {
                m_Explicit.Checked = false;
            }
        }
        #endregion

        #region IOptions Members
        void IOptions.LoadData()
        {
            ReadInterfaceImplementation(CodeTypes.Method, ImplementationRulesData); 
        }

        void IOptions.LoadDefaultData()
        {
            // Defaults are loaded into the rule data first, so the check boxes then show the
            // default Method setting.
            ImplementationRulesData.LoadDefaults();
            ReadInterfaceImplementation(CodeTypes.Method, ImplementationRulesData);  
        }

        void IOptions.SaveData()
        {
            InterfaceImplementation interfaceImplementation = GetAllowedImplementation();
            WriteInterfaceImplementation(CodeTypes.Method, interfaceImplementation, ImplementationRulesData);
            WriteInterfaceImplementation(CodeTypes.Property, interfaceImplementation, ImplementationRulesData);
            WriteInterfaceImplementation(CodeTypes.Event, interfaceImplementation, ImplementationRulesData);
            // Saved only after all three categories are written, so they are persisted together.
            ImplementationRulesData.Save();
        }

        Control IOptions.Control
        {
            get { return this; }
        }
        #endregion
    }
}

namespace Jalmera.Galritix.DXCore.CodeStyleEnforcer
{
    using System.Xml.Serialization;

    /// <summary>
    /// Encapsulates the data of a rule for one code type.
    /// </summary>
    public class RuleData
    {
        private CodeTypes m_CodeType;

        /// <summary>
        /// Gets or sets the code type the rule applies to.
        /// </summary>
        [XmlElement("CodeType")]
        public CodeTypes CodeType
        {
            get
            {
                return m_CodeType;
            }
            set
            {
                m_CodeType = value;
            }
        }
    }

    /// <summary>
    /// Encapsulates name rule data: the prefix and the casing a name must have.
    /// </summary>
    public class NameRuleData : RuleData
    {
        private string m_Prefix = string.Empty;

        private IdentifierCase m_IdentifierCase;

        [XmlElement("Prefix")]
        public string Prefix
        {
            get
            {
                return m_Prefix;
            }
            set
            {
                m_Prefix = value;
            }
        }

        [XmlElement("IdentifierCase")]
        public IdentifierCase IdentifierCase
        {
            get
            {
                return m_IdentifierCase;
            }
            set
            {
                m_IdentifierCase = value;
            }
        }
    }

    /// <summary>
    /// Encapsulates interface implementation rule data.
    /// </summary>
    public class ImplementationRuleData : RuleData
    {
        private InterfaceImplementation m_InterfaceImplementation = InterfaceImplementation.Any;

        [XmlElement("InterfaceImplementation")]
        public InterfaceImplementation InterfaceImplementation
        {
            get
            {
                return m_InterfaceImplementation;
            }
            set
            {
                m_InterfaceImplementation = value;
            }
        }
    }
}

namespace Jalmera.Galritix.DXCore.CodeStyleEnforcer
{
    using System.Xml.Serialization;

    /// <summary>
    /// Encapsulates visibility rule data.
    /// </summary>
    public class VisibilityRuleData : RuleData
    {
        private Visibility m_AllowedVisibility;

        public VisibilityRuleData()
        {
            // By default every real visibility is allowed and Explicit is required, so a default
            // rule flags only members with no written access modifier.
            m_AllowedVisibility = Visibility.Public | Visibility.Internal |
                Visibility.ProtectedInternal | Visibility.Protected | Visibility.Private |
                Visibility.Explicit;
        }

        /// <summary>
        /// Gets or sets what visibility is allowed.
        /// </summary>
        /// <value>The allowed visibility.</value>
        [XmlElement("AllowedVisibility")]
        public Visibility AllowedVisibility
        {
            get
            {
                return m_AllowedVisibility;
            }
            set
            {
                m_AllowedVisibility = value;
            }
        }
    }
}

/*
 * Edits naming rules for each kind of code element, linking a RulesData<NameRuleData> store to the
 * rule editor controls built in InitializeComponent. The constructor gathers those editors into
 * one list once they exist. LoadData and LoadDefaultData push each editor the rule that matches
 * its CodeType. SaveData copies each editor's rule back into the store and then saves it.
 * NameRulesData must be set before any IOptions method runs, since each of them dereferences it.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.CodeRush.Core;
using DevExpress.CodeRush.StructuralParser;

namespace Jalmera.Galritix.DXCore.CodeStyleEnforcer 
{
public partial class NameOptions : UserControl, IOptions 
{
    public NameOptions() 
    {
        InitializeComponent();

        // This list, not the tab layout, decides which editors are loaded and saved. An editor
        // added in the designer but not added here is never filled or saved.
        m_NameRuleEditorControls = new List<NameRuleEditorControl>();
        m_NameRuleEditorControls.Add(m_ReadonlyNameRuleEditorControl);
        m_NameRuleEditorControls.Add(m_ConstantNameRuleEditorControl);
        m_NameRuleEditorControls.Add(m_FieldNameRuleEditorControl);
        m_NameRuleEditorControls.Add(m_PrivateReadonlyNameRuleEditorControl);
        m_NameRuleEditorControls.Add(m_VariableNameRuleEditorControl);
        m_NameRuleEditorControls.Add(m_EnumerationValueNameRuleEditorControl);
        m_NameRuleEditorControls.Add(m_ClassNameRuleEditorControl);
        m_NameRuleEditorControls.Add(m_InterfaceNameRuleEditorControl);
        m_NameRuleEditorControls.Add(m_StructureNameRuleEditorControl);
        m_NameRuleEditorControls.Add(m_EnumerationNameRuleEditorControl);
        m_NameRuleEditorControls.Add(m_DelegateNameRuleEditorControl);
        m_NameRuleEditorControls.Add(m_ExceptionNameRuleEditorControl);
        m_NameRuleEditorControls.Add(m_AttributeNameRuleEditorControl);
        m_NameRuleEditorControls.Add(m_MethodNameRuleEditorControl);
        m_NameRuleEditorControls.Add(m_ParameterNameRuleEditorControl);
        m_NameRuleEditorControls.Add(m_EventHandlerNameRuleEditorControl);
        m_NameRuleEditorControls.Add(m_PropertyNameRuleEditorControl);
    }

    private void UpdateNameRuleControls(RulesData<NameRuleData> nameRulesData)
    {
        // The lookup key is the CodeType set in the designer, so the Class editor gets the rule
        // stored under CodeTypes.Class.
        foreach (NameRuleEditorControl nameRuleEditorControl in m_NameRuleEditorControls)
            nameRuleEditorControl.NameRuleData = nameRulesData.GetRuleData(nameRuleEditorControl.CodeType);
    }

    private List<NameRuleEditorControl> m_NameRuleEditorControls;
    private RulesData<NameRuleData> m_NameRulesData;

    public RulesData<NameRuleData> NameRulesData
    {
        get { return m_NameRulesData; }
        set { m_NameRulesData = value; }
    }

    #region IOptions Members

    void IOptions.LoadData()
    {
        UpdateNameRuleControls(NameRulesData);
    }

    void IOptions.LoadDefaultData()
    {
        // The store is reset first, so the refresh that follows shows the default rules in every
        // listed editor.
        NameRulesData.LoadDefaults();
        UpdateNameRuleControls(NameRulesData);
    }

    void IOptions.SaveData()
    {
        // Each rule is written back in turn, and then a single Save call follows.
        foreach (NameRuleEditorControl nameRuleEditorControl in m_NameRuleEditorControls)
            NameRulesData.SetRuleData(nameRuleEditorControl.NameRuleData);

        NameRulesData.Save();
    }

    Control IOptions.Control { get { return this; } }

    #endregion
}
}

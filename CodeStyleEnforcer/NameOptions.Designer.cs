 namespace Jalmera.Galritix.DXCore.CodeStyleEnforcer 
{
 partial class NameOptions 
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
     {
        if (disposing && (components != null)) 
{
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
        this.m_NameRuleGroupsTabControl = new System.Windows.Forms.TabControl();
        this.m_TypesTabPage = new System.Windows.Forms.TabPage();
        this.m_TypesFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
        this.m_ClassNameRuleEditorControl = new NameRuleEditorControl();
        this.m_InterfaceNameRuleEditorControl = new NameRuleEditorControl();
        this.m_StructureNameRuleEditorControl = new NameRuleEditorControl();
        this.m_EnumerationNameRuleEditorControl = new NameRuleEditorControl();
        this.m_DelegateNameRuleEditorControl = new NameRuleEditorControl();
        this.m_ExceptionNameRuleEditorControl = new NameRuleEditorControl();
        this.m_AttributeNameRuleEditorControl = new NameRuleEditorControl();
        this.m_MethodAndPropertiesTabPage = new System.Windows.Forms.TabPage();
        this.m_MethodAndPropertiesFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
        this.m_MethodNameRuleEditorControl = new NameRuleEditorControl();
        this.m_EventHandlerNameRuleEditorControl = new NameRuleEditorControl();
        this.m_PropertyNameRuleEditorControl = new NameRuleEditorControl();
        this.m_FieldsAndVariablesTabPage = new System.Windows.Forms.TabPage();
        this.m_FieldsAndVariablesFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
        this.m_FieldNameRuleEditorControl = new NameRuleEditorControl();
        this.m_ConstantNameRuleEditorControl = new NameRuleEditorControl();
        this.m_ReadonlyNameRuleEditorControl = new NameRuleEditorControl();
        this.m_PrivateReadonlyNameRuleEditorControl = new NameRuleEditorControl();
        this.m_VariableNameRuleEditorControl = new NameRuleEditorControl();
        this.m_ParameterNameRuleEditorControl = new NameRuleEditorControl();
        this.m_EnumerationValueNameRuleEditorControl = new NameRuleEditorControl();
        this.m_NameRuleGroupsTabControl.SuspendLayout();
        this.m_TypesTabPage.SuspendLayout();
        this.m_TypesFlowLayoutPanel.SuspendLayout();
        this.m_MethodAndPropertiesTabPage.SuspendLayout();
        this.m_MethodAndPropertiesFlowLayoutPanel.SuspendLayout();
        this.m_FieldsAndVariablesTabPage.SuspendLayout();
        this.m_FieldsAndVariablesFlowLayoutPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // m_NameRuleGroupsTabControl
        // 
        this.m_NameRuleGroupsTabControl.Controls.Add(this.m_TypesTabPage);
        this.m_NameRuleGroupsTabControl.Controls.Add(this.m_MethodAndPropertiesTabPage);
        this.m_NameRuleGroupsTabControl.Controls.Add(this.m_FieldsAndVariablesTabPage);
        this.m_NameRuleGroupsTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.m_NameRuleGroupsTabControl.Location = new System.Drawing.Point(0, 0);
        this.m_NameRuleGroupsTabControl.Margin = new System.Windows.Forms.Padding(4);
        this.m_NameRuleGroupsTabControl.Name = "m_NameRuleGroupsTabControl";
        this.m_NameRuleGroupsTabControl.SelectedIndex = 0;
        this.m_NameRuleGroupsTabControl.Size = new System.Drawing.Size(765, 564);
        this.m_NameRuleGroupsTabControl.TabIndex = 0;
        // 
        // m_TypesTabPage
        // 
        this.m_TypesTabPage.Controls.Add(this.m_TypesFlowLayoutPanel);
        this.m_TypesTabPage.Location = new System.Drawing.Point(4, 25);
        this.m_TypesTabPage.Margin = new System.Windows.Forms.Padding(4);
        this.m_TypesTabPage.Name = "m_TypesTabPage";
        this.m_TypesTabPage.Padding = new System.Windows.Forms.Padding(4);
        this.m_TypesTabPage.Size = new System.Drawing.Size(757, 535);
        this.m_TypesTabPage.TabIndex = 0;
        this.m_TypesTabPage.Text = "Types";
        this.m_TypesTabPage.UseVisualStyleBackColor = true;
        // 
        // m_TypesFlowLayoutPanel
        // 
        this.m_TypesFlowLayoutPanel.AutoScroll = true;
        this.m_TypesFlowLayoutPanel.Controls.Add(this.m_ClassNameRuleEditorControl);
        this.m_TypesFlowLayoutPanel.Controls.Add(this.m_InterfaceNameRuleEditorControl);
        this.m_TypesFlowLayoutPanel.Controls.Add(this.m_StructureNameRuleEditorControl);
        this.m_TypesFlowLayoutPanel.Controls.Add(this.m_EnumerationNameRuleEditorControl);
        this.m_TypesFlowLayoutPanel.Controls.Add(this.m_DelegateNameRuleEditorControl);
        this.m_TypesFlowLayoutPanel.Controls.Add(this.m_ExceptionNameRuleEditorControl);
        this.m_TypesFlowLayoutPanel.Controls.Add(this.m_AttributeNameRuleEditorControl);
        this.m_TypesFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.m_TypesFlowLayoutPanel.Location = new System.Drawing.Point(4, 4);
        this.m_TypesFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(4);
        this.m_TypesFlowLayoutPanel.Name = "m_TypesFlowLayoutPanel";
        this.m_TypesFlowLayoutPanel.Size = new System.Drawing.Size(749, 527);
        this.m_TypesFlowLayoutPanel.TabIndex = 1;
        // 
        // m_ClassNameRuleEditorControl
        // 
        this.m_ClassNameRuleEditorControl.CodeType = CodeTypes.Class;
        this.m_ClassNameRuleEditorControl.Location = new System.Drawing.Point(5, 5);
        this.m_ClassNameRuleEditorControl.Margin = new System.Windows.Forms.Padding(5);
        this.m_ClassNameRuleEditorControl.Name = "m_ClassNameRuleEditorControl";
        this.m_ClassNameRuleEditorControl.Size = new System.Drawing.Size(613, 126);
        this.m_ClassNameRuleEditorControl.TabIndex = 14;
        // 
        // m_InterfaceNameRuleEditorControl
        // 
        this.m_InterfaceNameRuleEditorControl.CodeType = CodeTypes.Interface;
        this.m_InterfaceNameRuleEditorControl.Location = new System.Drawing.Point(5, 141);
        this.m_InterfaceNameRuleEditorControl.Margin = new System.Windows.Forms.Padding(5);
        this.m_InterfaceNameRuleEditorControl.Name = "m_InterfaceNameRuleEditorControl";
        this.m_InterfaceNameRuleEditorControl.Size = new System.Drawing.Size(613, 126);
        this.m_InterfaceNameRuleEditorControl.TabIndex = 13;
        // 
        // m_StructureNameRuleEditorControl
        // 
        this.m_StructureNameRuleEditorControl.CodeType = CodeTypes.Structure;
        this.m_StructureNameRuleEditorControl.Location = new System.Drawing.Point(5, 277);
        this.m_StructureNameRuleEditorControl.Margin = new System.Windows.Forms.Padding(5);
        this.m_StructureNameRuleEditorControl.Name = "m_StructureNameRuleEditorControl";
        this.m_StructureNameRuleEditorControl.Size = new System.Drawing.Size(613, 126);
        this.m_StructureNameRuleEditorControl.TabIndex = 12;
        // 
        // m_EnumerationNameRuleEditorControl
        // 
        this.m_EnumerationNameRuleEditorControl.CodeType = CodeTypes.Enumeration;
        this.m_EnumerationNameRuleEditorControl.Location = new System.Drawing.Point(5, 413);
        this.m_EnumerationNameRuleEditorControl.Margin = new System.Windows.Forms.Padding(5);
        this.m_EnumerationNameRuleEditorControl.Name = "m_EnumerationNameRuleEditorControl";
        this.m_EnumerationNameRuleEditorControl.Size = new System.Drawing.Size(613, 126);
        this.m_EnumerationNameRuleEditorControl.TabIndex = 15;
        // 
        // m_DelegateNameRuleEditorControl
        // 
        this.m_DelegateNameRuleEditorControl.CodeType = CodeTypes.Delegate;
        this.m_DelegateNameRuleEditorControl.Location = new System.Drawing.Point(5, 549);
        this.m_DelegateNameRuleEditorControl.Margin = new System.Windows.Forms.Padding(5);
        this.m_DelegateNameRuleEditorControl.Name = "m_DelegateNameRuleEditorControl";
        this.m_DelegateNameRuleEditorControl.Size = new System.Drawing.Size(613, 126);
        this.m_DelegateNameRuleEditorControl.TabIndex = 16;
        // 
        // m_ExceptionNameRuleEditorControl
        // 
        this.m_ExceptionNameRuleEditorControl.CodeType = CodeTypes.Exception;
        this.m_ExceptionNameRuleEditorControl.Location = new System.Drawing.Point(5, 685);
        this.m_ExceptionNameRuleEditorControl.Margin = new System.Windows.Forms.Padding(5);
        this.m_ExceptionNameRuleEditorControl.Name = "m_ExceptionNameRuleEditorControl";
        this.m_ExceptionNameRuleEditorControl.Size = new System.Drawing.Size(613, 126);
        this.m_ExceptionNameRuleEditorControl.TabIndex = 17;
        // 
        // m_AttributeNameRuleEditorControl
        // 
        this.m_AttributeNameRuleEditorControl.CodeType = CodeTypes.Attribute;
        this.m_AttributeNameRuleEditorControl.Location = new System.Drawing.Point(5, 821);
        this.m_AttributeNameRuleEditorControl.Margin = new System.Windows.Forms.Padding(5);
        this.m_AttributeNameRuleEditorControl.Name = "m_AttributeNameRuleEditorControl";
        this.m_AttributeNameRuleEditorControl.Size = new System.Drawing.Size(613, 126);
        this.m_AttributeNameRuleEditorControl.TabIndex = 18;
        // 
        // m_MethodAndPropertiesTabPage
        // 
        this.m_MethodAndPropertiesTabPage.Controls.Add(this.m_MethodAndPropertiesFlowLayoutPanel);
        this.m_MethodAndPropertiesTabPage.Location = new System.Drawing.Point(4, 25);
        this.m_MethodAndPropertiesTabPage.Margin = new System.Windows.Forms.Padding(4);
        this.m_MethodAndPropertiesTabPage.Name = "m_MethodAndPropertiesTabPage";
        this.m_MethodAndPropertiesTabPage.Padding = new System.Windows.Forms.Padding(4);
        this.m_MethodAndPropertiesTabPage.Size = new System.Drawing.Size(757, 535);
        this.m_MethodAndPropertiesTabPage.TabIndex = 1;
        this.m_MethodAndPropertiesTabPage.Text = "Method & Properties";
        this.m_MethodAndPropertiesTabPage.UseVisualStyleBackColor = true;
        // 
        // m_MethodAndPropertiesFlowLayoutPanel
        // 
        this.m_MethodAndPropertiesFlowLayoutPanel.AutoScroll = true;
        this.m_MethodAndPropertiesFlowLayoutPanel.Controls.Add(this.m_MethodNameRuleEditorControl);
        this.m_MethodAndPropertiesFlowLayoutPanel.Controls.Add(this.m_EventHandlerNameRuleEditorControl);
        this.m_MethodAndPropertiesFlowLayoutPanel.Controls.Add(this.m_PropertyNameRuleEditorControl);
        this.m_MethodAndPropertiesFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.m_MethodAndPropertiesFlowLayoutPanel.Location = new System.Drawing.Point(4, 4);
        this.m_MethodAndPropertiesFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(4);
        this.m_MethodAndPropertiesFlowLayoutPanel.Name = "m_MethodAndPropertiesFlowLayoutPanel";
        this.m_MethodAndPropertiesFlowLayoutPanel.Size = new System.Drawing.Size(749, 527);
        this.m_MethodAndPropertiesFlowLayoutPanel.TabIndex = 2;
        // 
        // m_MethodNameRuleEditorControl
        // 
        this.m_MethodNameRuleEditorControl.CodeType = CodeTypes.Method;
        this.m_MethodNameRuleEditorControl.Location = new System.Drawing.Point(5, 5);
        this.m_MethodNameRuleEditorControl.Margin = new System.Windows.Forms.Padding(5);
        this.m_MethodNameRuleEditorControl.Name = "m_MethodNameRuleEditorControl";
        this.m_MethodNameRuleEditorControl.Size = new System.Drawing.Size(613, 126);
        this.m_MethodNameRuleEditorControl.TabIndex = 14;
        // 
        // m_EventHandlerNameRuleEditorControl
        // 
        this.m_EventHandlerNameRuleEditorControl.CodeType = CodeTypes.EventHandler;
        this.m_EventHandlerNameRuleEditorControl.Location = new System.Drawing.Point(5, 141);
        this.m_EventHandlerNameRuleEditorControl.Margin = new System.Windows.Forms.Padding(5);
        this.m_EventHandlerNameRuleEditorControl.Name = "m_EventHandlerNameRuleEditorControl";
        this.m_EventHandlerNameRuleEditorControl.Size = new System.Drawing.Size(613, 126);
        this.m_EventHandlerNameRuleEditorControl.TabIndex = 13;
        // 
        // m_PropertyNameRuleEditorControl
        // 
        this.m_PropertyNameRuleEditorControl.CodeType = CodeTypes.Property;
        this.m_PropertyNameRuleEditorControl.Location = new System.Drawing.Point(5, 277);
        this.m_PropertyNameRuleEditorControl.Margin = new System.Windows.Forms.Padding(5);
        this.m_PropertyNameRuleEditorControl.Name = "m_PropertyNameRuleEditorControl";
        this.m_PropertyNameRuleEditorControl.Size = new System.Drawing.Size(613, 126);
        this.m_PropertyNameRuleEditorControl.TabIndex = 12;
        // 
        // m_FieldsAndVariablesTabPage
        // 
        this.m_FieldsAndVariablesTabPage.Controls.Add(this.m_FieldsAndVariablesFlowLayoutPanel);
        this.m_FieldsAndVariablesTabPage.Location = new System.Drawing.Point(4, 25);
        this.m_FieldsAndVariablesTabPage.Margin = new System.Windows.Forms.Padding(4);
        this.m_FieldsAndVariablesTabPage.Name = "m_FieldsAndVariablesTabPage";
        this.m_FieldsAndVariablesTabPage.Padding = new System.Windows.Forms.Padding(4);
        this.m_FieldsAndVariablesTabPage.Size = new System.Drawing.Size(757, 535);
        this.m_FieldsAndVariablesTabPage.TabIndex = 2;
        this.m_FieldsAndVariablesTabPage.Text = "Fields & Variables";
        this.m_FieldsAndVariablesTabPage.UseVisualStyleBackColor = true;
        // 
        // m_FieldsAndVariablesFlowLayoutPanel
        // 
        this.m_FieldsAndVariablesFlowLayoutPanel.AutoScroll = true;
        this.m_FieldsAndVariablesFlowLayoutPanel.Controls.Add(this.m_FieldNameRuleEditorControl);
        this.m_FieldsAndVariablesFlowLayoutPanel.Controls.Add(this.m_ConstantNameRuleEditorControl);
        this.m_FieldsAndVariablesFlowLayoutPanel.Controls.Add(this.m_ReadonlyNameRuleEditorControl);
        this.m_FieldsAndVariablesFlowLayoutPanel.Controls.Add(this.m_PrivateReadonlyNameRuleEditorControl);
        this.m_FieldsAndVariablesFlowLayoutPanel.Controls.Add(this.m_VariableNameRuleEditorControl);
        this.m_FieldsAndVariablesFlowLayoutPanel.Controls.Add(this.m_ParameterNameRuleEditorControl);
        this.m_FieldsAndVariablesFlowLayoutPanel.Controls.Add(this.m_EnumerationValueNameRuleEditorControl);
        this.m_FieldsAndVariablesFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.m_FieldsAndVariablesFlowLayoutPanel.Location = new System.Drawing.Point(4, 4);
        this.m_FieldsAndVariablesFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(4);
        this.m_FieldsAndVariablesFlowLayoutPanel.Name = "m_FieldsAndVariablesFlowLayoutPanel";
        this.m_FieldsAndVariablesFlowLayoutPanel.Size = new System.Drawing.Size(749, 527);
        this.m_FieldsAndVariablesFlowLayoutPanel.TabIndex = 0;
        // 
        // m_FieldNameRuleEditorControl
        // 
        this.m_FieldNameRuleEditorControl.CodeType = CodeTypes.Field;
        this.m_FieldNameRuleEditorControl.Location = new System.Drawing.Point(5, 5);
        this.m_FieldNameRuleEditorControl.Margin = new System.Windows.Forms.Padding(5);
        this.m_FieldNameRuleEditorControl.Name = "m_FieldNameRuleEditorControl";
        this.m_FieldNameRuleEditorControl.Size = new System.Drawing.Size(613, 126);
        this.m_FieldNameRuleEditorControl.TabIndex = 0;
        // 
        // m_ConstantNameRuleEditorControl
        // 
        this.m_ConstantNameRuleEditorControl.CodeType = CodeTypes.ConstantField;
        this.m_ConstantNameRuleEditorControl.Location = new System.Drawing.Point(5, 141);
        this.m_ConstantNameRuleEditorControl.Margin = new System.Windows.Forms.Padding(5);
        this.m_ConstantNameRuleEditorControl.Name = "m_ConstantNameRuleEditorControl";
        this.m_ConstantNameRuleEditorControl.Size = new System.Drawing.Size(613, 126);
        this.m_ConstantNameRuleEditorControl.TabIndex = 13;
        // 
        // m_ReadonlyNameRuleEditorControl
        // 
        this.m_ReadonlyNameRuleEditorControl.CodeType = CodeTypes.ReadonlyField;
        this.m_ReadonlyNameRuleEditorControl.Location = new System.Drawing.Point(5, 277);
        this.m_ReadonlyNameRuleEditorControl.Margin = new System.Windows.Forms.Padding(5);
        this.m_ReadonlyNameRuleEditorControl.Name = "m_ReadonlyNameRuleEditorControl";
        this.m_ReadonlyNameRuleEditorControl.Size = new System.Drawing.Size(613, 126);
        this.m_ReadonlyNameRuleEditorControl.TabIndex = 12;
        // 
        // m_PrivateReadonlyNameRuleEditorControl
        // 
        this.m_PrivateReadonlyNameRuleEditorControl.CodeType = CodeTypes.PrivateReadonlyField;
        this.m_PrivateReadonlyNameRuleEditorControl.Location = new System.Drawing.Point(5, 413);
        this.m_PrivateReadonlyNameRuleEditorControl.Margin = new System.Windows.Forms.Padding(5);
        this.m_PrivateReadonlyNameRuleEditorControl.Name = "m_PrivateReadonlyNameRuleEditorControl";
        this.m_PrivateReadonlyNameRuleEditorControl.Size = new System.Drawing.Size(613, 126);
        this.m_PrivateReadonlyNameRuleEditorControl.TabIndex = 15;
        // 
        // m_VariableNameRuleEditorControl
        // 
        this.m_VariableNameRuleEditorControl.CodeType = CodeTypes.Variable;
        this.m_VariableNameRuleEditorControl.Location = new System.Drawing.Point(5, 549);
        this.m_VariableNameRuleEditorControl.Margin = new System.Windows.Forms.Padding(5);
        this.m_VariableNameRuleEditorControl.Name = "m_VariableNameRuleEditorControl";
        this.m_VariableNameRuleEditorControl.Size = new System.Drawing.Size(613, 126);
        this.m_VariableNameRuleEditorControl.TabIndex = 16;
        // 
        // m_ParameterNameRuleEditorControl
        // 
        this.m_ParameterNameRuleEditorControl.CodeType = CodeTypes.Parameter;
        this.m_ParameterNameRuleEditorControl.Location = new System.Drawing.Point(5, 685);
        this.m_ParameterNameRuleEditorControl.Margin = new System.Windows.Forms.Padding(5);
        this.m_ParameterNameRuleEditorControl.Name = "m_ParameterNameRuleEditorControl";
        this.m_ParameterNameRuleEditorControl.Size = new System.Drawing.Size(613, 126);
        this.m_ParameterNameRuleEditorControl.TabIndex = 17;
        // 
        // m_EnumerationValueNameRuleEditorControl
        // 
        this.m_EnumerationValueNameRuleEditorControl.CodeType = CodeTypes.EnumerationValue;
        this.m_EnumerationValueNameRuleEditorControl.Location = new System.Drawing.Point(5, 821);
        this.m_EnumerationValueNameRuleEditorControl.Margin = new System.Windows.Forms.Padding(5);
        this.m_EnumerationValueNameRuleEditorControl.Name = "m_EnumerationValueNameRuleEditorControl";
        this.m_EnumerationValueNameRuleEditorControl.Size = new System.Drawing.Size(613, 126);
        this.m_EnumerationValueNameRuleEditorControl.TabIndex = 18;
        // 
        // NameOptions
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.m_NameRuleGroupsTabControl);
        this.Margin = new System.Windows.Forms.Padding(4);
        this.Name = "NameOptions";
        this.Size = new System.Drawing.Size(765, 564);
        this.m_NameRuleGroupsTabControl.ResumeLayout(false);
        this.m_TypesTabPage.ResumeLayout(false);
        this.m_TypesFlowLayoutPanel.ResumeLayout(false);
        this.m_MethodAndPropertiesTabPage.ResumeLayout(false);
        this.m_MethodAndPropertiesFlowLayoutPanel.ResumeLayout(false);
        this.m_FieldsAndVariablesTabPage.ResumeLayout(false);
        this.m_FieldsAndVariablesFlowLayoutPanel.ResumeLayout(false);
        this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.TabControl m_NameRuleGroupsTabControl;
    private System.Windows.Forms.TabPage m_TypesTabPage;
    private System.Windows.Forms.TabPage m_MethodAndPropertiesTabPage;
    private System.Windows.Forms.TabPage m_FieldsAndVariablesTabPage;
    private System.Windows.Forms.FlowLayoutPanel m_FieldsAndVariablesFlowLayoutPanel;
    private NameRuleEditorControl m_FieldNameRuleEditorControl;
    private NameRuleEditorControl m_ConstantNameRuleEditorControl;
    private NameRuleEditorControl m_ReadonlyNameRuleEditorControl;
    private NameRuleEditorControl m_PrivateReadonlyNameRuleEditorControl;
    private NameRuleEditorControl m_VariableNameRuleEditorControl;
    private System.Windows.Forms.FlowLayoutPanel m_TypesFlowLayoutPanel;
    private NameRuleEditorControl m_ClassNameRuleEditorControl;
    private NameRuleEditorControl m_InterfaceNameRuleEditorControl;
    private NameRuleEditorControl m_StructureNameRuleEditorControl;
    private System.Windows.Forms.FlowLayoutPanel m_MethodAndPropertiesFlowLayoutPanel;
    private NameRuleEditorControl m_MethodNameRuleEditorControl;
    private NameRuleEditorControl m_EventHandlerNameRuleEditorControl;
    private NameRuleEditorControl m_PropertyNameRuleEditorControl;
    private NameRuleEditorControl m_ParameterNameRuleEditorControl;
    private NameRuleEditorControl m_EnumerationNameRuleEditorControl;
    private NameRuleEditorControl m_DelegateNameRuleEditorControl;
    private NameRuleEditorControl m_ExceptionNameRuleEditorControl;
    private NameRuleEditorControl m_EnumerationValueNameRuleEditorControl;
    private NameRuleEditorControl m_AttributeNameRuleEditorControl;
}
}

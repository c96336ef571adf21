/*
 * Declares the rule contracts: an ICodeRule checks one parsed language element and returns an
 * ICodeRuleViolation that carries a description, tooltip, source range and rule type. Two small
 * enums cover identifier case and the progress state of asynchronous violation updates.
 */
using System;


#region Using directives

using DevExpress.CodeRush.Core;
using DevExpress.CodeRush.StructuralParser;
using VSLangProj80;

#endregion

namespace Jalmera.Galritix.DXCore.CodeStyleEnforcer
{
	public enum IdentifierCase
	{
		Pascal,
		Camel
	}

	public enum AsyncViolationsStatus
	{
		None,
		Updating,
		Updated
	}

	#region ICodeRuleViolation interface
	public interface ICodeRuleViolation
	{
		String Description { get; set; }
		string Tooltip { get; }
		SourceRange Range { get; set; }
		global::CodeStyleEnforcer.Attributes.Rules RuleType { get; }
		void AddToContextMenu();
	}
	#endregion ICodeRuleViolation interface

	#region Rules interface
	public interface ICodeRule
	{
		ICodeRuleViolation ApplyRule(LanguageElement languageElement);
		String ViolationDescription { get; set; }
	}
	#endregion Rules interface

}

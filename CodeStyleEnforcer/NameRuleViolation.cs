using System;


#region Using directives

using DevExpress.CodeRush.Core;
using DevExpress.CodeRush.StructuralParser;
using VSLangProj80;

#endregion

namespace Jalmera.Galritix.DXCore.CodeStyleEnforcer
{
	/// <summary>
	/// Name rule given as a regular expression pattern.
	/// </summary>
	public interface INameRule : ICodeRule
	{
		String NameRuleRegex { get; set; }
	}

	/// <summary>
	/// Each member is a bit of its own, so violations combine and test as flags.
	/// </summary>
	[Flags]
	enum NameRuleViolationType
	{
		Prefix = 1,
		Case = 2,
		IllegalCharacters = 4
	}
}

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
	/// The members take values 0, 1 and 2, so Prefix cannot be tested as a flag and Case |
	/// IllegalCharacters equals 3.
	/// </summary>
	[Flags]
	enum NameRuleViolationType
	{
		Prefix,
		Case,
		IllegalCharacters
	}
}

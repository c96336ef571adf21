/*
 * Flags for allowed access levels, combined with OR. All covers the five access levels but not
 * Explicit, which is a separate bit that demands a written access modifier. Illegal, being zero,
 * means nothing is allowed.
 */
using System;

using DevExpress.CodeRush.Core;
using DevExpress.CodeRush.PlugInCore;
using DevExpress.CodeRush.StructuralParser;

using VSLangProj;
using VSLangProj80;

using CodeStyleEnforcer.Attributes;

namespace Jalmera.Galritix.DXCore.CodeStyleEnforcer
{
	[Flags]
	public enum Visibility
	{
		Illegal = 0x0, // Bit field
		Public = 0x1,
		Internal = 0x2,
		ProtectedInternal = 0x4,
		Protected = 0x8,
		Private = 0x10,
		All = Public | Internal | ProtectedInternal | Protected | Private,
		Explicit = 0x20
	}

	public interface IVisibilityRule : ICodeRule
	{
		Visibility AllowedVisibility { get; set; }
	}
}

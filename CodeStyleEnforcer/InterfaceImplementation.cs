/*
 * Flags for allowed interface implementation styles; Any sets both bits, and Illegal, being zero,
 * allows no style.
 */
using System;

using DevExpress.CodeRush.Core;
using DevExpress.CodeRush.PlugInCore;
using DevExpress.CodeRush.StructuralParser;

using EnvDTE;
using VSLangProj;
using VSLangProj80;

using CodeStyleEnforcer.Attributes;

namespace Jalmera.Galritix.DXCore.CodeStyleEnforcer
{
	[Flags]
	public enum InterfaceImplementation
	{
		Illegal = 0x0, // Bit field
		Implicit = 0x1,
		Explicit = 0x2,
		Any = Implicit | Explicit
	}
}

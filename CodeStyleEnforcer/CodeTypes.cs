/*
 * Lists the kinds of code element a rule can target; VisibilityOptions names its tree nodes after
 * these values and stores them in node tags.
 */
using System;

using CodeStyleEnforcer.Attributes;

namespace Jalmera.Galritix.DXCore.CodeStyleEnforcer
{
	public enum CodeTypes
	{
		None,
		Field,
		ConstantField,
		ReadonlyField,
		PrivateReadonlyField,
		Variable,
		Parameter,
		Event,
		Property,
		Indexer,
		Constructor,
		Destructor,
		Method,
		EventHandler,
		OperatorOverload,
		ImplicitCastOperator,
		ExplicitCastOperator,
		Structure,
		Interface,
		Class,
		Enumeration,
		EnumerationValue,
		Delegate,
		Exception,
		Attribute
	}
}

/*
 * Classifies a parsed code element into a CodeTypes category and turns a category into display
 * text. GetCodeType tests the element's kind in a fixed order, then narrows it by const, readonly
 * and visibility, or by method and base-type traits. Anything unmatched yields CodeTypes.None.
 * GetDescription is a plain lookup from category to a readable label.
 */
using System;
using CodeStyleEnforcer.Attributes;
using DevExpress.CodeRush.StructuralParser;
namespace Jalmera.Galritix.DXCore.CodeStyleEnforcer
{
    public static class CodeTypeFactory
    {
        /// <summary>
        /// The first matching branch wins, so the order of the checks decides the category; for
        /// example a constructor is never tested as an event handler.
        /// </summary>
        public static CodeTypes GetCodeType(LanguageElement languageElement)
        {
            if (languageElement is Variable)
            {
                Variable variable = (Variable)languageElement;
                // A variable that is neither a field nor a local matches neither branch and falls
                // through to the checks below.
                if (variable.IsField)
                {
                    // Const is tested before readonly, so a const field is always ConstantField
                    // whatever its visibility.
                    if (variable.IsConst)
                    {
                        return CodeTypes.ConstantField;
                    }

                    if (variable.IsReadOnly)
                    {
                        // Only Published and Public count as public here, so a protected or
                        // internal readonly field is classed as PrivateReadonlyField.
                        if (variable.Visibility == MemberVisibility.Published || variable.Visibility == MemberVisibility.Public)
                        {
                            return CodeTypes.ReadonlyField;
                        }
                        else
                        {
                            return CodeTypes.PrivateReadonlyField;
                        }
                    }

                    return CodeTypes.Field;
                }
                else if (variable.IsLocal)
                {
                    return CodeTypes.Variable;
                }
            }
            
            if (languageElement is Param)
            {
                return CodeTypes.Parameter;
            }

            if (languageElement is Event)
            {
                return CodeTypes.Event;
            }

            if (languageElement is Property)
            {
                Property property = (Property)languageElement;
                // Indexed properties are split off as indexers; every other property is a plain
                // Property.
                if (property.IsIndexed)
                {
                    return CodeTypes.Indexer;
                }
                
                return CodeTypes.Property;
            }

            if (languageElement is Method)
            {
                Method method = (Method)languageElement;
                if (method.IsConstructor)
                {
                    return CodeTypes.Constructor;
                }

                if (method.IsDestructor)
                {
                    return CodeTypes.Destructor;
                }

                // Operator overloads are tested before the cast checks, so a cast method that also
                // reports an operator other than None is classed as OperatorOverload.
                if (method.OverloadsOperator != OperatorType.None)
                {
                    return CodeTypes.OperatorOverload;
                }

                if (method.IsImplicitCast)
                {
                    return CodeTypes.ImplicitCastOperator;
                }

                if (method.IsExplicitCast)
                {
                    return CodeTypes.ExplicitCastOperator;
                }

                // Event handler detection runs only after the special member kinds are ruled out,
                // so a method is EventHandler only if it is none of those.
                if (method.IsEventHandler())
                {
                    return CodeTypes.EventHandler;
                }
                
                return CodeTypes.Method;
            }

            if (languageElement is Interface)
            {
                return CodeTypes.Interface;
            }

            if (languageElement is Struct)
            {
                return CodeTypes.Structure;
            }

            if (languageElement is Class)
            {
                Class classType = (Class)languageElement;
                // Base types are scanned in the order GetBaseTypes returns them, and the first one
                // matching Exception or Attribute decides the result; if none matches, the class
                // is a plain Class.
                foreach (ITypeElement baseType in classType.GetBaseTypes())
                {
                    // A base type that Is the class itself is skipped, so the class is not
                    // compared with its own entry.
                    if (!baseType.Is(classType))
                    {
                        // For each base type, Exception is checked before Attribute.
                        if (baseType.Is(typeof(Exception)))
                        {
                            return CodeTypes.Exception;
                        }

                        if (baseType.Is(typeof(Attribute)))
                        {
                            return CodeTypes.Attribute;
                        }
                    }
                }

                return CodeTypes.Class;
            }

            if (languageElement is Enumeration)
            {
                return CodeTypes.Enumeration;
            }

            if (languageElement is EnumElement)
            {
                return CodeTypes.EnumerationValue;
            }

            if (languageElement is DelegateDefinition)
            {
                return CodeTypes.Delegate;
            }

            // Reached for any other element, including a Variable that was neither a field nor a
            // local.
            return CodeTypes.None;
        }

        /// <summary>
        /// None and any value without a case both give an empty string.
        /// </summary>
        public static string GetDescription(CodeTypes codeType)
        {
            switch (codeType)
            {
                case CodeTypes.None:
                    return string.Empty;
                case CodeTypes.Field:
                    return "Field";
                case CodeTypes.ConstantField:
                    return "Constant field";
                case CodeTypes.ReadonlyField:
                    return "Readonly field";
                case CodeTypes.PrivateReadonlyField:
                    return "Private readonly field";
                case CodeTypes.Variable:
                    return "Variable";
                case CodeTypes.Parameter:
                    return "Parameter";
                case CodeTypes.Event:
                    return "Event";
                case CodeTypes.Property:
                    return "Property";
                case CodeTypes.Indexer:
                    return "Indexer";
                case CodeTypes.Constructor:
                    return "Constructor";
                case CodeTypes.Destructor:
                    return "Destructor";
                case CodeTypes.Method:
                    return "Method";
                case CodeTypes.EventHandler:
                    return "Event handler";
                case CodeTypes.OperatorOverload:
                    return "Operator overload";
                case CodeTypes.ImplicitCastOperator:
                    return "Implicit cast operator";
                case CodeTypes.ExplicitCastOperator:
                    return "Explicit cast operator";
                case CodeTypes.Structure:
                    return "Structure";
                case CodeTypes.Interface:
                    return "Interface";
                case CodeTypes.Class:
                    return "Class";
                case CodeTypes.Enumeration:
                    return "Enumeration";
                case CodeTypes.EnumerationValue:
                    return "Enumeration value";
                case CodeTypes.Delegate:
                    return "Delegate";
                case CodeTypes.Exception:
                    return "Exception";
                case CodeTypes.Attribute:
                    return "Attribute";
                default:
                    return string.Empty;
            }
        }
    }
}

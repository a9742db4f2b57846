/*
 * Holds null or a boxed value type under type code 14. Assign copies from another wrapper
 * according to its code. From another ValueNode of the same non-primitive, non-enum type, it
 * copies every instance field into the existing box, keeping that box. Otherwise it replaces the
 * stored value.
 */
using System;
using System.Reflection;

internal sealed class ValueNode : ValueWrapper
{
	private object storedValue;

	public ValueNode(object value)
		: base(14)
	{
		// Reference types are rejected with ArgumentException; SetValue applies the same rule.
		if (value != null && !(value is ValueType))
		{
			throw new ArgumentException();
		}
		storedValue = value;
	}

	public object GetValue()
	{
		return storedValue;
	}

	public void SetValue(object value)
	{
		if (value != null && !(value is ValueType))
		{
			throw new ArgumentException();
		}
		storedValue = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public override object GetValue3()
	{
		return GetValue();
	}

	[System.Runtime.CompilerServices.SpecialName]
	public override void SetValue2(object value)
	{
		SetValue(value);
	}

	private static bool IsCopyableType(Type type)
	{
		// Generic types with two particular looked-up names in a looked-up namespace are excluded
		// from field-by-field copying and get replaced instead.
		if (type.IsGenericType && type.Namespace == StringResolver.LookupString(1204560571))
		{
			string name = type.Name;
			if (name == StringResolver.LookupString(1204560520) || name == StringResolver.LookupString(1204560533))
			{
				return false;
			}
		}
		return true;
	}

	public override ValueWrapper Assign(ValueWrapper other)
	{
		SetTargetType(other.GetTargetType());
		switch (other.GetTypeCode())
		{
		case 14:
		{
			object source = ((ValueNode)other).GetValue();
			object target = GetValue();
			if (target != null && source != null)
			{
				Type type = target.GetType();
				if (!type.IsPrimitive && !type.IsEnum && type == source.GetType() && IsCopyableType(type))
				{
					FieldInfo[] fields = type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
					foreach (FieldInfo fieldInfo in fields)
					{
						// Writes into the box already held, so anyone sharing that box sees the
						// new field values.
						fieldInfo.SetValue(target, fieldInfo.GetValue(source));
					}
					break;
				}
			}
			// Null on either side, differing types, primitives, enums and excluded types fall back
			// to replacing the value.
			SetValue(source);
			break;
		}
		case 21:
			SetValue(((ObjectValue)other).GetValue());
			break;
		default:
			SetValue(other.GetValue3());
			break;
		}
		return this;
	}

	public override ValueWrapper Clone()
	{
		// RuntimeHelpers.GetObjectValue returns a new box for a boxed value type, so the clone
		// does not share the original box.
		ValueNode node = new ValueNode(System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(storedValue));
		node.SetTargetType(GetTargetType());
		return node;
	}
}

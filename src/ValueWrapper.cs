/*
 * Abstract base for boxes that each hold one value, with get, set, assign and clone left to
 * subclasses. Wrap returns an existing wrapper unchanged. Otherwise it picks a subclass from the
 * type code of the normalized type and seeds it with the value. Each instance keeps the type code
 * given to its constructor and an optional target type.
 */
using System;

internal abstract class ValueWrapper
{
	public abstract object GetValue3();

	public abstract void SetValue2(object p0);

	public abstract ValueWrapper Assign(ValueWrapper p0);

	public abstract ValueWrapper Clone();

	protected ValueWrapper(int typeCode)
	{
		this.typeCode = typeCode;
	}

	public static ValueWrapper Wrap(object value, Type type)
	{
		ValueWrapper wrapper = value as ValueWrapper;
		bool flag = wrapper != null;
		ValueWrapper result;
		if (flag)
		{
			result = wrapper;
		}
		else
		{
			// With no type given, the value's runtime type is used, and a null value with no type
			// yields a bare ObjectValue.
			bool flag2 = type == null;
			if (flag2)
			{
				bool flag3 = value != null;
				if (flag3)
				{
					type = value.GetType();
				}
				else
				{
					result = new ObjectValue();
					return result;
				}
			}
			// The type is normalized by TypeHelper before its code selects the wrapper, and any
			// code not listed below falls back to ObjectValue.
			type = TypeHelper.GetElementTypeUnlessArray(type);
			int num = TypeHelper.GetTypeCode(type);
			int num2 = num;
			switch (num2)
			{
			case 0:
			{
				wrapper = new NativeIntValue();
				break;
			}
			case 1:
			{
				wrapper = new Int32Value();
				break;
			}
			case 2:
			{
				wrapper = new UInt32Value();
				break;
			}
			case 4:
			{
				wrapper = new IntValue();
				break;
			}
			case 8:
			{
				wrapper = new PointerValue();
				break;
			}
			case 9:
			{
				wrapper = new UShortParameter();
				break;
			}
			case 10:
			{
				wrapper = new FloatValue();
				break;
			}
			case 11:
			{
				wrapper = new SingleValue();
				break;
			}
			case 12:
			{
				// Enums return early: a null value becomes the enum's default, which is zero, and
				// any other value is converted with Enum.ToObject.
				Enum enumValue;
				bool flag4 = value == null;
				if (flag4)
				{
					enumValue = (Enum)Activator.CreateInstance(type);
				}
				else
				{
					enumValue = (Enum)Enum.ToObject(type, value);
				}
				wrapper = new EnumValueWrapper(enumValue);
				result = wrapper;
				return result;
			}
			case 14:
			{
				// A null value gets a default instance unless the type is VoidType. A value of
				// another type is converted with Convert.ChangeType, and if that fails the
				// original value is kept.
				bool flag5 = value == null;
				if (flag5)
				{
					bool flag6 = type != TypeHelper.VoidType;
					if (flag6)
					{
						value = Activator.CreateInstance(type);
					}
				}
				else
				{
					bool flag7 = value.GetType() != type;
					if (flag7)
					{
						try
						{
							value = Convert.ChangeType(value, type);
						}
						catch
						{
						}
					}
				}
				wrapper = new ValueNode(value);
				result = wrapper;
				return result;
			}
			case 15:
			{
				wrapper = new ArrayValue2();
				break;
			}
			case 16:
			{
				wrapper = new DoubleValue();
				break;
			}
			case 17:
			{
				wrapper = new CharValue();
				break;
			}
			case 18:
			{
				ObjectValue objectValue = new ObjectValue();
				objectValue.SetTargetType(type);
				wrapper = objectValue;
				break;
			}
			case 19:
			{
				wrapper = new SByteValue();
				break;
			}
			case 20:
			{
				wrapper = new UInt64Value();
				break;
			}
			case 21:
			{
				wrapper = new ObjectValue();
				// Only a value whose runtime type is not plain object records that type as the
				// target.
				bool flag8 = value != null && value.GetType() != TypeHelper.ObjectType;
				if (flag8)
				{
					wrapper.SetTargetType(value.GetType());
				}
				break;
			}
			case 22:
			{
				wrapper = new TextValue();
				break;
			}
			case 25:
			{
				wrapper = new ByteValue();
				break;
			}
			case 26:
			{
				wrapper = new Int16Variant();
				break;
			}
			default:
			{
				wrapper = new ObjectValue();
				break;
			}
			}
			// A null value leaves the new wrapper in its default state, because SetValue2 is not
			// called.
			bool flag9 = value != null;
			if (flag9)
			{
				wrapper.SetValue2(value);
			}
			result = wrapper;
		}
		return result;
	}

	public int GetTypeCode()
	{
		return this.typeCode;
	}

	public Type GetTargetType()
	{
		return this.targetType;
	}

	public void SetTargetType(Type type)
	{
		this.targetType = type;
	}

	private readonly int typeCode;

	private Type targetType;
}

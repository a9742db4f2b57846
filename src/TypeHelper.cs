using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// A set of helper methods to simplify working with Type objects.
/// </summary>
internal static class TypeHelper
{
    /// <summary>
    /// The cached Type instance for <see cref="object"/>.
    /// </summary>
    public static readonly Type ObjectType = typeof(object);

    /// <summary>
    /// The cached Type instance for <see cref="ValueType"/>.
    /// </summary>
    public static readonly Type ValueTypeType = typeof(ValueType);

    /// <summary>
    /// The cached Type instance for <see cref="Enum"/>.
    /// </summary>
    public static readonly Type EnumType = typeof(Enum);

    /// <summary>
    /// The cached Type instance for <see cref="Nullable{T}"/>.
    /// </summary>
    public static readonly Type NullableType = typeof(Nullable<>);

    /// <summary>
    /// The cached Type instance for <see cref="void"/>.
    /// </summary>
    public static readonly Type VoidType = typeof(void);

    /// <summary>
    /// The cached Assembly instance that contains this type.
    /// </summary>
    public static readonly Assembly CurrentAssembly = typeof(TypeHelper).Assembly;

    /// <summary>
    /// Indicates a nullable type instance (NOT a nullable type <em>definition</em>).
    /// <para/>
    /// If this is a <see cref="Nullable{T}"/> closed generic instance, true is returned,
    /// else false is returned.
    /// </summary>
    public static bool IsNullableType(Type _this) =>
        _this.IsGenericType && !_this.IsGenericTypeDefinition && _this.GetGenericTypeDefinition() == NullableType;

    /// <summary>
    /// Gets the element type, while unwrapping any array/by-ref/pointer wrappers (ElementType, HasElementType).
    /// </summary>
    public static Type GetRootElementType(Type _this) {
        // Unwraps every level: int[][]* yields int.
        for (; _this.HasElementType; _this = _this.GetElementType()) { }
        return _this;
    }

    /// <summary>
    /// If this is a by-ref or pointer type (but not an array type), gets the <see cref="Type.GetElementType">element type</see>.
    /// </summary>
    public static Type GetElementTypeUnlessArray(Type _this) {
        // Strips one level only: a by-ref int[] gives int[], while int[] stays unchanged.
        if (_this.HasElementType && !_this.IsArray)
            _this = _this.GetElementType();
        return _this;
    }

    private static class TypeCodeTable
    {
        /// <summary>
        /// Lookup is by exact Type, so enums, nullable forms and arrays of these types miss and
        /// fall through to the rules in GetTypeCode. nint and nuint are IntPtr and UIntPtr.
        /// </summary>
        public static readonly Dictionary<Type, int> CodesByType =
            new Dictionary<Type, int> {
                { typeof(object), 21 },
                { typeof(byte),   4 },
                { typeof(sbyte),  19 },
                { typeof(short),  26 },
                { typeof(int),    1 },
                { typeof(long),   10 },
                { typeof(ushort), 9 },
                { typeof(uint),   2 },
                { typeof(ulong),  20 },
                { typeof(nint),   8 },
                { typeof(nuint),  0 },
                { typeof(float),  11 },
                { typeof(double), 16 },
                { typeof(bool),   25 },
                { typeof(char),   17 },
                { typeof(string), 22 },
            };
    }

    /// <summary>
    /// From an input type, this returns the stack of array, by-ref and pointer steps which
    /// <see cref="ApplyTypeSuffixes"/> uses to rebuild the type from its element type.
    /// </summary>
    public static Stack<TypeDecoratorKind> GetTypeSuffixes(Type _this) {
        // The outermost decorator is pushed first, so the innermost is popped first. For int[]*,
        // pointer then array are pushed, and ApplyTypeSuffixes rebuilds int[] then int[]*.
        var stack = new Stack<TypeDecoratorKind>();
        Type tempType = _this;

        while (true) {
            if (tempType.IsArray) {
                stack.Push(new TypeDecoratorKind { Kind = 1, Rank = tempType.GetArrayRank() });
            }
            else if (tempType.IsByRef) {
                stack.Push(new TypeDecoratorKind { Kind = 2 });
            }
            else if (tempType.IsPointer) {
                stack.Push(new TypeDecoratorKind { Kind = 0 });
            }
            else { break; }
            tempType = tempType.GetElementType();
        }

        return stack;
    }

    /// <summary>
    /// This will convert a type string back to a type stack, where it can then, potentially, have its base (element) type
    /// swapped out before being rebuilt back into the original type with the new element type.
    /// </summary>
    public static Stack<TypeDecoratorKind> ParseTypeSuffixes(string s) {
        // Suffixes are read from the end of the string, outermost first, giving the same stack
        // order as GetTypeSuffixes.
        string key = s;
        int @case;
        var stack = new Stack<TypeDecoratorKind>();

        while (true) {
            if (key.EndsWith(StringResolver.LookupString(1204560618), StringComparison.Ordinal)) {
                stack.Push(new TypeDecoratorKind { Kind = 2 });
                key = key.Substring(0, key.Length - 1);
            }
            else if (key.EndsWith(StringResolver.LookupString(1204560626), StringComparison.Ordinal)) {
                stack.Push(new TypeDecoratorKind { Kind = 0 });
                key = key.Substring(0, key.Length - 1);
            }
            else if (key.EndsWith(StringResolver.LookupString(1204560634), StringComparison.Ordinal)) {
                stack.Push(new TypeDecoratorKind { Kind = 1, Rank = 1 });
                key = key.Substring(0, key.Length - 2);
            }
            else if (key.EndsWith(StringResolver.LookupString(1204560579), StringComparison.Ordinal)) {
                int rank = 1;
                int lbi = -1;
                // Scans back from the second-to-last character: each ',' raises the rank and '['
                // ends the scan, so two commas give rank 3. Any other character throws.
                for (@case = key.Length - 2; @case >= 0; @case--) {
                    switch (key[@case]) {
                        case ',':  rank++; break;
                        // Setting @case to -1 ends the for loop, since break here only leaves the
                        // switch.
                        case '[': lbi = @case; @case = -1; break;
                        default: throw new InvalidOperationException(StringResolver.LookupString(1204560588));
                    }
                }
                // Reached when the scan hits the string start without a '['.
                if (lbi < 0) {
                    throw new InvalidOperationException(StringResolver.LookupString(1204560602));
                }
                
                key = key.Substring(0, lbi);
                stack.Push(new TypeDecoratorKind { Kind = 1, Rank = rank});
            }
            else {
                break;
            }
        }

        return stack;
    }

    /// <summary>
    /// Rebuilds a type back from its element type and decorator stack.
    /// </summary>
    public static Type ApplyTypeSuffixes(Type elem, Stack<TypeDecoratorKind> stack) {
        Type result = elem;

        // Pops until empty, so the caller's stack is consumed; copy it first if it is needed
        // again.
        while (stack.Count > 0) {
            TypeDecoratorKind tdk = stack.Pop();
            // Unknown Kind values are skipped without error.
            switch (tdk.Kind) {
                case 1 /* arr */: {
                    // Rank 1 always gives a vector, so a rank-1 multidimensional array from
                    // GetTypeSuffixes comes back as a plain T[].
                    if (tdk.Rank == 1) {
                        result = result.MakeArrayType();
                    }
                    else {
                        result = result.MakeArrayType(tdk.Rank);
                    }
                    break;
                }
                case 2 /* ref */: {
                    result = result.MakeByRefType();
                    break;
                }
                case 0 /* ptr */: {
                    result = result.MakePointerType();
                    break;
                }
            }
        }

        return result;
    }

    /// <summary>
    /// A best-effort approximation of the signature type code of a type.
    /// <para/>
    /// Known primitive types come from a lookup table; arrays return 15, enums 12,
    /// <see cref="Nullable{T}"/> instances 18, other value types 14 and everything else 24.
    /// </summary>
    public static int GetTypeCode(Type _this) {
        int etypeCode;
        // The table is checked first, so string and the listed primitives never reach the rules
        // below.
        if (TypeCodeTable.CodesByType.TryGetValue(_this, out etypeCode)) return etypeCode;
        if (_this.IsArray) return 15;
        if (_this.IsValueType) {
            // Only concrete enums match; System.Enum itself is not a value type and gets 24.
            if (_this.IsSubclassOf(EnumType)) return 12;
            // The open Nullable<> definition fails IsNullableType and gets 14.
            if (IsNullableType(_this)) return 18;
            return 14;
        }
        return 24;
    }
}

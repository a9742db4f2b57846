/*
 * Compares two types by their structure and reports a match score that grows with the number of
 * matching parts.
 */
using System;

internal static class TypeMatcher
{
    /// <summary>
    /// Identical types, including two nulls, score 1 at once. By-ref, pointer and array types must
    /// agree in kind, and arrays also in rank, before their element types are compared; they then
    /// pass on the element's score.
    /// </summary>
    public static bool AreTypesEquivalent(Type first, Type second, out int score)
    {
        score = 0;
        if (first == second)
        {
            score = 1;
            return true;
        }
        if (first == null || second == null)
        {
            return false;
        }
        if (first.IsByRef)
        {
            if (!second.IsByRef)
            {
                return false;
            }
            return AreTypesEquivalent(first.GetElementType(), second.GetElementType(), out score);
        }
        if (second.IsByRef)
        {
            return false;
        }
        if (first.IsPointer)
        {
            if (!second.IsPointer)
            {
                return false;
            }
            return AreTypesEquivalent(first.GetElementType(), second.GetElementType(), out score);
        }
        if (second.IsPointer)
        {
            return false;
        }
        if (first.IsArray)
        {
            if (!second.IsArray)
            {
                return false;
            }
            if (first.GetArrayRank() != second.GetArrayRank())
            {
                return false;
            }
            return AreTypesEquivalent(first.GetElementType(), second.GetElementType(), out score);
        }
        if (second.IsArray)
        {
            return false;
        }
        if (first.IsGenericType != second.IsGenericType)
        {
            return false;
        }
        // Generic types must share a definition and argument count, but a mismatched argument only
        // adds nothing instead of failing. For example, Dictionary<int, string> against
        // Dictionary<int, T> scores 1 for int, 0 for string against T, and 1 more below, giving 2.
        if (first.IsGenericType)
        {
            Type firstDefinition = first.IsGenericTypeDefinition ? first : first.GetGenericTypeDefinition();
            Type secondDefinition = second.IsGenericTypeDefinition ? second : second.GetGenericTypeDefinition();
            if (firstDefinition != secondDefinition)
            {
                return false;
            }
            Type[] firstArguments = first.GetGenericArguments();
            Type[] secondArguments = second.GetGenericArguments();
            if (firstArguments.Length != secondArguments.Length)
            {
                return false;
            }
            for (int i = 0; i < firstArguments.Length; i++)
            {
                int argumentScore;
                if (AreTypesEquivalent(firstArguments[i], secondArguments[i], out argumentScore))
                {
                    score = score + argumentScore;
                }
            }
        }
        else if (first != second)
        {
            return false;
        }
        // Adds one for the outer type itself.
        score = score + 1;
        return true;
    }
}

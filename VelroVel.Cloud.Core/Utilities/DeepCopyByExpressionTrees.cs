/*
 * Works by reflection: Copy clones each object with MemberwiseClone, records it in a
 * reference-keyed dictionary, then replaces every non-shared field with its own recursive copy.
 * Arrays are cloned whole and then walked element by element. The field list of each type is
 * computed once and cached in a concurrent dictionary shared by all calls.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace VelroVel.Cloud.Core.Utilities
{
    /// <summary>
    /// Deep copy of an object graph: every reachable object is copied field by field, strings,
    /// primitives, enums, Type and delegates are shared, and an object reached twice (cycles
    /// included) is copied once.
    /// </summary>
    public static class DeepCopyByExpressionTrees
    {
        private static readonly MethodInfo MemberwiseCloneMethod =
            typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        private static readonly ConcurrentDictionary<Type, FieldInfo[]> FieldsByType = new ConcurrentDictionary<Type, FieldInfo[]>();

        /// <summary>
        /// A caller-supplied dictionary is used as given, so its comparer decides what counts as
        /// the same object, and originals already in it get their recorded copy back.
        /// </summary>
        public static T DeepCopyByExpressionTree<T>(this T original, Dictionary<object, object> copiedReferencesDict = null)
        {
            return (T)Copy(original, copiedReferencesDict ?? new Dictionary<object, object>(new ReferenceComparer()));
        }

        private static object Copy(object original, Dictionary<object, object> copied)
        {
            if (original == null)
            {
                return null;
            }

            var type = original.GetType();
            if (IsShared(type))
            {
                return original;
            }

            // Boxed value types are never looked up or recorded, so every box is copied afresh.
            if (!type.IsValueType && copied.TryGetValue(original, out var existing))
            {
                return existing;
            }

            object copy;
            if (type.IsArray)
            {
                var array = (Array)original;
                var arrayCopy = (Array)array.Clone();
                // Recorded before the elements are copied, so an element pointing back to this
                // array resolves to the copy and the recursion stops.
                copied[original] = arrayCopy;
                if (!IsShared(type.GetElementType()))
                {
                    var indices = new int[array.Rank];
                    for (var i = 0; i < array.Length; i++)
                    {
                        var rest = i;
                        // Turns flat index i into per-dimension indices, last dimension fastest:
                        // in a 2x3 array with zero bounds, i=4 gives indices[1]=4%3=1, rest=1,
                        // then indices[0]=1%2=1, so [1,1].
                        for (var d = array.Rank - 1; d >= 0; d--)
                        {
                            var length = array.GetLength(d);
                            indices[d] = array.GetLowerBound(d) + rest % length;
                            rest /= length;
                        }
                        arrayCopy.SetValue(Copy(array.GetValue(indices), copied), indices);
                    }
                }
                return arrayCopy;
            }

            copy = MemberwiseCloneMethod.Invoke(original, null);
            if (!type.IsValueType)
            {
                copied[original] = copy;
            }

            foreach (var field in FieldsByType.GetOrAdd(type, GetFields))
            {
                // The clone still holds the original's references, so each is read from it and
                // overwritten with its deep copy.
                field.SetValue(copy, Copy(field.GetValue(copy), copied));
            }

            return copy;
        }

        private static bool IsShared(Type type)
        {
            return type.IsPrimitive || type.IsEnum || type.IsPointer || type == typeof(string) || type == typeof(decimal)
                || typeof(Type).IsAssignableFrom(type) || typeof(Delegate).IsAssignableFrom(type);
        }

        private static FieldInfo[] GetFields(Type type)
        {
            var fields = new List<FieldInfo>();
            for (var t = type; t != null; t = t.BaseType)
            {
                // Walking base types with DeclaredOnly also picks up their private fields;
                // shared-type fields are skipped because MemberwiseClone already copied them.
                fields.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(f => !IsShared(f.FieldType)));
            }
            return fields.ToArray();
        }

        private class ReferenceComparer : IEqualityComparer<object>
        {
            public new bool Equals(object x, object y) => ReferenceEquals(x, y);

            public int GetHashCode(object obj) => RuntimeHelpers.GetHashCode(obj);
        }
    }
}

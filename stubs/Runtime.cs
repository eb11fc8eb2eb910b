// Replacement for the UnityScript runtime (Boo.Lang.Runtime, UnityScript.Lang), which no package
// registry serves: the few late-bound calls that the converted scripts make, done by reflection.
using System;
using System.Collections;
using System.Reflection;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        internal static MemberInfo Member(object target, string name) =>
            (MemberInfo)target.GetType().GetField(name) ?? target.GetType().GetProperty(name) ?? throw new MissingMemberException(target.GetType().Name, name);

        public static void SetProperty(object target, string name, object value)
        {
            MemberInfo member = Member(target, name);
            if (member is FieldInfo field)
                field.SetValue(target, Coerce(value, field.FieldType));
            else
                ((PropertyInfo)member).SetValue(target, Coerce(value, ((PropertyInfo)member).PropertyType));
        }

        public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
        {
            // This stub handles only op_Subtraction and throws MissingMethodException for every
            // other operator, unlike Boo's runtime, which also resolves other binary operators.
            if (operatorName != "op_Subtraction")
                throw new MissingMethodException(operatorName);
            if (lhs is int a && rhs is int b)
                return a - b;
            return Convert.ToDouble(lhs) - Convert.ToDouble(rhs);
        }

        public static float UnboxSingle(object value) => Convert.ToSingle(value);

        public static object Coerce(object value, Type toType) => value == null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);
    }
}

namespace UnityScript.Lang
{
    using Boo.Lang.Runtime;

    public static class UnityRuntimeServices
    {
        public static object GetProperty(object target, string name)
        {
            MemberInfo member = RuntimeServices.Member(target, name);
            return member is FieldInfo field ? field.GetValue(target) : ((PropertyInfo)member).GetValue(target);
        }

        public static IEnumerator GetEnumerator(object enumerable) => ((IEnumerable)enumerable).GetEnumerator();

        // Nothing to write back: the enumerated states are objects.
        public static void Update(IEnumerator enumerator, object newValue) { }
    }
}

// Small working replacement for the script runtime (Boo.Lang.Runtime and UnityScript.Lang), which
// no registry serves: the late-bound calls that the compiled scripts make, done by reflection.
using System;
using System.Reflection;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>Sets a public field or property, the value converted to its type.</summary>
		public static void SetProperty(object target, string name, object value)
		{
			FieldInfo field = target.GetType().GetField(name);
			if (field != null)
				field.SetValue(target, Convert.ChangeType(value, field.FieldType));
			else
			{
				PropertyInfo property = target.GetType().GetProperty(name);
				property.SetValue(target, Convert.ChangeType(value, property.PropertyType));
			}
		}

		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs) =>
			operatorName == "op_Addition" ? (dynamic)lhs + (dynamic)rhs : throw new NotSupportedException(operatorName);

		public static bool EqualityOperator(object lhs, object rhs) => Equals(lhs, rhs);
	}
}

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		/// <summary>Reads a public field or property.</summary>
		public static object GetProperty(object target, string name)
		{
			FieldInfo field = target.GetType().GetField(name);
			return field != null ? field.GetValue(target) : target.GetType().GetProperty(name).GetValue(target);
		}
	}
}

// Stand-in for UnityScript's runtime: Boo's RuntimeServices, as called by the decompiled scripts.
using System;
using System.Globalization;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>
		/// Only op_Addition is handled, for strings or numbers, and every other operator or operand
		/// pair throws. Boo's runtime also resolves the other operators.
		/// </summary>
		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
		{
			if (operatorName == "op_Addition")
			{
				if (lhs is string || rhs is string)
				{
					return Text(lhs) + Text(rhs);
				}
				if (lhs is int left && rhs is int right)
				{
					return left + right;
				}
				if ((lhs is int || lhs is float) && (rhs is int || rhs is float))
				{
					return Convert.ToSingle(lhs) + Convert.ToSingle(rhs);
				}
				if (IsNumber(lhs) && IsNumber(rhs))
				{
					return ToDouble(lhs) + ToDouble(rhs);
				}
			}
			throw new InvalidOperationException("Operator " + operatorName + " not supported for " + lhs?.GetType().Name + " and " + rhs?.GetType().Name);
		}

		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value))
			{
				return value;
			}
			if (toType == typeof(string))
			{
				return Text(value);
			}
			return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
		}

		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (lhs == null || rhs == null)
			{
				return lhs == rhs;
			}
			if (IsNumber(lhs) && IsNumber(rhs))
			{
				return ToDouble(lhs) == ToDouble(rhs);
			}
			return lhs.Equals(rhs);
		}

		public static bool ToBool(object value)
		{
			if (value is bool flag)
			{
				return flag;
			}
			if (value is string text)
			{
				return text.Length > 0;
			}
			if (IsNumber(value))
			{
				return ToDouble(value) != 0;
			}
			return value != null;
		}

		public static int NormalizeArrayIndex(Array array, int index)
		{
			return index < 0 ? index + array.Length : index;
		}

		public static Array AddArrays(Type elementType, Array lhs, Array rhs)
		{
			Array result = Array.CreateInstance(elementType, lhs.Length + rhs.Length);
			Array.Copy(lhs, result, lhs.Length);
			Array.Copy(rhs, 0, result, lhs.Length, rhs.Length);
			return result;
		}

		private static string Text(object value)
		{
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		private static double ToDouble(object value)
		{
			return Convert.ToDouble(value, CultureInfo.InvariantCulture);
		}

		private static bool IsNumber(object value)
		{
			if (value == null || value is Enum)
			{
				return false;
			}
			TypeCode code = Type.GetTypeCode(value.GetType());
			return code >= TypeCode.SByte && code <= TypeCode.Decimal;
		}
	}
}

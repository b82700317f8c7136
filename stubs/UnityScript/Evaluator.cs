// Stand-in for UnityScript's runtime: evaluation contexts and an evaluator for one-line commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityScript.Scripting
{
	public interface IEvaluationDomainProvider
	{
		EvaluationDomain GetEvaluationDomain();

		string[] GetImports();
	}

	public class EvaluationDomain
	{
	}

	public class EvaluationContext
	{
		public IEvaluationDomainProvider ScriptContainer;

		public EvaluationContext(IEvaluationDomainProvider container)
		{
			ScriptContainer = container;
		}
	}

	public static class Evaluator
	{
		// The whole line is parsed first, without running it, so a line that doesn't parse runs nothing.
		public static object Eval(EvaluationContext context, string code)
		{
			// UnityScript compiles and runs full UnityScript, but this stub accepts only the forms
			// the Parser comment lists, so binary operators such as + or == give a syntax error.
			new Parser { context = context, code = code ?? "", checking = true }.Run();
			return new Parser { context = context, code = code ?? "" }.Run();
		}
	}

	// Statements split by ';': expressions (literals, unary minus, parentheses, names, member access, calls) or assignments.
	internal class Parser
	{
		private const BindingFlags InstanceFlags = BindingFlags.Public | BindingFlags.Instance;

		private const BindingFlags StaticFlags = BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy;

		private const BindingFlags AllFlags = InstanceFlags | StaticFlags;

		private const BindingFlags DoNotWrap = BindingFlags.DoNotWrapExceptions;

		// Holder of bare names: the context, then the container, then types.
		private static readonly object Bare = new object();

		public EvaluationContext context;

		public string code;

		// Parse only: no member is read, set or called.
		public bool checking;

		private int position;

		public object Run()
		{
			object result = null;
			SkipSpaces();
			while (position < code.Length)
			{
				if (At(0) != ';')
				{
					result = Expression(true);
					if (SkipSpaces() != ';' && position < code.Length)
					{
						throw SyntaxError();
					}
				}
				position++;
				SkipSpaces();
			}
			return result;
		}

		private static Exception Error(string message)
		{
			return new InvalidOperationException(message);
		}

		private static string TypeName(object value)
		{
			return value == null ? "null" : value.GetType().Name;
		}

		private Exception SyntaxError()
		{
			return Error("Syntax error at column " + (position + 1) + " in: " + code);
		}

		private char At(int offset)
		{
			return position + offset < code.Length ? code[position + offset] : '\0';
		}

		private bool IsDigit(int offset)
		{
			return At(offset) >= '0' && At(offset) <= '9';
		}

		private char SkipSpaces()
		{
			while (position < code.Length && char.IsWhiteSpace(code[position]))
			{
				position++;
			}
			return At(0);
		}

		private void Expect(char expected)
		{
			if (SkipSpaces() != expected)
			{
				throw SyntaxError();
			}
			position++;
		}

		private object Expression(bool statement)
		{
			if (SkipSpaces() != '-')
			{
				object value = Postfix(out object holder, out string memberName);
				if (memberName == null)
				{
					return value;
				}
				if (statement && SkipSpaces() == '=' && At(1) != '=')
				{
					position++;
					return Set(holder, memberName, Expression(false));
				}
				return Get(holder, memberName);
			}
			position++;
			object operand = Expression(false);
			switch (operand)
			{
				case null when checking:
					return null;
				case int integer:
					return -integer;
				case float single:
					return -single;
				case double real:
					return -real;
			}
			throw Error("Cannot negate " + TypeName(operand));
		}

		// A value, or a member (memberName) still to be read from holder.
		private object Postfix(out object holder, out string memberName)
		{
			object value = null;
			char first = SkipSpaces();
			holder = Bare;
			memberName = null;
			if (first == '(')
			{
				position++;
				value = Expression(false);
				Expect(')');
			}
			else if (first == '"' || first == '\'')
			{
				value = StringLiteral(first);
			}
			else if (IsDigit(0))
			{
				value = Number();
			}
			else
			{
				memberName = Identifier();
				if (memberName == "true" || memberName == "false" || memberName == "null")
				{
					value = memberName == "null" ? null : (object) (memberName == "true");
					memberName = null;
				}
				else if (SkipSpaces() == '(')
				{
					value = Call(context.ScriptContainer, memberName);
					memberName = null;
				}
			}
			while (SkipSpaces() == '.')
			{
				position++;
				SkipSpaces();
				string name = Identifier();
				if (memberName != null)
				{
					value = Get(holder, memberName);
				}
				memberName = null;
				if (SkipSpaces() == '(')
				{
					value = Call(value, name);
				}
				else
				{
					holder = value;
					memberName = name;
				}
			}
			return value;
		}

		private string Identifier()
		{
			int start = position;
			if (!char.IsLetter(At(0)) && At(0) != '_')
			{
				throw SyntaxError();
			}
			while (char.IsLetterOrDigit(At(0)) || At(0) == '_')
			{
				position++;
			}
			return code.Substring(start, position - start);
		}

		private object Number()
		{
			int start = position;
			while (IsDigit(0))
			{
				position++;
			}
			if (At(0) != '.' || !IsDigit(1))
			{
				return int.Parse(code.Substring(start, position - start), CultureInfo.InvariantCulture);
			}
			position++;
			while (IsDigit(0))
			{
				position++;
			}
			return float.Parse(code.Substring(start, position - start), CultureInfo.InvariantCulture);
		}

		private string StringLiteral(char quote)
		{
			StringBuilder text = new StringBuilder();
			for (position++; At(0) != quote; position++)
			{
				if (position >= code.Length)
				{
					throw Error("Unterminated string in: " + code);
				}
				char character = At(0);
				if (character == '\\')
				{
					position++;
					int escape = "nrt".IndexOf(At(0));
					character = escape < 0 ? At(0) : "\n\r\t"[escape];
				}
				text.Append(character);
			}
			position++;
			return text.ToString();
		}

		private object[] Arguments()
		{
			List<object> arguments = new List<object>();
			for (position++; SkipSpaces() != ')'; position++)
			{
				arguments.Add(Expression(false));
				if (SkipSpaces() != ',')
				{
					break;
				}
			}
			Expect(')');
			return arguments.ToArray();
		}

		private static MemberInfo Member(Type type, string memberName, BindingFlags flags)
		{
			return type.GetMember(memberName, MemberTypes.Field | MemberTypes.Property, flags).FirstOrDefault();
		}

		private MemberInfo Find(object holder, string memberName, out object target)
		{
			target = holder;
			if (holder == null)
			{
				throw Error("Cannot access '" + memberName + "' of null");
			}
			if (holder != Bare)
			{
				return Member(holder as Type ?? holder.GetType(), memberName, holder is Type ? StaticFlags : AllFlags);
			}
			target = context;
			MemberInfo member = Member(context.GetType(), memberName, InstanceFlags);
			if (member != null || context.ScriptContainer == null)
			{
				return member;
			}
			target = context.ScriptContainer;
			return Member(target.GetType(), memberName, AllFlags);
		}

		private static Exception Missing(object holder, string memberName)
		{
			return Error(holder == Bare ? "Unknown name '" + memberName + "'" : "No member '" + memberName + "' on " + (holder as Type ?? holder.GetType()).Name);
		}

		private object Get(object holder, string memberName)
		{
			if (checking)
			{
				return null;
			}
			MemberInfo member = Find(holder, memberName, out object target);
			if (member is FieldInfo field)
			{
				return field.GetValue(target);
			}
			if (member != null)
			{
				return ((PropertyInfo) member).GetValue(target, DoNotWrap, null, null, null);
			}
			Type type = holder == Bare ? FindType(memberName) : null;
			if (type == null)
			{
				throw Missing(holder, memberName);
			}
			return type;
		}

		private object Set(object holder, string memberName, object value)
		{
			if (checking)
			{
				return value;
			}
			MemberInfo member = Find(holder, memberName, out object target);
			if (member == null)
			{
				throw Missing(holder, memberName);
			}
			FieldInfo field = member as FieldInfo;
			PropertyInfo property = member as PropertyInfo;
			Type type = field != null ? field.FieldType : property.PropertyType;
			int widenings = 0;
			if (!Fit(ref value, type, ref widenings) || (property != null && !property.CanWrite))
			{
				throw Error("Cannot assign " + TypeName(value) + " to '" + memberName + "' (" + type.Name + ")");
			}
			if (field != null)
			{
				field.SetValue(target, value);
			}
			else
			{
				property.SetValue(target, value, DoNotWrap, null, null, null);
			}
			return value;
		}

		private Type FindType(string typeName)
		{
			Type found = null;
			string[] imports = context.ScriptContainer?.GetImports() ?? new string[0];
			IEnumerable<string> prefixes = imports.Select(import => import + ".").Append("");
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				foreach (string prefix in prefixes)
				{
					Type type = null;
					try
					{
						type = assembly.GetType(prefix + typeName);
					}
					catch
					{
					}
					if (type != null && type.IsPublic)
					{
						return type;
					}
					if (found == null)
					{
						found = type;
					}
				}
			}
			return found;
		}

		// Widening to float or double costs 100, a non-exact assignable type 1.
		private static bool Fit(ref object value, Type type, ref int widenings)
		{
			if (value == null)
			{
				return !type.IsValueType || Nullable.GetUnderlyingType(type) != null;
			}
			if (type.IsInstanceOfType(value))
			{
				if (value.GetType() != type)
				{
					widenings++;
				}
				return true;
			}
			if (type == typeof(float) && value is int integer)
			{
				value = (float) integer;
			}
			else if (type == typeof(double) && (value is int || value is float))
			{
				value = double.Parse(Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
			}
			else
			{
				return false;
			}
			widenings += 100;
			return true;
		}

		private object Call(object target, string methodName)
		{
			object[] arguments = Arguments();
			if (checking)
			{
				return null;
			}
			if (target == null)
			{
				throw Error("Cannot call '" + methodName + "' on null");
			}
			Type type = target as Type ?? target.GetType();
			MethodInfo best = null;
			object[] bestArguments = null;
			int bestWidenings = int.MaxValue;
			foreach (MethodInfo method in type.GetMethods(target is Type ? StaticFlags : AllFlags))
			{
				ParameterInfo[] parameters = method.GetParameters();
				if (method.Name != methodName || parameters.Length != arguments.Length || method.ContainsGenericParameters)
				{
					continue;
				}
				object[] fitted = (object[]) arguments.Clone();
				int widenings = 0;
				int index = 0;
				while (index < fitted.Length && Fit(ref fitted[index], parameters[index].ParameterType, ref widenings))
				{
					index++;
				}
				if (index == fitted.Length && widenings < bestWidenings)
				{
					best = method;
					bestArguments = fitted;
					bestWidenings = widenings;
				}
			}
			if (best == null)
			{
				throw Error("No method " + methodName + "(" + string.Join(", ", arguments.Select(TypeName)) + ") on " + type.Name);
			}
			return best.Invoke(best.IsStatic ? null : target, DoNotWrap, null, bestArguments, null);
		}
	}
}

/*
 * Acts as the hub of a set of sibling components that must share its GameObject. Awake publishes
 * them through static fields for other code to use. Events are passed to the hosting page's
 * JavaScript as small scripts. Each script calls a page handler only if one is defined, and
 * nothing is sent outside the web player. Dispatch runs UnityScript text from outside and returns
 * its result through OnEvalResult. In test mode, Tab opens an on-screen command line with history,
 * and the number keys start camera flights.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using UnityScript.Scripting;

[Serializable]
[RequireComponent(typeof(Cameras))]
[RequireComponent(typeof(Cursors))]
[RequireComponent(typeof(FPSTweak))]
[RequireComponent(typeof(Objects))]
[RequireComponent(typeof(Render))]
[RequireComponent(typeof(Scene))]
[RequireComponent(typeof(Sounds))]
[RequireComponent(typeof(Utils))]
[RequireComponent(typeof(Windows))]
[RequireComponent(typeof(XML))]
public class Dispatcher : MonoBehaviour, IEvaluationDomainProvider
{
	private string version;

	private string date;

	public bool testMode;

	/// <summary>
	/// These statics are assigned in Awake, so they are null until then, and if several Dispatchers
	/// exist, the last one to wake wins.
	/// </summary>
	public static Cameras cameras;

	public static Cursors cursors;

	public static FPSTweak fpstweak;

	public static Objects objects;

	public static Render render;

	public static Scene scene;

	public static Sounds sounds;

	public static Windows windows;

	public static XML xml;

	private string commandLineString;

	private bool commandLineVisible;

	private int commandNum;

	private UnityScript.Lang.Array commands;

	private bool doFocus;

	public Dispatcher()
	{
		version = "1.5.14";
		date = "2010-07-15";
		testMode = true;
		commandLineString = string.Empty;
		commandLineVisible = false;
		commandNum = 0;
		commands = new UnityScript.Lang.Array();
		doFocus = false;
	}

	public void Awake()
	{
		Debug.Log("Teltatix Assets verzió: " + version + "  [" + date + "]");
		cameras = (Cameras) gameObject.GetComponent(typeof(Cameras));
		cursors = (Cursors) gameObject.GetComponent(typeof(Cursors));
		fpstweak = (FPSTweak) gameObject.GetComponent(typeof(FPSTweak));
		objects = (Objects) gameObject.GetComponent(typeof(Objects));
		render = (Render) gameObject.GetComponent(typeof(Render));
		scene = (Scene) gameObject.GetComponent(typeof(Scene));
		sounds = (Sounds) gameObject.GetComponent(typeof(Sounds));
		windows = (Windows) gameObject.GetComponent(typeof(Windows));
		xml = (XML) gameObject.GetComponent(typeof(XML));
		new GameObject("Main Temporary");
	}

	public void Start()
	{
		// Each script checks typeof ... == 'function' first, so a page without that handler
		// ignores the event instead of raising a script error.
		DoExternalEval("if (typeof OnReady == 'function') OnReady();");
	}

	public void DispatchClick(string objectName)
	{
		DoExternalEval("if (typeof OnClick == 'function') OnClick('" + EscapeJavaScript(objectName) + "');");
	}

	public void DispatchMouseDown(string objectName)
	{
		DoExternalEval("if (typeof OnMouseDown == 'function') OnMouseDown('" + EscapeJavaScript(objectName) + "');");
	}

	public void DispatchMouseUp(string objectName)
	{
		DoExternalEval("if (typeof OnMouseUp == 'function') OnMouseUp('" + EscapeJavaScript(objectName) + "');");
	}

	public void DispatchMouseEnter(string objectName)
	{
		DoExternalEval("if (typeof OnMouseEnter == 'function') OnMouseEnter('" + EscapeJavaScript(objectName) + "');");
	}

	public void DispatchMouseOver(string objectName)
	{
		DoExternalEval("if (typeof OnMouseOver == 'function') OnMouseOver('" + EscapeJavaScript(objectName) + "');");
	}

	public void DispatchMouseExit(string objectName)
	{
		DoExternalEval("if (typeof OnMouseExit == 'function') OnMouseExit('" + EscapeJavaScript(objectName) + "');");
	}

	public void DispatchBeforeCameraChange(string oldCameraName, string newCameraName)
	{
		DoExternalEval("if (typeof OnBeforeCameraChange == 'function') OnBeforeCameraChange('" + EscapeJavaScript(oldCameraName) + "', '" + EscapeJavaScript(newCameraName) + "')");
	}

	public void DispatchCameraChange(string oldCameraName, string newCameraName)
	{
		DoExternalEval("if (typeof OnCameraChange == 'function') OnCameraChange('" + EscapeJavaScript(oldCameraName) + "', '" + EscapeJavaScript(newCameraName) + "')");
	}

	public void DispatchEvalResult(object result)
	{
		// The result is inserted without quotes, so Dispatch must pass it already formatted as a
		// JavaScript literal.
		DoExternalEval((string) RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "if (typeof OnEvalResult == 'function') OnEvalResult(", result), ");"), typeof(string)));
	}

	public void DispatchWindowVisible(string windowName, bool visible)
	{
		string text;
		// Lowercasing turns "True" and "False" into the JavaScript literals true and false.
		text = visible.ToString().ToLower();
		DoExternalEval("if (typeof OnWindowVisible == 'function') OnWindowVisible('" + EscapeJavaScript(windowName) + "', " + text + ");");
	}

	public void DoExternalEval(string param)
	{
		if (Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.OSXWebPlayer)
		{
			Application.ExternalEval(param);
		}
	}

	/// <summary>
	/// Backslashes are doubled first, so the backslashes added for quotes and line breaks are not
	/// doubled again. For example, it's becomes it\'s. A null value stays null, and concatenation
	/// then inserts nothing.
	/// </summary>
	private static string EscapeJavaScript(string value)
	{
		if (value == null)
		{
			return value;
		}
		return value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
	}

	/// <summary>
	/// Numbers pass through as they are, booleans become true or false, and anything else is sent
	/// as a quoted, escaped string. For example, a result of 3 sends OnEvalResult(3), and the text
	/// a'b sends OnEvalResult('a\'b'). A null result sends nothing.
	/// </summary>
	public void Dispatch(string param)
	{
		DispatchContext context;
		context = new DispatchContext(this);
		context.param = param;
		context.r = Evaluator.Eval(context, context.param);
		if (!RuntimeServices.EqualityOperator(context.r, null))
		{
			context.result = null;
			if (RuntimeServices.EqualityOperator(context.r.GetType(), typeof(int)) || RuntimeServices.EqualityOperator(context.r.GetType(), typeof(float)))
			{
				context.result = context.r;
			}
			else if (RuntimeServices.EqualityOperator(context.r.GetType(), typeof(bool)))
			{
				if (RuntimeServices.ToBool(context.r))
				{
					context.result = "true";
				}
				else
				{
					context.result = "false";
				}
			}
			else
			{
				context.result = "'" + EscapeJavaScript(context.r.ToString()) + "'";
			}
			DispatchEvalResult(context.result);
		}
	}

	public void OnGUI()
	{
		OnGUIContext context;
		context = new OnGUIContext(this);
		if (testMode && commandLineVisible)
		{
			GUI.Label(new Rect(7f, 3f, 300f, 20f), "Teltatix Assets verzió: " + version + "  [" + date + "]");
			if (fpstweak.HasFPS())
			{
				GUI.Label(new Rect(7f, 20f, 160f, 20f), "Current fps: " + fpstweak.GetFPSText());
				GUI.Label(new Rect(7f, 37f, 160f, 20f), "Average fps: " + fpstweak.GetAverageFPSText());
			}
			GUI.Label(new Rect(10f, Screen.height - 40, 100f, 20f), "Command line:");
			// Naming the control just before TextField lets the later FocusControl call find it.
			GUI.SetNextControlName("commandLine");
			commandLineString = GUI.TextField(new Rect(100f, Screen.height - 40, 330f, 20f), commandLineString);
			// Focus is requested here, inside OnGUI, when Update has set doFocus after opening the
			// line; the flag is cleared so focus is given only once.
			if (doFocus)
			{
				GUI.FocusControl("commandLine");
				doFocus = false;
			}
			// Commands run through this button are evaluated but are not added to the history
			// list.
			if (GUI.Button(new Rect(440f, Screen.height - 40, 70f, 20f), "Execute"))
			{
				commandLineString = commandLineString.Trim();
				commandLineVisible = false;
				if (commandLineString != string.Empty)
				{
					Evaluator.Eval(context, commandLineString);
				}
			}
		}
	}

	public void Update()
	{
		UpdateContext context;
		context = new UpdateContext(this);
		// Outside test mode, none of the keys handled below, including Escape and the number keys,
		// has any effect.
		if (!testMode)
		{
			return;
		}
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
		else if (Input.GetKeyDown(KeyCode.Tab))
		{
			commandLineVisible = !commandLineVisible;
			if (commandLineVisible)
			{
				doFocus = true;
			}
		}
		else if (Input.GetKeyDown(KeyCode.Return) && commandLineVisible)
		{
			commandLineString = commandLineString.Trim();
			commandLineVisible = false;
			if (commandLineString != string.Empty)
			{
				// Adding to the end and setting commandNum to the length puts the cursor one past
				// the newest entry. With history ["a","b"], commandNum is 2, so Up recalls "b" and
				// then "a", and Down moves back toward "b" but stops at the last entry.
				commands[commands.length] = commandLineString;
				commandNum = commands.length;
				Evaluator.Eval(context, commandLineString);
			}
		}
		else if ((Input.GetKeyDown(KeyCode.PageUp) || Input.GetKeyDown(KeyCode.UpArrow)) && commandLineVisible)
		{
			if (commandNum > 0)
			{
				commandNum = checked(commandNum - 1);
				commandLineString = (string) RuntimeServices.Coerce(commands[commandNum], typeof(string));
			}
		}
		else if ((Input.GetKeyDown(KeyCode.PageDown) || Input.GetKeyDown(KeyCode.DownArrow)) && commandLineVisible && commandNum < checked(commands.length - 1))
		{
			commandNum = checked(commandNum + 1);
			commandLineString = (string) RuntimeServices.Coerce(commands[commandNum], typeof(string));
		}
		// While the command line is open, typing digits must not trigger the camera shortcuts
		// below.
		if (commandLineVisible)
		{
			return;
		}
		// Keys 1 to 9 match cameras 0 to 8, and key 0 matches camera 9. Indexes with no valid
		// camera are ignored by Match.
		if (Input.GetKeyDown(KeyCode.Alpha1))
		{
			cameras.Match(0);
		}
		else if (Input.GetKeyDown(KeyCode.Alpha2))
		{
			cameras.Match(1);
		}
		else if (Input.GetKeyDown(KeyCode.Alpha3))
		{
			cameras.Match(2);
		}
		else if (Input.GetKeyDown(KeyCode.Alpha4))
		{
			cameras.Match(3);
		}
		else if (Input.GetKeyDown(KeyCode.Alpha5))
		{
			cameras.Match(4);
		}
		else if (Input.GetKeyDown(KeyCode.Alpha6))
		{
			cameras.Match(5);
		}
		else if (Input.GetKeyDown(KeyCode.Alpha7))
		{
			cameras.Match(6);
		}
		else if (Input.GetKeyDown(KeyCode.Alpha8))
		{
			cameras.Match(7);
		}
		else if (Input.GetKeyDown(KeyCode.Alpha9))
		{
			cameras.Match(8);
		}
		else if (Input.GetKeyDown(KeyCode.Alpha0))
		{
			cameras.Match(9);
		}
	}

	public void Main()
	{
	}

	protected EvaluationDomain _domain;

	/// <summary>
	/// Created on first request and reused afterwards.
	/// </summary>
	public EvaluationDomain GetEvaluationDomain()
	{
		if (_domain == null)
		{
			_domain = new EvaluationDomain();
		}
		return _domain;
	}

	/// <summary>
	/// Namespaces made available to code run by the evaluator.
	/// </summary>
	public string[] GetImports()
	{
		return (new string[] { "UnityEngine", "System.Collections" });
	}

	/// <summary>
	/// Evaluation context for Dispatch, holding the source text, the raw result and the formatted
	/// result of one call.
	/// </summary>
	[Serializable]
	public class DispatchContext : EvaluationContext
	{
		public object r;

		public object result;

		public string param;

		public DispatchContext(IEvaluationDomainProvider container) : base(container)
		{
		}
	}

	[Serializable]
	public class OnGUIContext : EvaluationContext
	{
		public OnGUIContext(IEvaluationDomainProvider container) : base(container)
		{
		}
	}

	[Serializable]
	public class UpdateContext : EvaluationContext
	{
		public UpdateContext(IEvaluationDomainProvider container) : base(container)
		{
		}
	}
}

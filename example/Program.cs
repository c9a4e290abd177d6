// The start: plays Unity's part. Registers the game's scenes, loads the first, then runs the commands typed on stdin (see README).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		Scenes.Start();
		string line;
		// Reads until end of input. Blank lines are skipped without an echo, and every other line
		// is echoed with a leading "> " before it runs.
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0) continue;
			Console.WriteLine("> " + line);
			// Any exception from a command, such as a missing argument or a bad number, is
			// printed, and the loop goes on to the next line.
			try { Run(line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries)); }
			catch (Exception e) { Console.WriteLine("Command failed: " + e.Message); }
		}
	}

	/// <summary>
	/// Numbers always parse with the invariant culture, so "1.5" means one and a half whatever the
	/// machine's locale.
	/// </summary>
	static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	/// <summary>
	/// a[0] is the command word. key and move advance the host one step afterwards and touch three;
	/// click, show, type and prefs advance nothing.
	/// </summary>
	static void Run(string[] a)
	{
		switch (a[0])
		{
			case "wait": Host.Run(F(a[1])); break;
			case "key": Host.PressKey(Enum.Parse<KeyCode>(a[1], true)); Host.Step(); break;
			// Every word after the method name is rejoined with spaces into one argument. With
			// only three words, the method is called with no argument.
			case "click": Click(Found(a[1]), a[2], a.Length > 3 ? string.Join(" ", a.Skip(3)) : null); break;
			case "move": Found(a[1]).transform.position = new Vector3(F(a[2]), F(a[3]), F(a[4])); Host.Step(); break;
			case "touch": Host.Touch(F(a[1]), F(a[2])); Host.Step(3); break;
			// The whole rest of the line is the object name, so names with spaces work here,
			// unlike in click or move.
			case "show": Show(Found(string.Join(" ", a.Skip(1)))); break;
			case "type": Found(a[1]).GetComponent<Text>().text = string.Join(" ", a.Skip(2)); break;
			case "prefs": foreach (var p in Host.Prefs) Console.WriteLine(p.Key + " = " + p.Value); break;
			default: Console.WriteLine("Unknown command: " + a[0]); break;
		}
	}

	/// <summary>
	/// Turns a null from Host.Find into an exception, which Main reports as a failed command.
	/// </summary>
	static GameObject Found(string name) => Host.Find(name) ?? throw new ArgumentException("no object named " + name);

	// A button wired to a public method: calls it on the component that has it, the argument converted to its parameter's type.
	public static void Click(GameObject g, string method, string arg)
	{
		// SetActive is handled directly because it belongs to GameObject, not to a MonoBehaviour.
		// A null or non-boolean arg makes bool.Parse throw.
		if (method == "SetActive") { g.SetActive(bool.Parse(arg)); return; }
		foreach (MonoBehaviour c in g.GetComponents<MonoBehaviour>())
		{
			// Matches by name and parameter count only: one parameter when an argument is given,
			// none otherwise. The first such overload found wins.
			MethodInfo m = c.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
			if (m == null) continue;
			object[] args = arg == null ? null : new[] { Convert(arg, m.GetParameters()[0].ParameterType) };
			// Exceptions thrown inside the method are written to host output and the click still
			// counts as handled. Errors from Convert on the line above reach Main instead.
			try { m.Invoke(c, args); }
			catch (TargetInvocationException e) { Host.Write("Error: " + e.InnerException); }
			return;
		}
		throw new ArgumentException("no public method " + method + " on " + g.name);
	}

	/// <summary>
	/// Enums parse by name ignoring case and strings pass through unchanged. Anything else goes
	/// through ChangeType with the invariant culture, so "3" becomes int 3 and "0.5" becomes a
	/// float.
	/// </summary>
	static object Convert(string s, Type t) => t.IsEnum ? Enum.Parse(t, s, true) : t == typeof(string) ? s : System.Convert.ChangeType(s, t, CultureInfo.InvariantCulture);

	static void Show(GameObject g)
	{
		Console.WriteLine(g.name + ": active=" + g.activeInHierarchy + " position=" + g.transform.position);
		foreach (Component c in g.GetComponents<Component>())
		{
			// Text shows its text with newlines escaped, and Image shows its fill and enabled
			// flag. Other components list their public instance fields of primitive, enum or
			// string type, for example "Ishurt=False".
			string fields = c is Text t ? "text=" + t.text.Replace("\n", "\\n") : c is Image i ? "fill=" + i.fillAmount + " enabled=" + i.enabled : string.Join(" ",
				c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
					.Where(f => f.FieldType.IsPrimitive || f.FieldType.IsEnum || f.FieldType == typeof(string))
					.Select(f => f.Name + "=" + f.GetValue(c)));
			Console.WriteLine("  " + c.GetType().Name + ": " + fields);
		}
	}
}

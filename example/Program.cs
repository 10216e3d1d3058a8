// The host's part of the engine, as the Unity player does it: makes the scenes known, loads scene 0
// at launch, then reads commands from standard input, one a line (# starts a comment), until its end:
//   wait S                  runs S seconds of frames
//   press OBJECT METHOD [ARG]  what a UI button does: calls METHOD on the object's components, with
//                           ARG a number or the name of the pressed object
//   key NAME                that key (Space, Q, Mouse0, 1 ...) is down in the next frame
//   show OBJECT             the object's active flag, transform and its components' public values
//   prefs                   the PlayerPrefs
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Engine.buildScene = Scenes.Build;
		Engine.LoadLevel(0);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split('#')[0].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			Console.WriteLine("> " + line);
			string rest = string.Join(" ", words.Skip(1));
			switch (words[0])
			{
				case "wait": Engine.Run(float.Parse(words[1])); break;
				case "press": Press(words); break;
				case "key": Input.Press(words[1]); break;
				case "show": Show(rest); break;
				case "prefs": foreach (var pref in PlayerPrefs.values) Console.WriteLine("  " + pref.Key + " = " + pref.Value); break;
				default: Console.WriteLine("  unknown command " + words[0]); break;
			}
		}
	}

	static void Press(string[] words)
	{
		GameObject target = GameObject.Find(words[1]);
		double number = 0;
		object argument = words.Length < 4 ? null : double.TryParse(words[3], out number) ? (object)number : GameObject.Find(words[3]);
		if (target == null) Console.WriteLine("  no active object " + words[1]);
		else target.SendMessage(words[2], argument);
	}

	static void Show(string name)
	{
		GameObject go = Engine.objects.FirstOrDefault(o => o.name == name);
		if (go == null) { Console.WriteLine("  no object " + name); return; }
		Transform t = go.transform;
		Console.WriteLine("  " + name + " active " + go.activeSelf + " position " + t.position + " angles " + t.eulerAngles + " scale " + t.localScale);
		foreach (Component c in go.GetComponents<Component>().Skip(1))
		{
			var values = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.DeclaringType != typeof(Component))
				.Select(f => f.Name + " " + Text(f.GetValue(c)))
				.Concat(c.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
					.Where(p => p.DeclaringType != typeof(Component) && p.DeclaringType != typeof(UnityEngine.Object) && p.GetIndexParameters().Length == 0)
					.Select(p => p.Name + " " + Text(p.GetValue(c))));
			Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", values));
		}
	}

	static string Text(object value)
	{
		if (value == null) return "null";
		if (value is UnityEngine.Object) return ((UnityEngine.Object)value).name;
		if (value is IEnumerable && !(value is string)) return "[" + string.Join(" ", ((IEnumerable)value).Cast<object>().Select(Text)) + "]";
		return value.ToString();
	}
}

// The host's part: builds the scene, starts the game, then reads typed commands from standard
// input, one a line, until the input ends, running frames of the engine's fixed step.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scene.build();
		Engine.frame();
		string line;
		// ReadLine gives null once standard input ends, which ends the run.
		while ((line = Console.ReadLine()) != null)
		{
			// Words are split on spaces only. Blank lines and lines starting with # are skipped.
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#"))
			{
				continue;
			}
			try
			{
				run(words);
			}
			catch (Exception e)
			{
				// A failing command, including one with a missing argument word, prints its line
				// and message, and reading goes on.
				Console.WriteLine(line + ": " + e.Message);
			}
		}
	}

	static void run(string[] words)
	{
		switch (words[0])
		{
			case "press":
			case "hold":
			case "release":
				KeyCode key = (KeyCode)argument(words[1], typeof(KeyCode));
				Engine.key(key, words[0] != "release");
				// press is down for exactly one frame and is released before the frame that ends
				// the command. hold stays down until a release.
				if (words[0] == "press")
				{
					Engine.frame();
					Engine.key(key, false);
				}
				break;
			case "pad":
				// The pad button is down for one frame, then up. Its number is parsed in the
				// current culture.
				Engine.pad(int.Parse(words[1]), true);
				Engine.frame();
				Engine.pad(int.Parse(words[1]), false);
				break;
			case "touch":
			case "drag":
			case "lift":
				Engine.mouse(words[0] != "lift", number(words[1]), number(words[2]));
				break;
			case "wait":
				// wait runs its own span of time and returns, so it adds no extra frame. show
				// returns as well and never advances time.
				Engine.run(number(words[1]));
				return;
			case "send":
				send(target(words[1]), words[2], words[3..]);
				break;
			case "show":
				if (words.Length > 1)
				{
					show(target(words[1]), "");
					return;
				}
				foreach (GameObject obj in Engine.objects)
				{
					if (obj.transform.parent == null)
					{
						show(obj, "");
					}
				}
				return;
			default:
				throw new ArgumentException("no such command");
		}
		// Every other command ends with one frame, so the scripts see its effect before the next
		// line.
		Engine.frame();
	}

	/// <summary>
	/// Calls the method on the first component that has it with that many arguments, on the object
	/// or else above it, as an EZ GUI button does; prints what it returns.
	/// </summary>
	static void send(GameObject obj, string name, string[] words)
	{
		// Searches the object first, then each parent upward. The first method with that name and
		// argument count wins. A word that fails to convert throws rather than trying another
		// overload.
		for (Transform at = obj.transform; at != null; at = at.parent)
		{
			foreach (Component component in at.gameObject.GetComponents<Component>())
			{
				foreach (MethodInfo method in component.GetType().GetMethods())
				{
					ParameterInfo[] parameters = method.GetParameters();
					if (method.Name == name && parameters.Length == words.Length)
					{
						object[] args = new object[words.Length];
						for (int i = 0; i < args.Length; i++)
						{
							args[i] = argument(words[i], parameters[i].ParameterType);
						}
						// DoNotWrapExceptions lets the method's own exception message reach the
						// printed line, instead of a TargetInvocationException.
						object result = method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
						if (method.ReturnType != typeof(void))
						{
							Console.WriteLine(result is UnityEngine.Object named ? named.name : result ?? "null");
						}
						return;
					}
				}
			}
		}
		throw new ArgumentException("no method " + name + " of " + words.Length + " arguments there");
	}

	static object argument(string word, Type type)
	{
		if (type == typeof(GameObject))
		{
			return target(word);
		}
		if (typeof(Component).IsAssignableFrom(type))
		{
			// A component parameter takes the first component on the named object that is of that
			// type or derives from it.
			return Array.Find(target(word).GetComponents<Component>(), type.IsInstanceOfType) ?? throw new ArgumentException("no " + type.Name + " on " + word);
		}
		if (type.IsEnum)
		{
			// Enum.Parse also accepts numbers, such as "99". IsDefined rejects those that name no
			// member.
			object value = Enum.Parse(type, word);
			return Enum.IsDefined(type, value) ? value : throw new ArgumentException("no " + type.Name + " " + word);
		}
		// Uses the invariant culture, so "0.5" reads the same on every machine.
		return Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
	}

	static GameObject target(string path)
	{
		return Scene.find(path) ?? throw new ArgumentException("no object " + path);
	}

	static float number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	/// <summary>The active objects as an indented tree, with texts, scales other than 1, control states and playing animations.</summary>
	static void show(GameObject obj, string indent)
	{
		// An inactive object is skipped together with everything below it.
		if (!obj.activeSelf)
		{
			return;
		}
		string line = indent + obj.name;
		foreach (Component component in obj.GetComponents<Component>())
		{
			if (component is SpriteText text)
			{
				line += " \"" + text.Text + "\"";
			}
			if (component is UIButton button)
			{
				line += " " + button.controlState;
			}
			if (component is PackedSprite sprite && sprite.playingAnim >= 0)
			{
				line += " playing " + sprite.playingAnim;
			}
		}
		if (!obj.transform.localScale.Equals(new Vector3(1, 1, 1)))
		{
			line += " scale " + obj.transform.localScale;
		}
		Console.WriteLine(line);
		foreach (Transform child in obj.transform)
		{
			show(child.gameObject, indent + "  ");
		}
	}
}

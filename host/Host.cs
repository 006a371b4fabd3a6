// The start: plays Unity's part for the scripts of src/. It builds the objects of scenes 0 to 3,
// runs frames, turns typed commands into taps and physics events and prints what changed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	static readonly Type[] level = { typeof(decide), typeof(controls), typeof(play), typeof(check), typeof(check1), typeof(crashed) };
	static readonly Type[][] scenes = { new[] { typeof(Menu_Controller), typeof(bus_selection), typeof(map_selection), typeof(sett_selection), typeof(free) }, level, level, level };
	/// <summary>
	/// Objects that the scripts show only on an event; decide's route objects s1 to s36 too.
	/// </summary>
	static readonly string[] hidden = { "Menu_Controller.sound_off", "Menu_Controller.music_off", "bus_selection.b2", "bus_selection.b3", "bus_selection.b4",
		"map_selection.m2", "map_selection.m3", "map_selection.m4", "map_selection.m5", "map_selection.load",
		"sett_selection.m2", "sett_selection.m3", "sett_selection.u2", "sett_selection.t2", "free.r", "free.so", "free.f", "free.n", "free.loading",
		"decide.rain", "decide.snow", "controls.Head_Lights", "controls.pause_panel", "controls.fail",
		"check.door_open", "check.door_close", "check.pp", "check.pass", "crashed.dis", "crashed.fail" };
	static List<MonoBehaviour> scripts;

	static void Main()
	{
		Run(Console.In, Console.Out);
	}

	/// <summary>
	/// Starts on scene 0 and runs one command a line until the input ends or the game quits.
	/// </summary>
	public static void Run(TextReader input, TextWriter output)
	{
		Load(0, output);
		string line;
		while (!Application.quitting && (line = input.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			output.WriteLine("> " + string.Join(" ", words));
			try
			{
				if (words[0] == "wait")
				{
					for (int n = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Time.frame); n > 0; n--)
						Frame();
				}
				else
					Command(words);
			}
			catch (Exception e)
			{
				output.WriteLine("error: " + (e.InnerException ?? e).Message);
			}
			Seen.Take().ForEach(output.WriteLine);
			if (Application.requested >= 0)
				Load(Application.requested, output);
		}
	}

	/// <summary>
	/// Builds the scene: each script with one object per public field, named Script.field.
	/// </summary>
	static void Load(int index, TextWriter output)
	{
		Application.requested = -1;
		Application.loadedLevel = index;
		scripts = new List<MonoBehaviour>();
		foreach (Type type in scenes[index])
		{
			MonoBehaviour script = (MonoBehaviour)Activator.CreateInstance(type);
			script.name = type.Name;
			foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				string name = type.Name + "." + field.Name;
				if (field.FieldType == typeof(GameObject))
				{
					GameObject thing = new GameObject(name);
					thing.SetActive(!hidden.Contains(name) && !(name.StartsWith("decide.s") && char.IsDigit(name[8])));
					field.SetValue(script, thing);
				}
				else if (typeof(Component).IsAssignableFrom(field.FieldType))
				{
					Component part = (Component)Activator.CreateInstance(field.FieldType);
					part.name = name;
					field.SetValue(script, part);
				}
			}
			scripts.Add(script);
		}
		if (Find("play") is play start)
		{
			MonoBehaviour driving = Find("controls");
			driving.enabled = false;
			start.ready.components.Add(driving);
		}
		if (Find("Menu_Controller") is Menu_Controller menu)
		{
			// The track list opens scrolled to its end, so that chr's reset to 0 shows.
			menu.scr.components.Add(new Scrollbar { name = "Menu_Controller.scr", value = 1 });
		}
		Seen.Take();
		Seen.Set("scene", index);
		Starts();
		Seen.Take().ForEach(output.WriteLine);
	}

	static MonoBehaviour Find(string name)
	{
		return scripts.Find(script => script.name == name);
	}

	static void Starts()
	{
		foreach (MonoBehaviour script in scripts)
		{
			if (script.enabled && !script.started)
			{
				script.started = true;
				script.Call("Start");
			}
		}
	}

	static void Frame()
	{
		Starts();
		foreach (MonoBehaviour script in scripts)
		{
			if (script.enabled)
				script.Call("Update");
		}
		scripts.ForEach(script => script.Tick());
	}

	/// <summary>
	/// Script.method [tag]: a tap, or a physics event with a Collider or Collision of that tag.
	/// </summary>
	static void Command(string[] words)
	{
		string[] names = words[0].Split('.');
		MonoBehaviour script = Find(names[0]);
		MethodInfo method = names.Length == 2 && script != null ? script.GetType().GetMethod(names[1], BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly) : null;
		if (method == null)
			throw new ArgumentException("no " + words[0] + " in scene " + Application.loadedLevel);
		GameObject other = new GameObject("other") { tag = words.Length > 1 ? words[1] : "" };
		method.Invoke(script, method.GetParameters().Select(parameter => parameter.ParameterType == typeof(Collider) ? new Collider { gameObject = other } : (object)new Collision { gameObject = other }).ToArray());
	}
}

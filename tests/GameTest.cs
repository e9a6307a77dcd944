using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh, as a new launch would: every static of the engine stand-in,
/// the scripts and the host back to its first value, and the output caught.
/// </summary>
public abstract class GameTest
{
	static Dictionary<FieldInfo, object> firstValues;
	protected StringWriter output = new StringWriter();

	protected void Open(int scene)
	{
		Reset();
		Program.Open(scene);
	}

	protected void Reset()
	{
		firstValues ??= new[] { typeof(GameObject), typeof(InGame), typeof(Program) }
			.SelectMany(t => t.Assembly.GetTypes()).Where(t => !t.Name.Contains('<'))
			.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)).Where(f => !f.IsLiteral)
			.ToDictionary(f => f, f => f.GetValue(null));
		// A collection starts empty again; anything else takes its first value back.
		foreach ((FieldInfo field, object value) in firstValues)
			field.SetValue(null, value is Array array ? Array.CreateInstance(array.GetType().GetElementType(), array.Length)
				: value is IEnumerable && !(value is string) ? Activator.CreateInstance(value.GetType()) : value);
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Console.SetOut(output);
	}

	protected static void Run(params string[] lines)
	{
		foreach (string line in lines) Program.Execute(line);
	}

	protected static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected int Count(string text)
	{
		return output.ToString().Split(text).Length - 1;
	}
}

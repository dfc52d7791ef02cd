// Stand-in for NGUI (UI library): EventDelegate, a callback given as a target component and a method name.
using System;
using System.Reflection;
using UnityEngine;

public class EventDelegate
{
	readonly MonoBehaviour target;
	readonly string methodName;

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		this.target = target;
		this.methodName = methodName;
	}

	/// <summary>Calls the target's method of that name with no arguments (any access, also on base classes); nothing when the target is gone.</summary>
	internal void Execute()
	{
		if (target == null) return;
		for (Type t = target.GetType(); t != null; t = t.BaseType)
		{
			MethodInfo m = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			if (m != null) { m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null); return; }
		}
		throw new MissingMethodException(target.GetType().Name, methodName);
	}
}

using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Helpers the screens share: server time conversion, button binding and tier colours.
/// </summary>
public static class QualalinLibrary
{
	static readonly DateTime JavaEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	// Colours of tiers 1 to 5 (ship ranks e to a), as the tier frames draw them.
	static readonly string[] tierColors = { "807E83FF", "89F85EFF", "68F2FFFF", "A882F9FF", "F88711FF" };

	/// <summary>
	/// Server time (milliseconds since 1970, UTC) as a UTC DateTime.
	/// </summary>
	public static DateTime JavaToCSharpUTC(this long javaMillis)
	{
		return JavaEpoch.AddMilliseconds(javaMillis);
	}

	/// <summary>
	/// DateTime ticks (UTC) as server time, milliseconds since 1970.
	/// </summary>
	public static long CSharpToJavaUTC(long ticks)
	{
		return (ticks - JavaEpoch.Ticks) / TimeSpan.TicksPerMillisecond;
	}

	public static void AddOnClickEvent(MonoBehaviour target, UIButton btn, string method)
	{
		EventDelegate.Add(btn.onClick, new EventDelegate(target, method));
	}

	/// <summary>
	/// Binds the button to target's method, called with param.
	/// </summary>
	public static void AddOnClickEvent(MonoBehaviour target, UIButton btn, string method, object param, Type paramType)
	{
		EventDelegate ed = new EventDelegate(target, method);
		EventDelegate.Parameter p = new EventDelegate.Parameter();
		p.value = param;
		p.expectedType = paramType;
		ed.parameters[0] = p;
		EventDelegate.Add(btn.onClick, ed);
	}

	public static void DoActions(List<Action> actions)
	{
		foreach (Action action in actions)
			action();
	}

	public static void ShuffleList<T>(List<T> list)
	{
		for (int i = list.Count - 1; i > 0; i--)
		{
			int j = UnityEngine.Random.Range(0, i + 1);
			T tmp = list[i];
			list[i] = list[j];
			list[j] = tmp;
		}
	}

	/// <summary>
	/// Colour of tier 1 to 5.
	/// </summary>
	public static Color GetTierColor(int tier)
	{
		byte[] c = ConvertHex.ToHexBytes(tierColors[Mathf.Clamp(tier, 1, 5) - 1]);
		return new Color32(c[0], c[1], c[2], c[3]);
	}

	/// <summary>
	/// Colour of a ship rank, "e" (tier 1) to "a" (tier 5).
	/// </summary>
	public static Color GetTierColor(string tier)
	{
		return GetTierColor('e' - tier[0] + 1);
	}

	/// <summary>
	/// NGUI colour code of tier 1 to 5, e.g. "[F88711]" for 5.
	/// </summary>
	public static string GetTierColorBBCode(int index)
	{
		return "[" + tierColors[Mathf.Clamp(index, 1, 5) - 1].Substring(0, 6) + "]";
	}
}

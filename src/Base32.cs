using System;
using System.Collections.Generic;

public static class Base32
{
	const string Alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ234567";

	/// <summary>
	/// RFC 4648 base32 text to its bytes; case and '=' padding are ignored. A character outside
	/// the alphabet throws FormatException.
	/// </summary>
	public static byte[] FromBase32String(string s)
	{
		List<byte> bytes = new List<byte>();
		int buffer = 0;
		int bits = 0;
		foreach (char c in s.TrimEnd('=').ToUpperInvariant())
		{
			int value = Alphabet.IndexOf(c);
			if (value < 0)
				throw new FormatException("not a base32 character: " + c);
			buffer = (buffer << 5) | value;
			bits += 5;
			if (bits >= 8)
			{
				bits -= 8;
				bytes.Add((byte)(buffer >> bits));
				buffer &= (1 << bits) - 1;
			}
		}
		return bytes.ToArray();
	}
}

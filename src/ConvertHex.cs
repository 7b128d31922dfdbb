using System;

public static class ConvertHex
{
	/// <summary>
	/// "RRGGBBAA" to its bytes, e.g. "FFB42BFF" to { 255, 180, 43, 255 }.
	/// </summary>
	public static byte[] ToHexBytes(string hex)
	{
		byte[] bytes = new byte[hex.Length / 2];
		for (int i = 0; i < bytes.Length; i++)
			bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
		return bytes;
	}
}

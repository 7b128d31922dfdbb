/// <summary>
/// CRC-16/CCITT-FALSE (polynomial 0x1021, start 0xFFFF). Run over data that ends with its own
/// checksum, big-endian, it comes out 0.
/// </summary>
public class CRC16
{
	int crc = 0xFFFF;

	public void update(byte[] data, int offset, int length)
	{
		for (int i = offset; i < offset + length; i++)
		{
			crc ^= data[i] << 8;
			for (int bit = 0; bit < 8; bit++)
				crc = (crc & 0x8000) != 0 ? ((crc << 1) ^ 0x1021) & 0xFFFF : (crc << 1) & 0xFFFF;
		}
	}

	public int checksum()
	{
		return crc;
	}
}

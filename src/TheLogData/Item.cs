/*
 * Plain holder for one item's id, expiry time and effect details, each kept in a SecureVar; it has
 * no behavior of its own.
 */
using Log_ProtoBuf_Data;

namespace TheLogData
{
	public class Item
	{
		public SecureVariable.SecureVar<int> id = new SecureVariable.SecureVar<int>();
		public SecureVariable.SecureVar<long> expireTime = new SecureVariable.SecureVar<long>();
		public SecureVariable.SecureVar<string> effectType = new SecureVariable.SecureVar<string>();
		public SecureVariable.SecureVar<float> effectValue = new SecureVariable.SecureVar<float>();
		public SecureVariable.SecureVar<string> effectChain = new SecureVariable.SecureVar<string>();
	}
}

namespace TheLogData
{
	/// <summary>
	/// One item of the rotating shop stock and how many of it are left.
	/// </summary>
	public class ShopItem
	{
		public int item_id;
		public int item_quantity;
	}
}

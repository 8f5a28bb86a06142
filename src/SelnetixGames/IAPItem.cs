namespace SelnetixGames
{
	/// <summary>
	/// A real-money pack as the store knows it.
	/// </summary>
	public class IAPItem
	{
		public string itemCode; // the catalog's product id
	}
}

using System;
using SQLite;

namespace ObviTia
{
	/// <summary>
	/// A deal the user saved: a row of the local UserDeal table.
	/// </summary>
	public class UserDeal
	{
		[PrimaryKey, AutoIncrement]
		public int id { get; set; }
		public string SitecoreItemID { get; set; }
		public DateTime Expiration { get; set; }
		public bool ActionIsUnlocked { get; set; }
		public int StoreId { get; set; }
	}
}

using System.Collections.Generic;
using System.Linq;

namespace ObviTia
{
	/// <summary>
	/// A state, for the state pickers.
	/// </summary>
	public class StoreState
	{
		public string StateShort { get; set; }
		public string StateLong { get; set; }

		/// <summary>
		/// Each state that has a store, once, in the order of MobileStore.AllStores.
		/// </summary>
		public static List<StoreState> AllStatesWithStores {
			get {
				return MobileStore.AllStores.GroupBy(s => s.StateShort)
					.Select(g => new StoreState { StateShort = g.Key, StateLong = g.First().StateLong }).ToList();
			}
		}
	}
}

/*
 * Holds one group's item count, actual item count and split mode as plain settable values, with no
 * checks on any of them.
 */
using System.Security.Permissions;

namespace SymeZa.WebControls {
	public class GridSplitGroup {
		private		int	_groupItemsCount;
		private		int	_actualItemCount;
		private		GridGroupSplitMode	_countinued;

		public	int	GroupItemsCount {
			get { return _groupItemsCount;}
			set { _groupItemsCount = value;}
		}

		public	int	ActualItemCount {
			get { return _actualItemCount;}
			set { _actualItemCount = value;}
		}

		public	GridGroupSplitMode Mode {
			get { return _countinued;}
			set { _countinued = value;}
		}
	}
}

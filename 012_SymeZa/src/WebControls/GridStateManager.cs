using System;
using System.Collections;
using System.Web.UI;

namespace SymeZa.WebControls
{
	/// <summary>
	/// View state of a grid object that is not a control: its own StateBag plus the state of the
	/// objects registered with it under a key (styles, columns), saved, loaded and tracked as one.
	/// A manager registered after the state was loaded gets its part when it is registered.
	/// </summary>
	public class GridStateManager : IStateManager
	{
		private StateBag viewState;
		private Hashtable managers = new Hashtable();
		private Hashtable loadedStates = new Hashtable();
		private bool tracking;

		public StateBag ViewState
		{
			get
			{
				if (viewState == null)
				{
					viewState = new StateBag();
					if (tracking)
					{
						((IStateManager)viewState).TrackViewState();
					}
				}
				return viewState;
			}
		}

		public void AddManager(IStateManager manager, string key)
		{
			managers[key] = manager;
			if (loadedStates.ContainsKey(key))
			{
				manager.LoadViewState(loadedStates[key]);
				loadedStates.Remove(key);
			}
			if (tracking)
			{
				manager.TrackViewState();
			}
		}

		public void LoadViewState(object state)
		{
			Pair pair = state as Pair;
			if (pair == null)
			{
				return;
			}
			if (pair.First != null)
			{
				((IStateManager)ViewState).LoadViewState(pair.First);
			}
			Hashtable states = (Hashtable)pair.Second;
			if (states == null)
			{
				return;
			}
			foreach (DictionaryEntry entry in states)
			{
				IStateManager manager = (IStateManager)managers[entry.Key];
				if (manager != null)
				{
					manager.LoadViewState(entry.Value);
				}
				else
				{
					loadedStates[entry.Key] = entry.Value;
				}
			}
		}

		public object SaveViewState()
		{
			object bagState = viewState != null ? ((IStateManager)viewState).SaveViewState() : null;
			Hashtable states = null;
			foreach (DictionaryEntry entry in managers)
			{
				object state = ((IStateManager)entry.Value).SaveViewState();
				if (state != null)
				{
					if (states == null)
					{
						states = new Hashtable();
					}
					states[entry.Key] = state;
				}
			}
			return (bagState == null && states == null) ? null : new Pair(bagState, states);
		}

		public void TrackViewState()
		{
			tracking = true;
			if (viewState != null)
			{
				((IStateManager)viewState).TrackViewState();
			}
			foreach (IStateManager manager in managers.Values)
			{
				manager.TrackViewState();
			}
		}

		public bool IsTrackingViewState
		{
			get { return tracking; }
		}
	}
}

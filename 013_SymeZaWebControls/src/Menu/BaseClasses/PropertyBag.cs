using System;
using System.Web.UI;
using System.Collections;

namespace SymeZa.WebControls.Menu.BaseClasses
{
	/// <summary>
	/// PropertyBag Class is used only by the IWebControl class. It is a dynamic storage for Control Properties.
	/// </summary>
	public sealed class PropertyBag : IDictionary
	{
		private IDictionary _PropertiesBag;

		/// <summary>
		/// The Object Constructor.
		/// </summary>
		public PropertyBag()
		{
			_PropertiesBag = CreatePropertiesBag();
		}

		private IDictionary CreatePropertiesBag()
		{
			return new Hashtable();
		}

		/// <summary>
		/// Used by the Control's LoadViewState().
		/// </summary>
		/// <param name="state">A Pair Object that defines for Keys and Values</param>
		internal void LoadViewState(object state)
		{
			if (state != null)
			{
				Pair _stateTemp = (Pair)state;
				ArrayList _keysTemp = (ArrayList)_stateTemp.First;
				ArrayList _valuesTemp = (ArrayList)_stateTemp.Second;

				int keysCount = _keysTemp.Count;
				for (int i = 0; i < keysCount; i++)
				{
					// Restored values go through Add, which marks them dirty again, so they are
					// saved again on the next request.
					Add((string)_keysTemp[i], _valuesTemp[i]);
				}
			}
		}

		/// <summary>
		/// Used by the Control's SaveViewState().
		/// </summary>
		/// <returns>A Pair Object that defines for Keys and Values</returns>
		internal object SaveViewState()
		{
			ArrayList _keysTemp = null;
			ArrayList _valuesTemp = null;
			IDictionaryEnumerator _idEnum;

			//Saving the Dictionary in HiddenField if not empty..
			if (_PropertiesBag.Count != 0)
			{
				_idEnum = _PropertiesBag.GetEnumerator();
				while (_idEnum.MoveNext())
				{
					PropertyItem _propItem = (PropertyItem)_idEnum.Value;

					if (_propItem.IsDirty) //Only Dirty Properties would be saved.
					{
						if (_keysTemp == null)
						{
							_keysTemp = new ArrayList(5);
							_valuesTemp = new ArrayList(5);
						}

						//Bug fix :ID was always looking dirty
						if (((string)_idEnum.Key) == "ID" && IsItemDefault("ID"))
							continue;

						_keysTemp.Add(_idEnum.Key);
						_valuesTemp.Add(_propItem.Value);
					}
				}

				if (_keysTemp != null)
							return new Pair(_keysTemp, _valuesTemp);
			}

			return null;
		}

		/// <summary>
		/// To know whether a Property is modified or not.
		/// </summary>
		/// <returns>true/false depending on the state if the Property.</returns>
		public bool IsItemDirty(string key)
		{
			PropertyItem _propData = (PropertyItem)_PropertiesBag[key];
			return (_propData != null && _propData.IsDirty);
		}

		/// <summary>
		/// To know whether a Property's value is current value is its Default or not.
		/// </summary>
		/// <returns>true/false depending on the value of the Property.</returns>
		public bool IsItemDefault(string key)
		{
			PropertyItem _propData = (PropertyItem)_PropertiesBag[key];
			if (_propData != null)
			{
				if (object.Equals(_propData.Value, _propData.DefaultValue))
					return true;
					else
						return false;
			}
			else
				return false;			
		}
		
		/// <summary>
		/// Set this to true to save the property in the view-state.
		/// </summary>
		public void SetItemDirty(string key, bool dirty)
		{
			PropertyItem _propData = (PropertyItem)_PropertiesBag[key];
			if (_propData != null)
				_propData.IsDirty = dirty;
		}

		/// <summary>
		/// Sets the Default value of the Property while executing the Add() method.
		/// </summary>
		public void SetItemDefault(string key, object defaultValue)
		{
			PropertyItem _propData = (PropertyItem)_PropertiesBag[key];
			if (_propData != null)
				_propData.DefaultValue = defaultValue;
		}

		#region IEnumerable Members

		/// <summary>
		/// Basic Enumerator.
		/// </summary>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		/// <summary>
		/// Explicit Enumerator.
		/// </summary>
		public System.Collections.IDictionaryEnumerator GetEnumerator()
		{
			return _PropertiesBag.GetEnumerator();
		}

		#endregion

		#region ICollection Members

		public int Count
		{
			get { return _PropertiesBag.Count;}
		}

		/// <summary>
		/// Collection of all the Property's names.
		/// </summary>
		public ICollection Keys
		{
			get { return _PropertiesBag.Keys; }
		}

		/// <summary>
		/// Collection of all the Property's values in the PropertyItem object type.
		/// </summary>
		public ICollection Values
		{
			get { return _PropertiesBag.Values; }
		}
		
		void System.Collections.ICollection.CopyTo(Array array, int index)
		{
			Values.CopyTo(array, index);
		}

		object System.Collections.ICollection.SyncRoot
		{
			get { return _PropertiesBag; }
		}

		bool System.Collections.ICollection.IsSynchronized
		{
			get { return false; }
		}
		#endregion

		#region IDictionary Members

		void System.Collections.IDictionary.Add(object key, object value)
		{
			Add((string)key, value);
		}

		/// <summary>
		/// Add a Property to the Collection. If the property already exists than that would be updated.
		/// </summary>
		public PropertyItem Add(string key, object value)
		{
			if (key == null || key.Length == 0)
				throw new ArgumentException("null value is not a valid key value.");

			object _oobj = _PropertiesBag[key];

			if (_oobj == null)
			{
				//don't bother adding a null value
				//null means that your asking for the default
				//which you should be doing.
				if (value != null)
				{
					//construct a new PropertyItem
					_oobj = new PropertyItem(value);

					//Set the IsDirty to True so that the value in this object would be saved when we save the Control's ViewState.
					((PropertyItem)_oobj).IsDirty = true;
					
					//Add
					_PropertiesBag.Add(key, _oobj);
				}
			}
			else
			{
				if (value == null)
					_PropertiesBag.Remove(key);
				else
				{
					((PropertyItem)_oobj).Value = value;
					((PropertyItem)_oobj).IsDirty = true;
				}
			}
			return (PropertyItem)_oobj;
		}

		bool System.Collections.IDictionary.Contains(object key)
		{
			return _PropertiesBag.Contains((string)key);
		}

		void System.Collections.IDictionary.Remove(object key)
		{
			Remove((string)key);
		}

		bool System.Collections.IDictionary.IsFixedSize
		{
			get { return false; }
		}

		bool System.Collections.IDictionary.IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// Remove a Property from the Collection.
		/// </summary>
		public void Remove(string key)
		{
			_PropertiesBag.Remove(key);
		}

		/// <summary>
		/// Clear the Collection
		/// </summary>
		public void Clear()
		{
			_PropertiesBag.Clear();
		}

		/// <summary>
		/// Indexer
		/// </summary>
		object System.Collections.IDictionary.this[object key]
		{
			get
			{
				// Non-string keys are rejected here. The typed indexer accepts only strings.
				if (key == null || key.GetType() != typeof(string) || ((string)key).Length == 0)
					throw new ArgumentException("Only string values are valid keys.");
				
				PropertyItem _propData = (PropertyItem)_PropertiesBag[(string)key];
				if (_propData != null)
					return _propData.Value;
				else
					return null;
			}
			set
			{
				// Assigning through the indexer follows Add's rules, so setting null removes the
				// property.
				Add((string)key, value);			
			}
		}

		/// <summary>
		/// Accessor
		/// </summary>
		public object this[string key]
		{
			get 
			{
				if (key == null || key.Length == 0)
					throw new ArgumentException("null value is not a valid key value.");

				//get item
				PropertyItem _propData = (PropertyItem)_PropertiesBag[key];

				if (_propData != null)
					return _propData.Value;
				else
					return null;
			}

			set
			{
				Add(key, value);			
			}
		}

		#endregion
	}
}

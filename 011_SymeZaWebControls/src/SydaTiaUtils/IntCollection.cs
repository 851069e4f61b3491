/*
 * Holds integers checked against a lower and upper bound on each add or set made through List, and
 * writes them out as a JavaScript array literal. The parameterless constructor narrows the bounds
 * to 1–7, while the copy constructor keeps the full int range.
 */
using System;
using System.Collections;

namespace SymeZa.WebControls.SydaTiaUtils
{
	#region IntCollection

	/// <summary>
	/// Specifies a collection of non-negative integers.
	/// </summary>
	[Serializable()]
	public class IntCollection: CollectionBase
	{
		#region Properies.

		private int LowerBound
		{
			get{ return _lowerBound; }
			set{ _lowerBound = value; }
		}
		
		private int UpperBound
		{
			get{ return _upperBound; }
			set{ _upperBound = value; }
		}

		#endregion

		private const int MINIMUM_VALUE = int.MinValue;
		private const int MAXIMUM_VALUE = int.MaxValue;
			
		private int _lowerBound = MINIMUM_VALUE;
		private int _upperBound = MAXIMUM_VALUE;

		public IntCollection()
		{
			// Header depth min and max value are from HTML standart. See "http://www.w3.org/TR/REC-html40/struct/global.html#edef-H1".
			_lowerBound = 1;
			_upperBound = 7;
		}

		public IntCollection( IntCollection coll )
		{
			// Items go straight into InnerList, which skips OnValidate, and this instance keeps
			// the int.MinValue to int.MaxValue bounds.
			this.InnerList.AddRange( coll );
		}

		public int this[int index] 
		{
			get
			{
				return(int)List[index];
			}
			set
			{
				List[index] = value;
			}
		}
		
		public virtual void Add( int value )
		{
			List.Add( value );
		}
		
		public virtual void Remove( int value )
		{
			List.Remove( value );
		}
				
		public bool Contains( int value )
		{
			return List.Contains( value );
		}
		
		public int IndexOf( int value )
		{
			return List.IndexOf( value );
		}

		/// <summary>
		/// Example: with the default 1–7 range, Add(8) throws IndexOutOfRangeException; a non-int
		/// value throws ArgumentException.
		/// </summary>
		protected override void OnValidate( Object value )
		{
			base.OnValidate (value);
			if( !( value is int ) )
				throw new ArgumentException( "Collection only supports int objects." );
			int val = ( int ) value;
			if( val < _lowerBound || val > _upperBound )
				throw new IndexOutOfRangeException( string.Format( "Numbers in range [{0}-{1}] are only allowed.", _lowerBound, _upperBound ) );
		}

		internal void WriteTo( JavaScriptWriter writer )
		{
			// Example: items 1, 3 and 6 are written as [1,3,6]; an empty collection gives [].
			writer.Write( "[" );

			for( int i = 0; i < Count; i++ )
			{
				if( i > 0 )
					writer.Write( "," );

				writer.Write( "{0}", this[i] );
			}

			writer.Write( "]" );
		}
	}

	#endregion
}

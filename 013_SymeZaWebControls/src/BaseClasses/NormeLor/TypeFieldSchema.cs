using System;
using System.ComponentModel;
using System.Web.UI.Design;

namespace SymeZa.WebControls.BaseClasses.NormeLor
{
	/// <summary>
	/// A field of the designer's binding schema, read from a MenuItem property. The descriptor is
	/// read only when a member is asked for.
	/// </summary>
	internal class TypeFieldSchema : IDataSourceFieldSchema
	{
		private PropertyDescriptor _descriptor;

		public TypeFieldSchema(PropertyDescriptor descriptor)
		{
			_descriptor = descriptor;
		}

		public Type DataType { get { return _descriptor.PropertyType; } }
		public bool Identity { get { return false; } }
		public bool IsReadOnly { get { return _descriptor.IsReadOnly; } }
		public bool IsUnique { get { return false; } }
		public int Length { get { return -1; } }
		public string Name { get { return _descriptor.Name; } }
		public bool Nullable { get { return !_descriptor.PropertyType.IsValueType; } }
		public int Precision { get { return -1; } }
		public bool PrimaryKey { get { return false; } }
		public int Scale { get { return -1; } }
	}
}

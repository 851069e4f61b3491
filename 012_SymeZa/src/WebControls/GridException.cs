/*
 * Declares an exception type that adds nothing and passes all three constructors' arguments to
 * System.Exception.
 */
namespace SymeZa.WebControls
{
	public class GridException : System.Exception
	{
		public GridException() : base() {}
		
		public GridException(string Message) : base(Message) {}
		
		public GridException(string Message, System.Exception Inner) : base(Message, Inner) {}
	}
}

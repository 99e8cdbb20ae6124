// A plain stand-in for the Boo runtime: only the + that the compiled scripts call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// Every call in src/ has a string operand, so + concatenates.
		public static object op_Addition(object left, object right)
		{
			return System.String.Concat(left, right);
		}
	}
}

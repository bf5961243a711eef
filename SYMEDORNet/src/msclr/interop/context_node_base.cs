/*
 * Base class of the string context nodes; it holds one static flag.
 */
namespace msclr.interop
{
	internal class context_node_base
	{
		public static bool _Needs_Context = true;
	}
}

/*
 * An empty class with only a public parameterless constructor; it holds no state.
 */
namespace vc.cppcli.modopts
{
   internal class ThisPointer
   {
		public ThisPointer() { }
   }
}

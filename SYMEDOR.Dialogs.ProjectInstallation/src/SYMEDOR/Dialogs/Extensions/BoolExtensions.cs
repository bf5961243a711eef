/*
 * Converts a nullable bool to a plain bool, mapping null to false.
 */
namespace SYMEDOR.Dialogs.Extensions
{
   public static class BoolExtensions
    {
        public static bool ReturnNullableValue(this bool? instance)
        {
            return instance.HasValue ? instance.Value : false;
        }
    }
}

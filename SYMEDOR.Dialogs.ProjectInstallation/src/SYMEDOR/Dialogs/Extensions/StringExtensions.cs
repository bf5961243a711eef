/*
 * Lets String.IsNullOrEmpty be called as an extension on a string that may be null.
 */
using System;

namespace SYMEDOR.Dialogs.Extensions
{
    public static class StringExtensions
    {
        public static Boolean IsNullOrEmpty(this string instance)
        {
            return String.IsNullOrEmpty(instance);
        }
    }
}

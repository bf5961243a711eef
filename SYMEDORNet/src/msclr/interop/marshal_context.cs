/*
 * Collects objects in a list. When disposed, it calls Dispose on each one that implements
 * IDisposable, in list order, and skips the others.
 */
using System;
using System.Collections.Generic;

namespace msclr.interop
{
	// deterministic cleanup-object
	internal class marshal_context : IDisposable
	{
		internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

		public marshal_context()
		{
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				IDisposable disposable_ptr;
				foreach (object item in _clean_up_list)
				{
					disposable_ptr = item as IDisposable;

					if (disposable_ptr != null)
						disposable_ptr.Dispose();
				}
			}
		}
	}
}

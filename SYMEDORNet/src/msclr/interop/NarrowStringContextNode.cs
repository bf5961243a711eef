/*
 * Releases a narrow string buffer through NativeHeap.Delete from Dispose or the finalizer.
 * GC.KeepAlive keeps the node reachable until the release completes.
 */
using System;
using System.Runtime;

namespace msclr.interop
{
	internal unsafe class NarrowStringContextNode : context_node_base, IDisposable
	{
		internal void cleanup_root(void* _ptr)
		{
			NativeHeap.Delete(_ptr);
			GC.KeepAlive(this);
		}

		~NarrowStringContextNode()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			cleanup_root(_ptr);
		}

		private sbyte* _ptr;
	}
}

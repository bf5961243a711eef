/*
 * Copies a managed string into unmanaged memory as UTF-16 and hands the caller a char pointer to
 * it. That memory is freed on Dispose or finalization, so the pointer is valid only until then.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;

namespace msclr.interop
{
	internal unsafe class WideStringContextNode : context_node_base, IDisposable
	{
		public WideStringContextNode(char** _to_object, string _from_object)
		{
			IntPtr ip = Marshal.StringToHGlobalUni(_from_object);
			_ip = ip;
			*_to_object = (char*)_ip.ToPointer();
			GC.KeepAlive(this);
		}

		~WideStringContextNode()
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
			cleanup_ptr(_ip);
		}

		private void cleanup_ptr(IntPtr ip)
		{
			// A null input string yields a zero handle, and a zero handle is not freed.
			if (ip != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(ip);
			}
			GC.KeepAlive(this);
		}

		private IntPtr _ip;
	}
}

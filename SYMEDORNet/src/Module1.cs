/*
 * Lets native-layout installer objects and managed .NET objects work together in one mixed-mode
 * module. Copy and move helpers copy structs field by field at fixed byte offsets; owned strings
 * go through the native string helpers rather than raw byte copies. The Wrapper functions find a
 * managed CPUInstallerWrapper or package extractor through a GCHandle stored inside the native
 * object and forward each call to it. Exceptions from command calls become an error message plus a
 * finished flag instead of crossing back into native code. The rest keeps module startup and
 * shutdown state, a reference-counted lock, and an encoded table of exit functions.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Threading;

internal unsafe partial class Module1
{
	/// <summary>
	/// Only DomainUnload reads this. Uninitialization runs only while it is non-zero.
	/// </summary>
	[FixedAddressValueType]
	internal static int uninitialized;

	/// <summary>
	/// Set to 1 by the first Interlocked.Exchange in DomainUnload, so later unload events skip
	/// teardown. ResetUninitialized sets it back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int initialized;

	/// <summary>
	/// Initialization progress markers. Each Reset* method below puts one of them back to
	/// NotStarted.
	/// </summary>
	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress vtablesProgress;

	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress nativeProgress;

	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress perProcessProgress;

	/// <summary>
	/// End and begin of the per-appdomain exit-function table. Both hold pointers encoded with
	/// EncodePointer, so they must be decoded before use and encoded again after any change.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitend_app_domain;

	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// Cleared by ResetIsDefaultDomain.
	/// </summary>
	[FixedAddressValueType]
	internal static bool isDefaultDomain;

	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress perAppDomainProgress;

	/// <summary>
	/// GCHandle value for the shared lock object, or null when no lock exists. GetLockHandle turns
	/// it back into a handle.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe void* lockHandle;

	/// <summary>
	/// Counts AddLockRef calls not yet matched by RemoveLockRef. The lock object is destroyed when
	/// this drops to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int lockRefCount;

	/// <summary>
	/// Capacity of the per-appdomain exit table in 4-byte entries, not in bytes.
	/// _initatexit_app_domain starts it at 32.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	/// <summary>
	/// DecodePointer and EncodePointer wrap every pointer to an exit table. A raw pointer stored in
	/// those fields would later be decoded into a wrong address.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	public unsafe static extern void* DecodePointer(void* _Ptr);

	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* EncodePointer(void* _Ptr);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal static extern void* NativeNewArray(uint p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void NativeDelete(void* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	internal static extern int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void NativeFree(sbyte* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void _invoke_watson(char* p0, char* p1, char* p2, uint p3, uint p4);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal static extern void* @new(uint p0);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void NativeDelete(void* p0, uint p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void delete(void* p0, uint p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __std_exception_destroy(__std_exception_data* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void* memmove(void* p0, void* p1, uint p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern int strcpy_s(sbyte* p0, uint p1, sbyte* p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int strcat_s(sbyte* p0, uint p1, sbyte* p2);

	/// <summary>
	/// With a null output buffer and size 0, the API returns the number of wide characters needed.
	/// GetWideCharSize depends on that mode.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, char* p4, int p5);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void* __RTDynamicCast(void* p0, int p1, void* p2, void* p3, int p4);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal static extern uint __std_find_first_of_trivial_pos_1(void* p0, uint p1, void* p2, uint p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void NativeFreeString(sbyte* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int _mbsnbicmp(byte* p0, byte* p1, uint p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	internal static extern int __CxxQueryExceptionSize();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	internal static extern int __CxxDetectRethrow(void* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	internal static extern int CreateProcessA(sbyte* p0, sbyte* p1, _SECURITY_ATTRIBUTES* p2, _SECURITY_ATTRIBUTES* p3, int p4, uint p5, void* p6, sbyte* p7, _STARTUPINFOA* p8, _PROCESS_INFORMATION* p9);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void* __std_search_1(void* p0, void* p1, void* p2, uint p3);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern int atoi(sbyte* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void Sleep(uint p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal static extern void* _getFiberPtrId();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	internal static extern void _cexit();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void abort();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	internal static extern void __security_init_cookie();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	internal static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void** __current_exception_context();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void terminate();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void** __current_exception();

	/// <summary>
	/// Copies a TransferSettings value. The bytes at 0 to 4, 16, 17, 68 and 69 and the ints at 8
	/// and 12 are plain copies. The native strings at 20 and 44 use StringAssign, because copying
	/// their bytes would leave two strings sharing one heap buffer.
	/// </summary>
	internal unsafe static SYMEDORNet_TransferSettings* TransferSettingsCopyAssign(SYMEDORNet_TransferSettings* self, SYMEDORNet_TransferSettings* other)
	{
		*(sbyte*)self = *(sbyte*)other;
		*(sbyte*)((byte*)self + 1) = *(sbyte*)((byte*)other + 1);
		*(sbyte*)((byte*)self + 2) = *(sbyte*)((byte*)other + 2);
		*(sbyte*)((byte*)self + 3) = *(sbyte*)((byte*)other + 3);
		*(sbyte*)((byte*)self + 4) = *(sbyte*)((byte*)other + 4);
		*(int*)((byte*)self + 8) = *(int*)((byte*)other + 8);
		*(int*)((byte*)self + 12) = *(int*)((byte*)other + 12);
		*(sbyte*)((byte*)self + 16) = *(sbyte*)((byte*)other + 16);
		*(sbyte*)((byte*)self + 17) = *(sbyte*)((byte*)other + 17);
		// Each embedded string takes 24 bytes: a 16-byte inline area, then the size at +16 and the
		// capacity at +20. That is why the next string starts at 44 and the trailing bytes at 68.
		StringAssign((std.NativeString*)((byte*)self + 20), (std.NativeString*)((byte*)other + 20));
		StringAssign((std.NativeString*)((byte*)self + 44), (std.NativeString*)((byte*)other + 44));
		*(sbyte*)((byte*)self + 68) = *(sbyte*)((byte*)other + 68);
		*(sbyte*)((byte*)self + 69) = *(sbyte*)((byte*)other + 69);
		return self;
	}

	/// <summary>
	/// Same field walk as TransferSettingsCopyAssign, but the two strings are moved. The
	/// destination gives up its own buffers and takes the source's.
	/// </summary>
	internal unsafe static SYMEDORNet_TransferSettings* TransferSettingsMoveAssign(SYMEDORNet_TransferSettings* self, SYMEDORNet_TransferSettings* other)
	{
		*(sbyte*)self = *(sbyte*)other;
		*(sbyte*)((byte*)self + 1) = *(sbyte*)((byte*)other + 1);
		*(sbyte*)((byte*)self + 2) = *(sbyte*)((byte*)other + 2);
		*(sbyte*)((byte*)self + 3) = *(sbyte*)((byte*)other + 3);
		*(sbyte*)((byte*)self + 4) = *(sbyte*)((byte*)other + 4);
		*(int*)((byte*)self + 8) = *(int*)((byte*)other + 8);
		*(int*)((byte*)self + 12) = *(int*)((byte*)other + 12);
		*(sbyte*)((byte*)self + 16) = *(sbyte*)((byte*)other + 16);
		*(sbyte*)((byte*)self + 17) = *(sbyte*)((byte*)other + 17);
		StringMoveAssign((std.NativeString*)((byte*)self + 20), (std.NativeString*)((byte*)other + 20));
		StringMoveAssign((std.NativeString*)((byte*)self + 44), (std.NativeString*)((byte*)other + 44));
		*(sbyte*)((byte*)self + 68) = *(sbyte*)((byte*)other + 68);
		*(sbyte*)((byte*)self + 69) = *(sbyte*)((byte*)other + 69);
		return self;
	}

	/// <summary>
	/// Copies the three strings at 4, 28 and 52 and the TransferSettings block at 76. The first 4
	/// bytes of self keep their value. Every derived command CopyAssign calls this first, so all of
	/// them share the 76-byte prefix plus settings, ending near offset 148.
	/// </summary>
	internal unsafe static SYMEDORNet_ITransferCommand* ITransferCommandCopyAssign(SYMEDORNet_ITransferCommand* self, SYMEDORNet_ITransferCommand* other)
	{
		StringAssign((std.NativeString*)((byte*)self + 4), (std.NativeString*)((byte*)other + 4));
		StringAssign((std.NativeString*)((byte*)self + 28), (std.NativeString*)((byte*)other + 28));
		StringAssign((std.NativeString*)((byte*)self + 52), (std.NativeString*)((byte*)other + 52));
		TransferSettingsCopyAssign((SYMEDORNet_TransferSettings*)((byte*)self + 76), (SYMEDORNet_TransferSettings*)((byte*)other + 76));
		return self;
	}

	/// <summary>
	/// Copy construction runs on memory that holds no live string yet. It uses StringCopyConstruct,
	/// whereas CopyAssign uses StringAssign on an existing string. Calling an assign helper on raw
	/// memory would read a garbage size and capacity.
	/// </summary>
	[SpecialName]
	internal unsafe static SYMEDORNet_TargetIdentification* TargetIdentificationCopyConstruct(SYMEDORNet_TargetIdentification* self, SYMEDORNet_TargetIdentification* other)
	{
		*(int*)self = *(int*)other;
		StringCopyConstruct((std.NativeString*)((byte*)self + 4), (std.NativeString*)((byte*)other + 4));
		return self;
	}

	/// <summary>
	/// Moves the int type field and the string at +4. StringMoveConstruct builds the destination
	/// string from the source's contents.
	/// </summary>
	internal unsafe static SYMEDORNet_TargetIdentification* TargetIdentificationMoveConstruct(SYMEDORNet_TargetIdentification* self, SYMEDORNet_TargetIdentification* other)
	{
		*(int*)self = *(int*)other;
		StringMoveConstruct((std.NativeString*)((byte*)self + 4), (std.NativeString*)((byte*)other + 4));
		return self;
	}

	/// <summary>
	/// Assignment to an existing TargetIdentification: the int at 0 is copied, then the live string
	/// at +4 is reassigned. The whole object spans 28 bytes.
	/// </summary>
	internal unsafe static SYMEDORNet_TargetIdentification* TargetIdentificationCopyAssign(SYMEDORNet_TargetIdentification* self, SYMEDORNet_TargetIdentification* other)
	{
		*(int*)self = *(int*)other;
		StringAssign((std.NativeString*)((byte*)self + 4), (std.NativeString*)((byte*)other + 4));
		return self;
	}

	internal unsafe static SYMEDORNet_TargetIdentification* TargetIdentificationMoveAssign(SYMEDORNet_TargetIdentification* self, SYMEDORNet_TargetIdentification* other)
	{
		*(int*)self = *(int*)other;
		StringMoveAssign((std.NativeString*)((byte*)self + 4), (std.NativeString*)((byte*)other + 4));
		return self;
	}

	/// <summary>
	/// A StorageDevice is 88 bytes: an int number at 0, a 64-bit size at 8, and strings at 16, 40
	/// and 64 (64 + 24 = 88). The vector code below steps by the same 88.
	/// </summary>
	internal unsafe static SYMEDORNet_StorageDevice* StorageDeviceCopyAssign(SYMEDORNet_StorageDevice* self, SYMEDORNet_StorageDevice* other)
	{
		*(int*)self = *(int*)other;
		*(long*)((byte*)self + 8) = *(long*)((byte*)other + 8);
		StringAssign((std.NativeString*)((byte*)self + 16), (std.NativeString*)((byte*)other + 16));
		StringAssign((std.NativeString*)((byte*)self + 40), (std.NativeString*)((byte*)other + 40));
		StringAssign((std.NativeString*)((byte*)self + 64), (std.NativeString*)((byte*)other + 64));
		return self;
	}

	/// <summary>
	/// Same layout as StorageDeviceCopyAssign. The three strings are moved, so the source's buffers
	/// end up owned by self.
	/// </summary>
	internal unsafe static SYMEDORNet_StorageDevice* StorageDeviceMoveAssign(SYMEDORNet_StorageDevice* self, SYMEDORNet_StorageDevice* other)
	{
		*(int*)self = *(int*)other;
		*(long*)((byte*)self + 8) = *(long*)((byte*)other + 8);
		StringMoveAssign((std.NativeString*)((byte*)self + 16), (std.NativeString*)((byte*)other + 16));
		StringMoveAssign((std.NativeString*)((byte*)self + 40), (std.NativeString*)((byte*)other + 40));
		StringMoveAssign((std.NativeString*)((byte*)self + 64), (std.NativeString*)((byte*)other + 64));
		return self;
	}

	/// <summary>
	/// A TransferTarget is an int target type at 0, an embedded StorageDevice at 8 (ending at 96)
	/// and one string at 96. Each part goes through its own assign helper.
	/// </summary>
	internal unsafe static SYMEDORNet_TransferTarget* TransferTargetCopyAssign(SYMEDORNet_TransferTarget* self, SYMEDORNet_TransferTarget* other)
	{
		*(int*)self = *(int*)other;
		StorageDeviceCopyAssign((SYMEDORNet_StorageDevice*)((byte*)self + 8), (SYMEDORNet_StorageDevice*)((byte*)other + 8));
		StringAssign((std.NativeString*)((byte*)self + 96), (std.NativeString*)((byte*)other + 96));
		return self;
	}

	/// <summary>
	/// The move version of TransferTargetCopyAssign. Only the strings differ; the int and 64-bit
	/// fields are copied either way.
	/// </summary>
	internal unsafe static SYMEDORNet_TransferTarget* TransferTargetMoveAssign(SYMEDORNet_TransferTarget* self, SYMEDORNet_TransferTarget* other)
	{
		*(int*)self = *(int*)other;
		StorageDeviceMoveAssign((SYMEDORNet_StorageDevice*)((byte*)self + 8), (SYMEDORNet_StorageDevice*)((byte*)other + 8));
		StringMoveAssign((std.NativeString*)((byte*)self + 96), (std.NativeString*)((byte*)other + 96));
		return self;
	}

	/// <summary>
	/// Copies the shared command prefix, then the OfflineInstallation fields: bytes at 148 and 149,
	/// a TargetIdentification at 152, an int at 180 and a TransferTarget at 184. The identification
	/// and target steps are the bodies of TargetIdentificationCopyAssign and
	/// TransferTargetCopyAssign written out in place.
	/// </summary>
	internal unsafe static SYMEDORNet_OfflineInstallation* OfflineInstallationCopyAssign(SYMEDORNet_OfflineInstallation* self, SYMEDORNet_OfflineInstallation* other)
	{
		ITransferCommandCopyAssign((SYMEDORNet_ITransferCommand*)self, (SYMEDORNet_ITransferCommand*)other);
		*(sbyte*)((byte*)self + 148) = *(sbyte*)((byte*)other + 148);
		*(sbyte*)((byte*)self + 149) = *(sbyte*)((byte*)other + 149);
		SYMEDORNet_TargetIdentification* sourceIdentification = (SYMEDORNet_TargetIdentification*)((byte*)other + 152);
		SYMEDORNet_TargetIdentification* destinationIdentification = (SYMEDORNet_TargetIdentification*)((byte*)self + 152);
		*(int*)destinationIdentification = *(int*)sourceIdentification;
		StringAssign((std.NativeString*)((byte*)destinationIdentification + 4), (std.NativeString*)((byte*)sourceIdentification + 4));
		*(int*)((byte*)self + 180) = *(int*)((byte*)other + 180);
		SYMEDORNet_TransferTarget* sourceTarget = (SYMEDORNet_TransferTarget*)((byte*)other + 184);
		SYMEDORNet_TransferTarget* destinationTarget = (SYMEDORNet_TransferTarget*)((byte*)self + 184);
		*(int*)destinationTarget = *(int*)sourceTarget;
		StorageDeviceCopyAssign((SYMEDORNet_StorageDevice*)((byte*)destinationTarget + 8), (SYMEDORNet_StorageDevice*)((byte*)sourceTarget + 8));
		StringAssign((std.NativeString*)((byte*)destinationTarget + 96), (std.NativeString*)((byte*)sourceTarget + 96));
		return self;
	}

	/// <summary>
	/// The buffer pointer is held as a 32-bit int at offset 0 and released with NativeDelete. It
	/// must not be destroyed twice.
	/// </summary>
	internal unsafe static void CharBufferDestroy(msclr.interop.details.CharBuffer* self)
	{
		NativeDelete((void*)(*(int*)self));
	}

	/// <summary>
	/// Copies _Right's bytes and length into self. The length comes from the size field at +16 and
	/// the data from StringValGetPtr; StringAssignRange does the work.
	/// </summary>
	internal unsafe static std.NativeString* StringAssign(std.NativeString* self, std.NativeString* _Right)
	{
		// Self-assignment is skipped, so a string never overwrites or reallocates its own source
		// buffer in the middle of a copy.
		if (self != _Right)
		{
			uint length = (uint)(*(int*)((byte*)_Right + 16));
			StringAssignRange(self, StringValGetPtr((std.NativeStringVal*)_Right), length);
		}
		return self;
	}

	/// <summary>
	/// Frees self's heap buffer with StringTidyDeallocate, then takes over _Right's contents.
	/// Self-move is skipped, because tidying self first would destroy the data it is about to take.
	/// </summary>
	internal unsafe static std.NativeString* StringMoveAssign(std.NativeString* self, std.NativeString* _Right)
	{
		if (self != _Right)
		{
			StringTidyDeallocate(self);
			StringTakeContents(self, _Right);
		}
		return self;
	}

	internal unsafe static void NativeStringPairDestroy(std.NativeStringPair* self)
	{
	}

	internal unsafe static void BxtyDestroy(std.NativeStringVal._Bxty* self)
	{
	}

	/// <summary>
	/// Resets a string to empty without freeing anything: size 0, capacity 15 (the inline area
	/// minus the terminator), first byte 0. Calling it on a string that owns a heap buffer would
	/// lose that buffer.
	/// </summary>
	internal unsafe static void StringTidyInit(std.NativeString* self)
	{
		*(int*)((byte*)self + 16) = 0;
		*(int*)((byte*)self + 20) = 15;
		*(sbyte*)self = 0;
	}

	/// <summary>
	/// A fixed limit that does not depend on self.
	/// </summary>
	internal unsafe static uint StringMaxSize(std.NativeString* self)
	{
		return 2147483647u;
	}

	/// <summary>
	/// Allocation strategy for character buffers. A count of 0 gives null without allocating. Sizes
	/// of 4096 bytes or more go through AllocateAligned, smaller ones through plain new. Memory
	/// from the two paths must be released by the matching deallocator.
	/// </summary>
	internal unsafe static sbyte* CharAllocate(std.CharAllocator* self, uint _Count)
	{
		void* result;
		if (_Count == 0u)
		{
			result = null;
		}
		else if (_Count >= 4096u)
		{
			result = AllocateAligned(_Count);
		}
		else
		{
			result = @new(_Count);
		}
		return (sbyte*)result;
	}

	/// <summary>
	/// Over-allocates by 35 bytes, rounds up to a 32-byte boundary, and stores the raw block
	/// address in the 4 bytes just below the returned pointer. Example: block 1000 gives (1000 +
	/// 35) &amp; ~31 = 1024; 1000 is saved at 1020. The result always lies between block + 4 and
	/// block + 35, so both the header and _Bytes bytes fit.
	/// </summary>
	internal unsafe static void* AllocateAligned(uint _Bytes)
	{
		uint blockSize = _Bytes + 35u;
		// If adding 35 wraps past 32 bits, the sum is no larger than _Bytes. That case throws
		// instead of allocating a block that is too small.
		if (blockSize <= _Bytes)
		{
			ThrowBadArrayNewLength();
		}
		uint block = (uint)@new(blockSize);
		// An allocation that returns 0 goes to _invoke_watson rather than returning null to the
		// caller.
		if (block == 0u)
		{
			_invoke_watson(null, null, null, 0u, 0u);
		}
		// 4294967264 is a mask with the low five bits clear, which rounds the address down to a
		// multiple of 32.
		void* result = (void*)((block + 35u) & 4294967264u);
		*(int*)((byte*)result - 4) = (int)block;
		return result;
	}

	/// <summary>
	/// InstallationHelper has no fields to copy. Assignment just returns self, and the move version
	/// below does the same.
	/// </summary>
	internal unsafe static SYMEDORNet_InstallationHelper* InstallationHelperCopyAssign(SYMEDORNet_InstallationHelper* self, SYMEDORNet_InstallationHelper* other)
	{
		return self;
	}

	internal unsafe static SYMEDORNet_InstallationHelper* InstallationHelperMoveAssign(SYMEDORNet_InstallationHelper* self, SYMEDORNet_InstallationHelper* other)
	{
		return self;
	}

	/// <summary>
	/// Shrinking rewrites the size at +16 and puts a terminator at the new end. Example: size 5
	/// resized to 3 sets size 3 and byte[3] = 0, and keeps the capacity. Growing calls
	/// StringAppendChars with the difference: size 5 resized to 8 appends three copies of _Ch.
	/// </summary>
	internal unsafe static void StringResize(std.NativeString* self, uint _New_size, sbyte _Ch)
	{
		uint length = (uint)(*(int*)((byte*)self + 16));
		if (_New_size <= length)
		{
			*(int*)((byte*)self + 16) = (int)_New_size;
			*(sbyte*)(StringValGetMutablePtr((std.NativeStringVal*)self) + _New_size) = 0;
			return;
		}
		StringAppendChars(self, _New_size - length, _Ch);
	}

	internal unsafe static SYMEDORNet_GeneratePortableSYMEDOR* GeneratePortableSYMEDORCopyAssign(SYMEDORNet_GeneratePortableSYMEDOR* self, SYMEDORNet_GeneratePortableSYMEDOR* other)
	{
		return self;
	}

	internal unsafe static SYMEDORNet_GeneratePortableSYMEDOR* GeneratePortableSYMEDORMoveAssign(SYMEDORNet_GeneratePortableSYMEDOR* self, SYMEDORNet_GeneratePortableSYMEDOR* other)
	{
		return self;
	}

	/// <summary>
	/// Builds a portable package. Both native strings are decoded from UTF-8 into managed strings,
	/// InitFileList gathers the package entries from the base folder, and CopyPackageFiles writes
	/// them to the destination.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GeneratePortableSYMEDORExecute(SYMEDORNet_GeneratePortableSYMEDOR* self, std.NativeString* symedorBaseFolderPath, std.NativeString* destination)
	{
		// The length comes from the size field at +16, not from a terminator, so the conversion
		// covers exactly the stored bytes.
		uint baseFolderLength = (uint)(*(int*)((byte*)symedorBaseFolderPath + 16));
		string baseFolder = new string(StringValGetPtr((std.NativeStringVal*)symedorBaseFolderPath), 0, (int)baseFolderLength, Encoding.UTF8);
		uint destinationLength = (uint)(*(int*)((byte*)destination + 16));
		string destinationPath = new string(StringValGetPtr((std.NativeStringVal*)destination), 0, (int)destinationLength, Encoding.UTF8);
		IList<SYMEDORNet_InstallationPackageEntry> list = new SYMEDORNet_InitFileList(baseFolder).Execute();
		// An empty file list returns false before anything is copied to the destination.
		if (list.Count == 0)
		{
			return false;
		}
		return new SYMEDORNet_CopyPackageFiles(list).Execute(destinationPath);
	}

	internal unsafe static SYMEDORNet_StringHelpersNative* StringHelpersNativeCopyAssign(SYMEDORNet_StringHelpersNative* self, SYMEDORNet_StringHelpersNative* other)
	{
		return self;
	}

	internal unsafe static SYMEDORNet_StringHelpersNative* StringHelpersNativeMoveAssign(SYMEDORNet_StringHelpersNative* self, SYMEDORNet_StringHelpersNative* other)
	{
		return self;
	}

	/// <summary>
	/// The target lives at offset 184 of an OfflineInstallation. AssignTransferTarget replaces its
	/// current contents.
	/// </summary>
	internal unsafe static void OfflineInstallationSetTarget(SYMEDORNet_OfflineInstallation* self, SYMEDORNet_TransferTarget* target)
	{
		AssignTransferTarget((SYMEDORNet_TransferTarget*)((byte*)self + 184), target);
	}

	internal unsafe static SYMEDORNet_TransferTarget* OfflineInstallationGetTarget(SYMEDORNet_OfflineInstallation* self)
	{
		return (SYMEDORNet_TransferTarget*)((byte*)self + 184);
	}

	/// <summary>
	/// Copies the shared command part and then the target at 184. transferCommand must point at an
	/// object laid out like an OfflineInstallation, because its +184 is read as a TransferTarget.
	/// </summary>
	internal unsafe static void OfflineInstallationSetFrom(SYMEDORNet_OfflineInstallation* self, SYMEDORNet_ITransferCommand* transferCommand)
	{
		AssignTransferCommand((SYMEDORNet_ITransferCommand*)self, transferCommand);
		AssignTransferTarget((SYMEDORNet_TransferTarget*)((byte*)self + 184), (SYMEDORNet_TransferTarget*)((byte*)transferCommand + 184));
	}

	/// <summary>
	/// Chooses the parser from the int at offset 180. Values 0, 2 and 3 use ParseTransferSettings
	/// with true, 1 uses ParseInstallTransferSettings, and any other value leaves the settings at
	/// offset 76 as they are.
	/// </summary>
	internal unsafe static void OfflineInstallationParseSettings(SYMEDORNet_OfflineInstallation* self, sbyte* transfer_settings)
	{
		switch (*(int*)((byte*)self + 180))
		{
		case 0:
		case 2:
		case 3:
			ParseTransferSettings(ITransferCommandGetTransferSettings((SYMEDORNet_ITransferCommand*)self), transfer_settings, true);
			return;
		case 1:
			ParseInstallTransferSettings(ITransferCommandGetTransferSettings((SYMEDORNet_ITransferCommand*)self), transfer_settings);
			return;
		default:
			return;
		}
	}

	/// <summary>
	/// Measures the C string up to its zero byte and assigns that many bytes, so the terminator is
	/// not counted. Example: "abc" assigns length 3. _Ptr must not be null.
	/// </summary>
	internal unsafe static std.NativeString* StringAssign(std.NativeString* self, sbyte* _Ptr)
	{
		sbyte* end = _Ptr;
		while (*end != 0)
		{
			end += 1 / 1;
		}
		return StringAssignRange(self, _Ptr, (uint)(end - _Ptr));
	}

	/// <summary>
	/// ProjectPropertiesNative holds eight strings spaced 24 bytes apart from 0 to 168, two 64-bit
	/// values at 192 and 200, and a last string at 208. Each string is assigned on its own; the two
	/// numbers are plain copies.
	/// </summary>
	internal unsafe static SYMEDORNet_ProjectPropertiesNative* ProjectPropertiesNativeCopyAssign(SYMEDORNet_ProjectPropertiesNative* self, SYMEDORNet_ProjectPropertiesNative* other)
	{
		StringAssign((std.NativeString*)self, (std.NativeString*)other);
		StringAssign((std.NativeString*)((byte*)self + 24), (std.NativeString*)((byte*)other + 24));
		StringAssign((std.NativeString*)((byte*)self + 48), (std.NativeString*)((byte*)other + 48));
		StringAssign((std.NativeString*)((byte*)self + 72), (std.NativeString*)((byte*)other + 72));
		StringAssign((std.NativeString*)((byte*)self + 96), (std.NativeString*)((byte*)other + 96));
		StringAssign((std.NativeString*)((byte*)self + 120), (std.NativeString*)((byte*)other + 120));
		StringAssign((std.NativeString*)((byte*)self + 144), (std.NativeString*)((byte*)other + 144));
		StringAssign((std.NativeString*)((byte*)self + 168), (std.NativeString*)((byte*)other + 168));
		*(long*)((byte*)self + 192) = *(long*)((byte*)other + 192);
		*(long*)((byte*)self + 200) = *(long*)((byte*)other + 200);
		StringAssign((std.NativeString*)((byte*)self + 208), (std.NativeString*)((byte*)other + 208));
		return self;
	}

	/// <summary>
	/// Same layout as ProjectPropertiesNativeCopyAssign, moving each string instead of copying it.
	/// </summary>
	internal unsafe static SYMEDORNet_ProjectPropertiesNative* ProjectPropertiesNativeMoveAssign(SYMEDORNet_ProjectPropertiesNative* self, SYMEDORNet_ProjectPropertiesNative* other)
	{
		StringMoveAssign((std.NativeString*)self, (std.NativeString*)other);
		StringMoveAssign((std.NativeString*)((byte*)self + 24), (std.NativeString*)((byte*)other + 24));
		StringMoveAssign((std.NativeString*)((byte*)self + 48), (std.NativeString*)((byte*)other + 48));
		StringMoveAssign((std.NativeString*)((byte*)self + 72), (std.NativeString*)((byte*)other + 72));
		StringMoveAssign((std.NativeString*)((byte*)self + 96), (std.NativeString*)((byte*)other + 96));
		StringMoveAssign((std.NativeString*)((byte*)self + 120), (std.NativeString*)((byte*)other + 120));
		StringMoveAssign((std.NativeString*)((byte*)self + 144), (std.NativeString*)((byte*)other + 144));
		StringMoveAssign((std.NativeString*)((byte*)self + 168), (std.NativeString*)((byte*)other + 168));
		*(long*)((byte*)self + 192) = *(long*)((byte*)other + 192);
		*(long*)((byte*)self + 200) = *(long*)((byte*)other + 200);
		StringMoveAssign((std.NativeString*)((byte*)self + 208), (std.NativeString*)((byte*)other + 208));
		return self;
	}

	/// <summary>
	/// OfflineInstall has the common command prefix followed by a TransferTarget at 152. The target
	/// copy is TransferTargetCopyAssign written out in place.
	/// </summary>
	internal unsafe static SYMEDORNet_OfflineInstall* OfflineInstallCopyAssign(SYMEDORNet_OfflineInstall* self, SYMEDORNet_OfflineInstall* other)
	{
		ITransferCommandCopyAssign((SYMEDORNet_ITransferCommand*)self, (SYMEDORNet_ITransferCommand*)other);
		SYMEDORNet_TransferTarget* sourceTarget = (SYMEDORNet_TransferTarget*)((byte*)other + 152);
		SYMEDORNet_TransferTarget* destinationTarget = (SYMEDORNet_TransferTarget*)((byte*)self + 152);
		*(int*)destinationTarget = *(int*)sourceTarget;
		StorageDeviceCopyAssign((SYMEDORNet_StorageDevice*)((byte*)destinationTarget + 8), (SYMEDORNet_StorageDevice*)((byte*)sourceTarget + 8));
		StringAssign((std.NativeString*)((byte*)destinationTarget + 96), (std.NativeString*)((byte*)sourceTarget + 96));
		return self;
	}

	/// <summary>
	/// After the common prefix, CreateARsimStructure has a string at 148 and a one-byte start flag
	/// at 172. The flag is the one read and written by CreateARsimStructureSetStartFlag and
	/// CreateARsimStructureGetStartFlag.
	/// </summary>
	internal unsafe static SYMEDORNet_CreateARsimStructure* CreateARsimStructureCopyAssign(SYMEDORNet_CreateARsimStructure* self, SYMEDORNet_CreateARsimStructure* other)
	{
		ITransferCommandCopyAssign((SYMEDORNet_ITransferCommand*)self, (SYMEDORNet_ITransferCommand*)other);
		StringAssign((std.NativeString*)((byte*)self + 148), (std.NativeString*)((byte*)other + 148));
		*(sbyte*)((byte*)self + 172) = *(sbyte*)((byte*)other + 172);
		return self;
	}

	/// <summary>
	/// TransferCommand adds no fields beyond the shared command part, so the base copy is the whole
	/// assignment.
	/// </summary>
	internal unsafe static SYMEDORNet_TransferCommand* TransferCommandCopyAssign(SYMEDORNet_TransferCommand* self, SYMEDORNet_TransferCommand* other)
	{
		ITransferCommandCopyAssign((SYMEDORNet_ITransferCommand*)self, (SYMEDORNet_ITransferCommand*)other);
		return self;
	}

	/// <summary>
	/// PIPCommand adds a TargetIdentification at 148, which spans 28 bytes up to 176, and a
	/// TransferTarget at 176. Both are copied in place with the same steps as their own CopyAssign
	/// helpers.
	/// </summary>
	internal unsafe static SYMEDORNet_PIPCommand* PIPCommandCopyAssign(SYMEDORNet_PIPCommand* self, SYMEDORNet_PIPCommand* other)
	{
		ITransferCommandCopyAssign((SYMEDORNet_ITransferCommand*)self, (SYMEDORNet_ITransferCommand*)other);
		SYMEDORNet_TargetIdentification* sourceIdentification = (SYMEDORNet_TargetIdentification*)((byte*)other + 148);
		SYMEDORNet_TargetIdentification* destinationIdentification = (SYMEDORNet_TargetIdentification*)((byte*)self + 148);
		*(int*)destinationIdentification = *(int*)sourceIdentification;
		StringAssign((std.NativeString*)((byte*)destinationIdentification + 4), (std.NativeString*)((byte*)sourceIdentification + 4));
		SYMEDORNet_TransferTarget* sourceTarget = (SYMEDORNet_TransferTarget*)((byte*)other + 176);
		SYMEDORNet_TransferTarget* destinationTarget = (SYMEDORNet_TransferTarget*)((byte*)self + 176);
		*(int*)destinationTarget = *(int*)sourceTarget;
		StorageDeviceCopyAssign((SYMEDORNet_StorageDevice*)((byte*)destinationTarget + 8), (SYMEDORNet_StorageDevice*)((byte*)sourceTarget + 8));
		StringAssign((std.NativeString*)((byte*)destinationTarget + 96), (std.NativeString*)((byte*)sourceTarget + 96));
		return self;
	}

	internal unsafe static SYMEDORNet_IWrapper* IWrapperCopyAssign(SYMEDORNet_IWrapper* self, SYMEDORNet_IWrapper* other)
	{
		return self;
	}

	/// <summary>
	/// Returns the wide-character buffer size needed for _count input bytes, with one extra slot
	/// for the terminator. An empty input returns 1. The size check comes first because the API
	/// takes an int count.
	/// </summary>
	internal unsafe static uint GetWideCharSize(sbyte* _str, uint _count)
	{
		if (_count > 2147483647u)
		{
			throw new ArgumentOutOfRangeException("Size of string exceeds INT_MAX.");
		}
		uint size = (uint)MultiByteToWideChar(3u, 0u, _str, (int)_count, null, 0);
		// A zero result for non-empty input means the conversion failed, so it throws instead of
		// returning a size of 1.
		if (size == 0 && _count != 0)
		{
			throw new ArgumentException("Conversion from MultiByte to WideChar failed.  Please check the content of the string and/or locale settings.");
		}
		return size + 1;
	}

	/// <summary>
	/// Converts into _dest and terminates the result. Success needs written &lt; _size, which
	/// leaves room for the terminator. written must also be non-zero, unless _size is 1. That case
	/// is an empty input sized by GetWideCharSize: 0 written, _dest[0] = 0.
	/// </summary>
	internal unsafe static void ConvertToWideChar(char* _dest, uint _size, sbyte* _src, uint _count)
	{
		if (_size > 2147483647u || _count > 2147483647u)
		{
			throw new ArgumentOutOfRangeException("Size of string exceeds INT_MAX.");
		}
		uint written = (uint)MultiByteToWideChar(3u, 0u, _src, (int)_count, _dest, (int)_size);
		// Example: _size 6 with 5 characters written stores '\0' at index 5. If 6 were written
		// there would be no room for the terminator, and the call throws.
		if (written < _size && (written != 0 || _size == 1u))
		{
			_dest[written] = '\0';
			return;
		}
		throw new ArgumentException("Conversion from MultiByte to WideChar failed.  Please check the content of the string and/or locale settings.");
	}

	/// <summary>
	/// Every Wrapper function finds the managed CPUInstallerWrapper through the GCHandle stored at
	/// offset 4 of the native Wrapper. The handle must be allocated and its target set before any
	/// of them is called.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool WrapperIsDone(SYMEDORNet_Wrapper* self)
	{
		return GetInstallerWrapper((GcRootInstallerWrapper*)((byte*)self + 4)).IsDone();
	}

	internal unsafe static void WrapperCancelCommand(SYMEDORNet_Wrapper* self)
	{
		GetInstallerWrapper((GcRootInstallerWrapper*)((byte*)self + 4)).CancelCommand();
	}

	internal unsafe static int WrapperGetErrorCode(SYMEDORNet_Wrapper* self)
	{
		return (int)GetInstallerWrapper((GcRootInstallerWrapper*)((byte*)self + 4)).ErrorCode;
	}

	internal unsafe static int WrapperGetProgress(SYMEDORNet_Wrapper* self)
	{
		return GetInstallerWrapper((GcRootInstallerWrapper*)((byte*)self + 4)).GetProgress();
	}

	internal unsafe static void WrapperReadStorageDeviceList(SYMEDORNet_Wrapper* self)
	{
		GetInstallerWrapper((GcRootInstallerWrapper*)((byte*)self + 4)).ReadStorageDeviceList();
	}

	/// <summary>
	/// Returns the native OfflineInstall object that the managed wrapper exposes. Callers fill it
	/// in before calling WrapperOfflineInstall.
	/// </summary>
	internal unsafe static SYMEDORNet_OfflineInstall* WrapperGetOfflineInstallInterface(SYMEDORNet_Wrapper* self)
	{
		return GetInstallerWrapper((GcRootInstallerWrapper*)((byte*)self + 4)).GetOfflineInstallInterface();
	}

	/// <summary>
	/// Each command call below is wrapped so that no managed exception escapes to the native
	/// caller. The SYMEDORNet_Exception handler must stay ahead of the general Exception handler,
	/// because C# requires the more specific catch first.
	/// </summary>
	internal unsafe static void WrapperOfflineInstall(SYMEDORNet_Wrapper* self)
	{
		try
		{
			GetInstallerWrapper((GcRootInstallerWrapper*)((byte*)self + 4)).OfflineInstall();
		}
		catch (SYMEDORNet_Exception ex)
		{
			WrapperHandleException(self, ex);
		}
		catch (Exception ex2)
		{
			// The string passed here names the command in the formatted error message, so the
			// general failure path can tell which operation failed.
			WrapperHandleException(self, ex2, "CPUInstaller_OfflineInstall");
		}
	}

	internal unsafe static SYMEDORNet_CreateARsimStructure* WrapperGetCreateARsimStructureInterface(SYMEDORNet_Wrapper* self)
	{
		return GetInstallerWrapper((GcRootInstallerWrapper*)((byte*)self + 4)).GetCreateARsimStructureInterface();
	}

	internal unsafe static void WrapperCreateARsimStructure(SYMEDORNet_Wrapper* self)
	{
		try
		{
			GetInstallerWrapper((GcRootInstallerWrapper*)((byte*)self + 4)).CreateARsimStructure();
		}
		catch (SYMEDORNet_Exception ex)
		{
			WrapperHandleException(self, ex);
		}
		catch (Exception ex2)
		{
			WrapperHandleException(self, ex2, "CPUInstaller_CreateARsimStructure");
		}
	}

	internal unsafe static SYMEDORNet_TransferCommand* WrapperGetTransferCommandInterface(SYMEDORNet_Wrapper* self)
	{
		return GetInstallerWrapper((GcRootInstallerWrapper*)((byte*)self + 4)).GetTransferCommandInterface();
	}

	internal unsafe static void WrapperTransfer(SYMEDORNet_Wrapper* self)
	{
		try
		{
			GetInstallerWrapper((GcRootInstallerWrapper*)((byte*)self + 4)).Transfer();
		}
		catch (SYMEDORNet_Exception ex)
		{
			WrapperHandleException(self, ex);
		}
		catch (Exception ex2)
		{
			WrapperHandleException(self, ex2, "CPUInstaller_Transfer");
		}
	}

	internal unsafe static void WrapperTransferCustom(SYMEDORNet_Wrapper* self)
	{
		try
		{
			GetInstallerWrapper((GcRootInstallerWrapper*)((byte*)self + 4)).TransferCustom();
		}
		catch (SYMEDORNet_Exception ex)
		{
			WrapperHandleException(self, ex);
		}
		catch (Exception ex2)
		{
			WrapperHandleException(self, ex2, "CPUInstaller_TransferCustom");
		}
	}

	internal unsafe static SYMEDORNet_PIPCommand* WrapperGetPIPCommandInterface(SYMEDORNet_Wrapper* self)
	{
		return GetInstallerWrapper((GcRootInstallerWrapper*)((byte*)self + 4)).GetPIPCommandInterface();
	}

	internal unsafe static void WrapperCreatePipForNetworkInstall(SYMEDORNet_Wrapper* self)
	{
		try
		{
			GetInstallerWrapper((GcRootInstallerWrapper*)((byte*)self + 4)).CreatePipForNetworkInstall();
		}
		catch (SYMEDORNet_Exception ex)
		{
			WrapperHandleException(self, ex);
		}
		catch (Exception ex2)
		{
			WrapperHandleException(self, ex2, "CPUInstaller_CreatePipForNetworkInstall");
		}
	}

	internal unsafe static void WrapperCreatePipForUsbInstall(SYMEDORNet_Wrapper* self)
	{
		try
		{
			GetInstallerWrapper((GcRootInstallerWrapper*)((byte*)self + 4)).CreatePipForUsbInstall();
		}
		catch (SYMEDORNet_Exception ex)
		{
			WrapperHandleException(self, ex);
		}
		catch (Exception ex2)
		{
			WrapperHandleException(self, ex2, "CPUInstaller_CreatePipForUsbInstall");
		}
	}

	internal unsafe static void WrapperCreatePipForArProjectInstall(SYMEDORNet_Wrapper* self)
	{
		try
		{
			GetInstallerWrapper((GcRootInstallerWrapper*)((byte*)self + 4)).CreatePipForArProjectInstall();
		}
		catch (SYMEDORNet_Exception ex)
		{
			WrapperHandleException(self, ex);
		}
		catch (Exception ex2)
		{
			WrapperHandleException(self, ex2, "CPUInstaller_CreatePipForArProjectInstall");
		}
	}

	/// <summary>
	/// Same pattern as the other command calls: failures are turned into ErrorMessage and
	/// SetCommandFinished on the managed wrapper.
	/// </summary>
	internal unsafe static void WrapperCreateCustomPIP(SYMEDORNet_Wrapper* self)
	{
		try
		{
			GetInstallerWrapper((GcRootInstallerWrapper*)((byte*)self + 4)).CreateCustomPIP();
		}
		catch (SYMEDORNet_Exception ex)
		{
			WrapperHandleException(self, ex);
		}
		catch (Exception ex2)
		{
			WrapperHandleException(self, ex2, "CPUInstaller_CreateCustomPIP");
		}
	}

	/// <summary>
	/// Returns a pointer into the Wrapper's own storage at offset 24, not a copy. It is valid only
	/// while the Wrapper lives.
	/// </summary>
	internal unsafe static SYMEDORNet_ProjectPropertiesNative* WrapperGetProjectProperties(SYMEDORNet_Wrapper* self)
	{
		return (SYMEDORNet_ProjectPropertiesNative*)((byte*)self + 24);
	}

	/// <summary>
	/// The package extractor is reached through a second GCHandle, stored at offset 280 of the
	/// Wrapper.
	/// </summary>
	internal unsafe static int WrapperGetExtractProgress(SYMEDORNet_Wrapper* self)
	{
		return GetPackageExtractor((GcRootPackageExtractor*)((byte*)self + 280)).GetProgress();
	}

	internal unsafe static void WrapperCancelExtract(SYMEDORNet_Wrapper* self)
	{
		GetPackageExtractor((GcRootPackageExtractor*)((byte*)self + 280)).Cancel();
	}

	/// <summary>
	/// self is not used. Each call creates a new SYMEDORNet_Guard and returns its result for the
	/// process launch.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool WrapperCreateProcessFromSafePath(SYMEDORNet_Wrapper* self, sbyte* lpApplicationName, sbyte* lpCommandLine, _SECURITY_ATTRIBUTES* lpProcessAttributes, _SECURITY_ATTRIBUTES* lpThreadAttributes, int bInheritHandles, uint dwCreationFlags, void* lpEnvironment, sbyte* lpCurrentDirectory, _STARTUPINFOA* lpStartupInfo, _PROCESS_INFORMATION* lpProcessInformation)
	{
		return new SYMEDORNet_Guard().CreateProcessFromSafePath(lpApplicationName, lpCommandLine, lpProcessAttributes, lpThreadAttributes, bInheritHandles, dwCreationFlags, lpEnvironment, lpCurrentDirectory, lpStartupInfo, lpProcessInformation);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool WrapperCreateProcessWithSignatureVerify(SYMEDORNet_Wrapper* self, sbyte* lpApplicationName, sbyte* lpCommandLine, _SECURITY_ATTRIBUTES* lpProcessAttributes, _SECURITY_ATTRIBUTES* lpThreadAttributes, int bInheritHandles, uint dwCreationFlags, void* lpEnvironment, sbyte* lpCurrentDirectory, _STARTUPINFOA* lpStartupInfo, _PROCESS_INFORMATION* lpProcessInformation)
	{
		return new SYMEDORNet_Guard().CreateProcessWithSignatureVerify(lpApplicationName, lpCommandLine, lpProcessAttributes, lpThreadAttributes, bInheritHandles, dwCreationFlags, lpEnvironment, lpCurrentDirectory, lpStartupInfo, lpProcessInformation);
	}

	/// <summary>
	/// For SYMEDORNet_Exception the message is stored unchanged. The exception is then disposed and
	/// SetCommandFinished runs, so the managed wrapper's finished state is set on the failure path
	/// too.
	/// </summary>
	internal unsafe static void WrapperHandleException(SYMEDORNet_Wrapper* self, SYMEDORNet_Exception exception)
	{
		GcRootInstallerWrapper* root = (GcRootInstallerWrapper*)((byte*)self + 4);
		GetInstallerWrapper(root).ErrorMessage = exception.Message;
		if (exception != null)
		{
			((IDisposable)exception).Dispose();
		}
		GetInstallerWrapper(root).SetCommandFinished();
	}

	/// <summary>
	/// For any other exception the stored message combines the context, the message, the inner
	/// exception and the stack trace. The exception is disposed only if it implements IDisposable.
	/// </summary>
	internal unsafe static void WrapperHandleException(SYMEDORNet_Wrapper* self, Exception exception, string context)
	{
		GcRootInstallerWrapper* root = (GcRootInstallerWrapper*)((byte*)self + 4);
		GetInstallerWrapper(root).ErrorMessage = string.Format("{0} | Unhandled System::Exception occured: {1}\nInnerException: {2}\nStackTrace: {3}", context, exception.Message, exception.InnerException, exception.StackTrace);
		IDisposable disposable = exception as IDisposable;
		if (disposable != null)
		{
			disposable.Dispose();
		}
		GetInstallerWrapper(root).SetCommandFinished();
	}

	/// <summary>
	/// Each GcRoot* pointer holds a GCHandle's value as a 32-bit int at offset 0. The Get functions
	/// rebuild the handle and cast its Target. The Const versions do exactly the same.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static SYMEDORNet_ProjectProperties GetProjectProperties(GcRootProjectProperties* self)
	{
		return (SYMEDORNet_ProjectProperties)((GCHandle)new IntPtr(*(int*)self)).Target;
	}

	[SecuritySafeCritical]
	internal unsafe static SYMEDORNet_ProjectProperties GetProjectPropertiesConst(GcRootProjectProperties* self)
	{
		return (SYMEDORNet_ProjectProperties)((GCHandle)new IntPtr(*(int*)self)).Target;
	}

	/// <summary>
	/// Frees the handle and zeroes the stored value. A second Free on the same root would then
	/// rebuild a handle from 0.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeProjectPropertiesRoot(GcRootProjectProperties* self)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
		handle.Free();
		*(int*)self = 0;
	}

	[SecuritySafeCritical]
	internal unsafe static SYMEDORNet_ProjectPropertiesReader GetProjectPropertiesReader(GcRootProjectPropertiesReader* self)
	{
		return (SYMEDORNet_ProjectPropertiesReader)((GCHandle)new IntPtr(*(int*)self)).Target;
	}

	[SecuritySafeCritical]
	internal unsafe static SYMEDORNet_ProjectPropertiesReader GetProjectPropertiesReaderConst(GcRootProjectPropertiesReader* self)
	{
		return (SYMEDORNet_ProjectPropertiesReader)((GCHandle)new IntPtr(*(int*)self)).Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeProjectPropertiesReaderRoot(GcRootProjectPropertiesReader* self)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
		handle.Free();
		*(int*)self = 0;
	}

	/// <summary>
	/// Releases the wide-character buffer whose address is held at offset 0.
	/// </summary>
	internal unsafe static void WideCharBufferDestroy(msclr.interop.details.WideCharBuffer* self)
	{
		NativeDelete((void*)(*(int*)self));
	}

	[SecuritySafeCritical]
	internal unsafe static SYMEDORNet_SYMEDORPackageExtractor GetPackageExtractor(GcRootPackageExtractor* self)
	{
		return (SYMEDORNet_SYMEDORPackageExtractor)((GCHandle)new IntPtr(*(int*)self)).Target;
	}

	[SecuritySafeCritical]
	internal unsafe static SYMEDORNet_SYMEDORPackageExtractor GetPackageExtractorConst(GcRootPackageExtractor* self)
	{
		return (SYMEDORNet_SYMEDORPackageExtractor)((GCHandle)new IntPtr(*(int*)self)).Target;
	}

	/// <summary>
	/// Changes the target of an existing handle rather than allocating a new one.
	/// AllocPackageExtractorRoot must have run first.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static GcRootPackageExtractor* SetPackageExtractor(GcRootPackageExtractor* self, SYMEDORNet_SYMEDORPackageExtractor value)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
		handle.Target = value;
		return self;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreePackageExtractorRoot(GcRootPackageExtractor* self)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
		handle.Free();
		*(int*)self = 0;
	}

	/// <summary>
	/// Allocates a handle whose target is null. The Get functions return null until a Set call
	/// stores an object.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static GcRootPackageExtractor* AllocPackageExtractorRoot(GcRootPackageExtractor* self)
	{
		*(int*)self = (int)((IntPtr)GCHandle.Alloc(null)).ToPointer();
		return self;
	}

	[SecuritySafeCritical]
	internal unsafe static SYMEDORNet_CPUInstallerWrapper GetInstallerWrapper(GcRootInstallerWrapper* self)
	{
		return (SYMEDORNet_CPUInstallerWrapper)((GCHandle)new IntPtr(*(int*)self)).Target;
	}

	[SecuritySafeCritical]
	internal unsafe static SYMEDORNet_CPUInstallerWrapper GetInstallerWrapperConst(GcRootInstallerWrapper* self)
	{
		return (SYMEDORNet_CPUInstallerWrapper)((GCHandle)new IntPtr(*(int*)self)).Target;
	}

	/// <summary>
	/// Same pattern for the installer wrapper root: alloc, then set, then get, and free once at the
	/// end.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static GcRootInstallerWrapper* SetInstallerWrapper(GcRootInstallerWrapper* self, SYMEDORNet_CPUInstallerWrapper value)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
		handle.Target = value;
		return self;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeInstallerWrapperRoot(GcRootInstallerWrapper* self)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
		handle.Free();
		*(int*)self = 0;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static GcRootInstallerWrapper* AllocInstallerWrapperRoot(GcRootInstallerWrapper* self)
	{
		*(int*)self = (int)((IntPtr)GCHandle.Alloc(null)).ToPointer();
		return self;
	}

	/// <summary>
	/// The vector stores first, last and capacity-end pointers as ints at 0, 4 and 8. Clear
	/// destroys each 88-byte element in [first, last) and moves last back to first. Capacity and
	/// memory are kept.
	/// </summary>
	internal unsafe static void StorageDeviceVectorClear(std.StorageDeviceVector* self)
	{
		SYMEDORNet_StorageDevice* first = (SYMEDORNet_StorageDevice*)(*(int*)self);
		SYMEDORNet_StorageDevice* last = (SYMEDORNet_StorageDevice*)(*(int*)((byte*)self + 4));
		if (first != last)
		{
			for (SYMEDORNet_StorageDevice* current = first; current != last; current = (SYMEDORNet_StorageDevice*)((byte*)current + 88))
			{
				DestroyStorageDevice(current);
			}
			*(int*)((byte*)self + 4) = *(int*)self;
		}
	}

	/// <summary>
	/// StorageDeviceVectorTidy does the release of elements and storage.
	/// </summary>
	internal unsafe static void StorageDeviceVectorDestroy(std.StorageDeviceVector* self)
	{
		StorageDeviceVectorTidy(self);
	}

	/// <summary>
	/// When last differs from the capacity end there is a free slot, so the value is built in
	/// place. Otherwise StorageDeviceVectorEmplaceReallocate grows the storage.
	/// </summary>
	internal unsafe static SYMEDORNet_StorageDevice* StorageDeviceVectorPushBack(std.StorageDeviceVector* self, SYMEDORNet_StorageDevice* value)
	{
		uint last = (uint)(*(int*)((byte*)self + 4));
		if (last != (uint)(*(int*)((byte*)self + 8)))
		{
			return StorageDeviceVectorEmplaceBackUnchecked(self, value);
		}
		return StorageDeviceVectorEmplaceReallocate(self, last, value);
	}

	/// <summary>
	/// Copy-constructs at the current last pointer, advances last by 88 bytes, and returns the
	/// address of the new element. The caller must have checked that capacity remains.
	/// </summary>
	internal unsafe static SYMEDORNet_StorageDevice* StorageDeviceVectorEmplaceBackUnchecked(std.StorageDeviceVector* self, SYMEDORNet_StorageDevice* value)
	{
		ConstructStorageDevice((SYMEDORNet_StorageDevice*)(*(int*)((byte*)self + 4)), value);
		int last = *(int*)((byte*)self + 4);
		int result = last;
		*(int*)((byte*)self + 4) = last + 88;
		return (SYMEDORNet_StorageDevice*)result;
	}

	/// <summary>
	/// New capacity is 1.5 times the old one, or the requested size if that is larger. Example:
	/// capacity 10 gives 15. A request for 16 gives 16. Capacity 0 gives the requested size. If
	/// growing by half would pass the maximum, it returns the maximum.
	/// </summary>
	internal unsafe static uint StorageDeviceVectorCalculateGrowth(std.StorageDeviceVector* self, uint _Newsize)
	{
		uint oldCapacity = (uint)((*(int*)((byte*)self + 8) - *(int*)self) / 88);
		uint maxSize = StorageDeviceVectorMaxSize(self);
		uint half = oldCapacity >> 1;
		if (oldCapacity <= maxSize - half)
		{
			uint geometric = half + oldCapacity;
			uint result;
			if (geometric >= _Newsize)
			{
				result = geometric;
			}
			else
			{
				result = _Newsize;
			}
			return result;
		}
		return maxSize;
	}

	/// <summary>
	/// 48806446 is the largest count whose byte size fits in 32 bits: 48806446 × 88 = 4294967248.
	/// </summary>
	internal static uint StorageDeviceVectorMaxSize(std.StorageDeviceVector* self)
	{
		return 48806446u;
	}

	/// <summary>
	/// A backout object tracks a range of elements under construction. Each emplace move-constructs
	/// at its end pointer at +4 and advances it by 88. Destroying it tears down whatever range was
	/// built so far.
	/// </summary>
	internal unsafe static void StorageDeviceBackoutEmplace(std.StorageDeviceBackout* self, SYMEDORNet_StorageDevice* value)
	{
		MoveConstructStorageDevice((SYMEDORNet_StorageDevice*)(*(int*)((byte*)self + 4)), value);
		*(int*)((byte*)self + 4) = *(int*)((byte*)self + 4) + 88;
	}

	internal unsafe static void StorageDeviceBackoutDestroy(std.StorageDeviceBackout* self)
	{
		SYMEDORNet_StorageDevice* last = (SYMEDORNet_StorageDevice*)(*(int*)((byte*)self + 4));
		SYMEDORNet_StorageDevice* current = (SYMEDORNet_StorageDevice*)(*(int*)self);
		while (current != last)
		{
			DestroyStorageDevice(current);
			current = (SYMEDORNet_StorageDevice*)((byte*)current + 88);
		}
	}

	/// <summary>
	/// Counts above the 32-bit limit throw before the multiplication by 88 can wrap. Example: 46
	/// elements need 4048 bytes and use new; 47 need 4136 and use AllocateAligned.
	/// </summary>
	internal unsafe static SYMEDORNet_StorageDevice* StorageDeviceAllocate(std.StorageDeviceAllocator* self, uint _Count)
	{
		if (_Count > 48806446u)
		{
			ThrowBadArrayNewLength();
		}
		uint bytes = _Count * 88u;
		void* result;
		if (bytes == 0u)
		{
			result = null;
		}
		else if (bytes >= 4096u)
		{
			result = AllocateAligned(bytes);
		}
		else
		{
			result = @new(bytes);
		}
		return (SYMEDORNet_StorageDevice*)result;
	}

	/// <summary>
	/// The flag is a single byte at offset 172. Get treats any non-zero byte as true.
	/// </summary>
	internal unsafe static void CreateARsimStructureSetStartFlag(SYMEDORNet_CreateARsimStructure* self, [MarshalAs(UnmanagedType.U1)] bool startFlag)
	{
		*(bool*)((byte*)self + 172) = startFlag;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CreateARsimStructureGetStartFlag(SYMEDORNet_CreateARsimStructure* self)
	{
		return *(sbyte*)((byte*)self + 172) != 0;
	}

	/// <summary>
	/// OutputType is an int type at 0 and a string at 4. Construct and assign follow the same split
	/// as TargetIdentification.
	/// </summary>
	[SpecialName]
	internal unsafe static SYMEDORNet_OutputType* OutputTypeCopyConstruct(SYMEDORNet_OutputType* self, SYMEDORNet_OutputType* other)
	{
		*(int*)self = *(int*)other;
		StringCopyConstruct((std.NativeString*)((byte*)self + 4), (std.NativeString*)((byte*)other + 4));
		return self;
	}

	internal unsafe static SYMEDORNet_OutputType* OutputTypeMoveConstruct(SYMEDORNet_OutputType* self, SYMEDORNet_OutputType* other)
	{
		*(int*)self = *(int*)other;
		StringMoveConstruct((std.NativeString*)((byte*)self + 4), (std.NativeString*)((byte*)other + 4));
		return self;
	}

	internal unsafe static SYMEDORNet_OutputType* OutputTypeCopyAssign(SYMEDORNet_OutputType* self, SYMEDORNet_OutputType* other)
	{
		*(int*)self = *(int*)other;
		StringAssign((std.NativeString*)((byte*)self + 4), (std.NativeString*)((byte*)other + 4));
		return self;
	}

	internal unsafe static SYMEDORNet_OutputType* OutputTypeMoveAssign(SYMEDORNet_OutputType* self, SYMEDORNet_OutputType* other)
	{
		*(int*)self = *(int*)other;
		StringMoveAssign((std.NativeString*)((byte*)self + 4), (std.NativeString*)((byte*)other + 4));
		return self;
	}

	internal unsafe static void OutputTypeSetType(SYMEDORNet_OutputType* self, SYMEDORNet_OutputType._SYMEDORNet_OutputTypes type)
	{
		*(int*)self = (int)type;
	}

	internal unsafe static SYMEDORNet_OutputType._SYMEDORNet_OutputTypes OutputTypeGetType(SYMEDORNet_OutputType* self)
	{
		return (SYMEDORNet_OutputType._SYMEDORNet_OutputTypes)(*(int*)self);
	}

	/// <summary>
	/// PIPCommand getters return pointers into the command itself; setters copy into that storage.
	/// The identification is at 148 and the target at 176.
	/// </summary>
	internal unsafe static void PIPCommandSetTargetIdentification(SYMEDORNet_PIPCommand* self, SYMEDORNet_TargetIdentification* targetIdentification)
	{
		AssignTargetIdentification((SYMEDORNet_TargetIdentification*)((byte*)self + 148), targetIdentification);
	}

	internal unsafe static SYMEDORNet_TargetIdentification* PIPCommandGetTargetIdentification(SYMEDORNet_PIPCommand* self)
	{
		return (SYMEDORNet_TargetIdentification*)((byte*)self + 148);
	}

	internal unsafe static void PIPCommandSetTarget(SYMEDORNet_PIPCommand* self, SYMEDORNet_TransferTarget* target)
	{
		AssignTransferTarget((SYMEDORNet_TransferTarget*)((byte*)self + 176), target);
	}

	internal unsafe static SYMEDORNet_TransferTarget* PIPCommandGetTarget(SYMEDORNet_PIPCommand* self)
	{
		return (SYMEDORNet_TransferTarget*)((byte*)self + 176);
	}

	/// <summary>
	/// Copies through TransferSettingsSet. That copies the leading fields, the string at 20 and the
	/// byte at 68, and leaves the string at 44 and the byte at 69 of the stored settings as they
	/// were.
	/// </summary>
	internal unsafe static void ITransferCommandSetTransferSettings(SYMEDORNet_ITransferCommand* self, SYMEDORNet_TransferSettings* transferSettings)
	{
		TransferSettingsSet((SYMEDORNet_TransferSettings*)((byte*)self + 76), transferSettings);
	}

	/// <summary>
	/// Every command type keeps its TransferSettings at offset 76. OfflineInstallationParseSettings
	/// fills it through this pointer.
	/// </summary>
	internal unsafe static SYMEDORNet_TransferSettings* ITransferCommandGetTransferSettings(SYMEDORNet_ITransferCommand* self)
	{
		return (SYMEDORNet_TransferSettings*)((byte*)self + 76);
	}

	internal unsafe static void OfflineInstallSetTarget(SYMEDORNet_OfflineInstall* self, SYMEDORNet_TransferTarget* target)
	{
		AssignTransferTarget((SYMEDORNet_TransferTarget*)((byte*)self + 152), target);
	}

	internal unsafe static SYMEDORNet_TransferTarget* OfflineInstallGetTarget(SYMEDORNet_OfflineInstall* self)
	{
		return (SYMEDORNet_TransferTarget*)((byte*)self + 152);
	}

	internal unsafe static SYMEDORNet_ProjectInfoType* ProjectInfoTypeCopyAssign(SYMEDORNet_ProjectInfoType* self, SYMEDORNet_ProjectInfoType* other)
	{
		*(int*)self = *(int*)other;
		return self;
	}

	/// <summary>
	/// GetProjectInfo keeps an int-sized ProjectInfoType at 148 and an OutputType at 152, after the
	/// common command part.
	/// </summary>
	internal unsafe static void GetProjectInfoSetProjectInfoType(SYMEDORNet_GetProjectInfo* self, SYMEDORNet_ProjectInfoType* projectInfoType)
	{
		ProjectInfoTypeAssign((SYMEDORNet_ProjectInfoType*)((byte*)self + 148), projectInfoType);
	}

	internal unsafe static SYMEDORNet_ProjectInfoType* GetProjectInfoGetProjectInfoType(SYMEDORNet_GetProjectInfo* self)
	{
		return (SYMEDORNet_ProjectInfoType*)((byte*)self + 148);
	}

	internal unsafe static void GetProjectInfoSetOutputType(SYMEDORNet_GetProjectInfo* self, SYMEDORNet_OutputType* outputType)
	{
		AssignOutputType((SYMEDORNet_OutputType*)((byte*)self + 152), outputType);
	}

	internal unsafe static SYMEDORNet_OutputType* GetProjectInfoGetOutputType(SYMEDORNet_GetProjectInfo* self)
	{
		return (SYMEDORNet_OutputType*)((byte*)self + 152);
	}

	/// <summary>
	/// transferCommand must have GetProjectInfo's layout, since its offsets 148 and 152 are read as
	/// the info type and the output type.
	/// </summary>
	internal unsafe static void GetProjectInfoSetFrom(SYMEDORNet_GetProjectInfo* self, SYMEDORNet_ITransferCommand* transferCommand)
	{
		AssignTransferCommand((SYMEDORNet_ITransferCommand*)self, transferCommand);
		ProjectInfoTypeAssign((SYMEDORNet_ProjectInfoType*)((byte*)self + 148), (SYMEDORNet_ProjectInfoType*)((byte*)transferCommand + 148));
		AssignOutputType((SYMEDORNet_OutputType*)((byte*)self + 152), (SYMEDORNet_OutputType*)((byte*)transferCommand + 152));
	}

	/// <summary>
	/// A new ProjectInfoType starts with type value 0.
	/// </summary>
	internal unsafe static SYMEDORNet_ProjectInfoType* ProjectInfoTypeConstruct(SYMEDORNet_ProjectInfoType* self)
	{
		*(int*)self = 0;
		return self;
	}

	internal unsafe static void ProjectInfoTypeSetType(SYMEDORNet_ProjectInfoType* self, SYMEDORNet_ProjectInfoType._SYMEDORNet_ProjectInfoTypes type)
	{
		*(int*)self = (int)type;
	}

	internal unsafe static SYMEDORNet_ProjectInfoType._SYMEDORNet_ProjectInfoTypes ProjectInfoTypeGetType(SYMEDORNet_ProjectInfoType* self)
	{
		return (SYMEDORNet_ProjectInfoType._SYMEDORNet_ProjectInfoTypes)(*(int*)self);
	}

	internal unsafe static void ProjectInfoTypeAssign(SYMEDORNet_ProjectInfoType* self, SYMEDORNet_ProjectInfoType* projectInfoType)
	{
		*(int*)self = *(int*)projectInfoType;
	}

	/// <summary>
	/// SelectDisk consists of two strings, at 0 and 24.
	/// </summary>
	internal unsafe static SYMEDORNet_SelectDisk* SelectDiskCopyAssign(SYMEDORNet_SelectDisk* self, SYMEDORNet_SelectDisk* other)
	{
		StringAssign((std.NativeString*)self, (std.NativeString*)other);
		StringAssign((std.NativeString*)((byte*)self + 24), (std.NativeString*)((byte*)other + 24));
		return self;
	}

	internal unsafe static void StorageDeviceSetNumber(SYMEDORNet_StorageDevice* self, int number)
	{
		*(int*)self = number;
	}

	internal unsafe static int StorageDeviceGetNumber(SYMEDORNet_StorageDevice* self)
	{
		return *(int*)self;
	}

	/// <summary>
	/// Stores the 64-bit size and then calls UpdateStorageDeviceSizeText. Writing offset 8 directly
	/// would skip that update.
	/// </summary>
	internal unsafe static void StorageDeviceSetSize(SYMEDORNet_StorageDevice* self, ulong size)
	{
		*(long*)((byte*)self + 8) = (long)size;
		UpdateStorageDeviceSizeText(self);
	}

	internal unsafe static ulong StorageDeviceGetSize(SYMEDORNet_StorageDevice* self)
	{
		return (ulong)(*(long*)((byte*)self + 8));
	}

	internal unsafe static void TargetIdentificationSetType(SYMEDORNet_TargetIdentification* self, SYMEDORNet_TargetIdentification._SYMEDORNet_TargetIDType type)
	{
		*(int*)self = (int)type;
	}

	internal unsafe static SYMEDORNet_TargetIdentification._SYMEDORNet_TargetIDType TargetIdentificationGetType(SYMEDORNet_TargetIdentification* self)
	{
		return (SYMEDORNet_TargetIdentification._SYMEDORNet_TargetIDType)(*(int*)self);
	}

	internal unsafe static void TransferTargetSetTargetType(SYMEDORNet_TransferTarget* self, SYMEDORNet_TransferTarget._TargetType targetType)
	{
		*(int*)self = (int)targetType;
	}

	internal unsafe static SYMEDORNet_TransferTarget._TargetType TransferTargetGetTargetType(SYMEDORNet_TransferTarget* self)
	{
		return (SYMEDORNet_TransferTarget._TargetType)(*(int*)self);
	}

	/// <summary>
	/// Sets the target-type int to 0 before copying the device into the embedded StorageDevice at
	/// 8.
	/// </summary>
	internal unsafe static void TransferTargetSetStorageDevice(SYMEDORNet_TransferTarget* self, SYMEDORNet_StorageDevice* storageDevice)
	{
		*(int*)self = 0;
		AssignStorageDevice((SYMEDORNet_StorageDevice*)((byte*)self + 8), storageDevice);
	}

	internal unsafe static SYMEDORNet_StorageDevice* TransferTargetGetStorageDevice(SYMEDORNet_TransferTarget* self)
	{
		return (SYMEDORNet_StorageDevice*)((byte*)self + 8);
	}

	/// <summary>
	/// These 64-bit fields are the ones ProjectPropertiesNativeCopyAssign copies as plain values at
	/// 192 and 200.
	/// </summary>
	internal unsafe static void ProjectPropertiesNativeSetUserPartitionSize(SYMEDORNet_ProjectPropertiesNative* self, ulong userPartitionSize)
	{
		*(long*)((byte*)self + 192) = (long)userPartitionSize;
	}

	internal unsafe static ulong ProjectPropertiesNativeGetUserPartitionSize(SYMEDORNet_ProjectPropertiesNative* self)
	{
		return (ulong)(*(long*)((byte*)self + 192));
	}

	internal unsafe static void ProjectPropertiesNativeSetLoggerModulesSize(SYMEDORNet_ProjectPropertiesNative* self, ulong loggerModulesSize)
	{
		*(long*)((byte*)self + 200) = (long)loggerModulesSize;
	}

	internal unsafe static ulong ProjectPropertiesNativeGetLoggerModulesSize(SYMEDORNet_ProjectPropertiesNative* self)
	{
		return (ulong)(*(long*)((byte*)self + 200));
	}

	/// <summary>
	/// Reads the char pointer stored at _from_object. A null pointer gives a null managed string.
	/// Otherwise the bytes up to the terminator go to MarshalToString.
	/// </summary>
	internal unsafe static string MarshalAsString(sbyte** _from_object)
	{
		sbyte* start = (sbyte*)(*(int*)_from_object);
		if (start != null)
		{
			sbyte* end = start;
			while (*end != 0)
			{
				end += 1 / 1;
			}
			return MarshalToString(start, (uint)(end - start));
		}
		return null;
	}

	/// <summary>
	/// The array address itself is the start of the text. A null array gives null.
	/// </summary>
	internal unsafe static string MarshalAsString(NativeArrays.ConstCharArray* _from_object)
	{
		if (_from_object != null)
		{
			sbyte* start = (sbyte*)_from_object;
			sbyte* end = start;
			while (*end != 0)
			{
				end += 1 / 1;
			}
			return MarshalToString(start, (uint)(end - start));
		}
		return null;
	}

	/// <summary>
	/// Unlike TransferSettingsCopyAssign, this copies only one string (20) and one trailing byte
	/// (68). The string at 44 and the byte at 69 in self keep their current values.
	/// </summary>
	internal unsafe static void TransferSettingsSet(SYMEDORNet_TransferSettings* self, SYMEDORNet_TransferSettings* transferSettings)
	{
		*(sbyte*)self = *(sbyte*)transferSettings;
		*(sbyte*)((byte*)self + 1) = *(sbyte*)((byte*)transferSettings + 1);
		*(sbyte*)((byte*)self + 2) = *(sbyte*)((byte*)transferSettings + 2);
		*(sbyte*)((byte*)self + 3) = *(sbyte*)((byte*)transferSettings + 3);
		*(sbyte*)((byte*)self + 4) = *(sbyte*)((byte*)transferSettings + 4);
		*(int*)((byte*)self + 8) = *(int*)((byte*)transferSettings + 8);
		*(int*)((byte*)self + 12) = *(int*)((byte*)transferSettings + 12);
		*(sbyte*)((byte*)self + 16) = *(sbyte*)((byte*)transferSettings + 16);
		*(sbyte*)((byte*)self + 17) = *(sbyte*)((byte*)transferSettings + 17);
		StringAssign((std.NativeString*)((byte*)self + 20), (std.NativeString*)((byte*)transferSettings + 20));
		*(sbyte*)((byte*)self + 68) = *(sbyte*)((byte*)transferSettings + 68);
	}

	/// <summary>
	/// The end iterator is the data pointer plus the size at +16, so it points at the terminator.
	/// </summary>
	internal unsafe static std.NativeStringIterator* StringEnd(std.NativeString* self, std.NativeStringIterator* result)
	{
		sbyte* data = StringValGetMutablePtr((std.NativeStringVal*)self);
		*(int*)result = *(int*)((byte*)self + 16) + (int)data;
		return result;
	}

	/// <summary>
	/// Returns the byte index of the first match at or after _Start_at, or uint.MaxValue if there
	/// is none. Example: haystack 10, needle 3, start 8 fails, because 8 &gt; 10 − 3 = 7.
	/// </summary>
	internal unsafe static uint StringFind(sbyte* _Haystack, uint _Hay_size, uint _Start_at, sbyte* _Needle, uint _Needle_size)
	{
		// The first test makes sure _Hay_size − _Needle_size cannot wrap below zero before it is
		// compared.
		if (_Needle_size > _Hay_size || _Start_at > _Hay_size - _Needle_size)
		{
			return uint.MaxValue;
		}
		// An empty needle matches at the start position without searching.
		if (_Needle_size == 0)
		{
			return _Start_at;
		}
		sbyte* end = _Haystack + _Hay_size;
		// __std_search_1 returns the end pointer when nothing matches. Any other result is turned
		// into an offset from the start of the haystack.
		sbyte* found = (sbyte*)__std_search_1(_Haystack + _Start_at, end, _Needle, _Needle_size);
		if (found != end)
		{
			return (uint)(found - _Haystack);
		}
		return uint.MaxValue;
	}

	/// <summary>
	/// Only the character pointer is stored. The string container argument is ignored.
	/// </summary>
	internal unsafe static std.NativeStringConstIterator* StringConstIteratorConstruct(std.NativeStringConstIterator* self, sbyte* _Parg, std._Container_base0* _Pstring)
	{
		*(int*)self = (int)_Parg;
		return self;
	}

	/// <summary>
	/// Raised when cleanup fails after a load failure. It carries both the original and the cleanup
	/// exception.
	/// </summary>
	internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
	{
		throw new CrtImplementationDetails.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static void ThrowModuleLoadException(string errorMessage)
	{
		throw new CrtImplementationDetails.ModuleLoadException(errorMessage);
	}

	internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
	{
		throw new CrtImplementationDetails.ModuleLoadException(errorMessage, innerException);
	}

	internal static void RegisterModuleUninitializer(EventHandler handler)
	{
		CrtImplementationDetails.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	/// <summary>
	/// Builds a Guid from the native 16-byte layout: a 4-byte value, two 2-byte values, then eight
	/// single bytes read in order.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static Guid ToGuid(_GUID* guid)
	{
		return new Guid((uint)(*(int*)guid), *(ushort*)((byte*)guid + 4), *(ushort*)((byte*)guid + 6), *((byte*)guid + 8), *((byte*)guid + 9), *((byte*)guid + 10), *((byte*)guid + 11), *((byte*)guid + 12), *((byte*)guid + 13), *((byte*)guid + 14), *((byte*)guid + 15));
	}

	/// <summary>
	/// Returns true only when the stored native DLL entry reason is neither 0 nor 1.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool __scrt_is_safe_for_managed_code()
	{
		uint reason = __scrt_native_dllmain_reason;
		if (reason != 0 && reason != 1)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Keeps a boxed integer alive and returns 0. It has no other effect.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static int EmptyDomainCallback(void* cookie)
	{
		GC.KeepAlive(2147483647);
		return 0;
	}

	/// <summary>
	/// True when per-appdomain setup is needed and not yet entered. Also true when per-process
	/// setup is needed, not yet entered, and native startup is still uninitialized.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	[SecuritySafeCritical]
	internal unsafe static bool NeedsInitialization()
	{
		int result;
		if ((NeedsPerAppDomainInit() && !perAppDomainEntered) || (NeedsPerProcessInit() && !perProcessEntered && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsVtablesInitialized()
	{
		return vtablesInitialized;
	}

	/// <summary>
	/// The Reset functions put startup bookkeeping back to zero or NotStarted, so a later start
	/// begins from a clean state.
	/// </summary>
	internal static void ResetInitialized()
	{
		initialized = 0;
	}

	internal static void ResetUninitialized()
	{
		uninitialized = 0;
	}

	internal static void ResetIsDefaultDomain()
	{
		isDefaultDomain = false;
	}

	internal static void ResetPerAppDomainProgress()
	{
		perAppDomainProgress = CrtImplementationDetails.Progress.NotStarted;
	}

	internal static void ResetPerProcessProgress()
	{
		perProcessProgress = CrtImplementationDetails.Progress.NotStarted;
	}

	internal static void ResetVtablesProgress()
	{
		vtablesProgress = CrtImplementationDetails.Progress.NotStarted;
	}

	internal unsafe static void ResetNativeProgress()
	{
		nativeProgress = CrtImplementationDetails.Progress.NotStarted;
	}

	/// <summary>
	/// Each setup step first stores its own failure message in the LanguageSupport string root. If
	/// the step then throws, LanguageSupportInitialize reports that message.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static void InitializeDefaultAppDomainStep(CrtImplementationDetails.LanguageSupport* self)
	{
		SetGcRootString((GcRootString*)self, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		InitializeDefaultAppDomain();
	}

	/// <summary>
	/// After this step, DomainUnload runs when the module uninitializer fires.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void RegisterUnloadEvents(CrtImplementationDetails.LanguageSupport* self)
	{
		SetGcRootString((GcRootString*)self, "The C++ module failed to load during registration for the unload events.\n");
		RegisterModuleUninitializer(DomainUnload);
	}

	[SecurityCritical]
	internal static void AppExitCallback()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Runs the exit callbacks and clears the per-appdomain flag. If native startup was entered, it
	/// also runs _cexit and returns native startup to uninitialized. The per-process flag is
	/// cleared last.
	/// </summary>
	[SecurityCritical]
	internal unsafe static int DefaultDomainExitCallback(void* cookie)
	{
		_exit_callback();
		perAppDomainEntered = false;
		if (nativeStartupEntered)
		{
			_cexit();
			__scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
			nativeStartupEntered = false;
		}
		perProcessEntered = false;
		return 0;
	}

	/// <summary>
	/// Only the first unload event after initialization does work. Interlocked.Exchange returns the
	/// old value of uninitialized, so later or concurrent calls see 1 and stop.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	[SecurityCritical]
	internal static void DomainUnload(object A_0, EventArgs A_1)
	{
		if (0 != initialized && 0 == Interlocked.Exchange(ref uninitialized, 1))
		{
			// The appdomain count is decremented before the exit callbacks. Only the call that
			// brings it to 0 also uninitializes the default domain.
			bool lastDomain = Interlocked.Decrement(ref appDomainCount) == 0;
			AppExitCallback();
			if (lastDomain)
			{
				UninitializeDefaultDomain();
			}
		}
	}

	/// <summary>
	/// Undoes the count taken in LanguageSupportInitialize after a failed load. A failure here is
	/// rethrown together with the original exception, so neither is lost.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void Cleanup(CrtImplementationDetails.LanguageSupport* self, Exception innerException)
	{
		try
		{
			bool lastDomain = Interlocked.Decrement(ref appDomainCount) == 0;
			AppExitCallback();
			if (lastDomain)
			{
				UninitializeDefaultDomain();
			}
		}
		catch (Exception nestedException)
		{
			ThrowNestedModuleLoadException(innerException, nestedException);
		}
	}

	/// <summary>
	/// Allocates the GCHandle that holds the current failure message. LanguageSupportDestroy frees
	/// it.
	/// </summary>
	[SecurityCritical]
	internal unsafe static CrtImplementationDetails.LanguageSupport* LanguageSupportConstruct(CrtImplementationDetails.LanguageSupport* self)
	{
		AllocGcRootString((GcRootString*)self);
		return self;
	}

	[SecurityCritical]
	internal unsafe static void LanguageSupportDestroy(CrtImplementationDetails.LanguageSupport* self)
	{
		FreeGcRootString((GcRootString*)self);
	}

	/// <summary>
	/// Initializes language support and turns any failure into a ModuleLoadException carrying the
	/// message of the step that failed.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	internal unsafe static void LanguageSupportInitialize(CrtImplementationDetails.LanguageSupport* self)
	{
		bool counted = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetGcRootString((GcRootString*)self, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			// The increment sits in the finally of an empty try inside a constrained region. The
			// count and the counted flag are therefore updated together, and the catch knows
			// whether Cleanup must undo the count.
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref appDomainCount);
				counted = true;
			}
			InitializeLanguageSupportCore(self);
		}
		catch (Exception ex)
		{
			if (counted)
			{
				Cleanup(self, ex);
			}
			// The message is read from the root after Cleanup, so it names the last step that
			// started.
			ThrowModuleLoadException(GetGcRootString((GcRootString*)self), ex);
		}
	}

	/// <summary>
	/// GcRootString uses the same handle-in-an-int pattern as the other GC roots, with a string as
	/// the target.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static string GetGcRootString(GcRootString* self)
	{
		return (string)((GCHandle)new IntPtr(*(int*)self)).Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static GcRootString* SetGcRootString(GcRootString* self, string value)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
		handle.Target = value;
		return self;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeGcRootString(GcRootString* self)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
		handle.Free();
		*(int*)self = 0;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static GcRootString* AllocGcRootString(GcRootString* self)
	{
		*(int*)self = (int)((IntPtr)GCHandle.Alloc(null)).ToPointer();
		return self;
	}

	/// <summary>
	/// Reads the exception record pointer at offset 0 and the context at offset 4. If the record's
	/// code differs from the fixed value, it returns 0 without acting. Otherwise it publishes both
	/// as the current exception and calls terminate.
	/// </summary>
	[SecurityCritical]
	[SecurityPermission(SecurityAction.Assert, UnmanagedCode = true)]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static int ExceptionTerminateFilter(_EXCEPTION_POINTERS* pExPtrs)
	{
		EHExceptionRecord* record = (EHExceptionRecord*)(*(int*)pExPtrs);
		if (*(int*)record != -529697949)
		{
			return 0;
		}
		*(int*)__current_exception() = (int)record;
		int context = *(int*)((byte*)pExPtrs + 4);
		*(int*)__current_exception_context() = context;
		terminate();
		return 0;
	}

	/// <summary>
	/// Returns the lock's GCHandle boxed as a ValueType, or null when no handle has been stored.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ValueType GetLockHandle()
	{
		if (lockHandle != null)
		{
			return (ValueType)GCHandle.FromIntPtr(new IntPtr(lockHandle));
		}
		return null;
	}

	/// <summary>
	/// Clears the stored handle first, so SetLockObject starts without an old handle.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void InitializeLock(object value)
	{
		lockHandle = null;
		SetLockObject(value);
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsLockInitialized()
	{
		int result;
		if (GetLockObject() == null)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// Creates the lock object on the first reference and restarts the count at 0, then adds this
	/// caller's reference. Example: first call creates the lock and leaves the count at 1.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void AddLockRef()
	{
		if (!IsLockInitialized())
		{
			InitializeLock(new object());
			lockRefCount = 0;
		}
		lockRefCount += 1;
	}

	/// <summary>
	/// When the count reaches 0 the lock object is destroyed, and a later AddLockRef creates a new
	/// one.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void RemoveLockRef()
	{
		lockRefCount--;
		if (lockRefCount == 0)
		{
			DestroyLockObject();
		}
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void EnterLock()
	{
		Monitor.Enter(GetLockObject());
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ExitLock()
	{
		Monitor.Exit(GetLockObject());
	}

	/// <summary>
	/// Enters only when a lock object exists. Returns whether it did, so callers can skip work when
	/// no lock is set up.
	/// </summary>
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	[DebuggerStepThrough]
	internal static bool TryEnterLock()
	{
		bool result = false;
		if (IsLockInitialized())
		{
			EnterLock();
			result = true;
		}
		return result;
	}

	/// <summary>
	/// The exit counterpart of TryEnterLock. It also checks only that a lock exists, not that this
	/// thread holds it.
	/// </summary>
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	[DebuggerStepThrough]
	internal static bool TryExitLock()
	{
		bool result = false;
		if (IsLockInitialized())
		{
			ExitLock();
			result = true;
		}
		return result;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool InitLockAndCheck()
	{
		AddLockRef();
		return IsLockInitialized();
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void ReleaseLockRef()
	{
		RemoveLockRef();
	}

	/// <summary>
	/// Adds func to an encoded exit table and returns 0. It returns −1 when func is null, when no
	/// lock exists, or when memory cannot be found. The table pointers are decoded, used and
	/// encoded again while the lock is held.
	/// </summary>
	[SecurityCritical]
	internal unsafe static int _atexit_helper(delegate*<void> func, uint* __pexit_list_size, delegate*<void>** __ponexitend_e, delegate*<void>** __ponexitbegin_e)
	{
		delegate*<void> registered = null;
		if (func == null)
		{
			return -1;
		}
		if (TryEnterLock())
		{
			try
			{
				try
				{
					delegate*<void>* begin = (delegate*<void>*)DecodePointer((void*)(*(int*)__ponexitbegin_e));
					delegate*<void>* end = (delegate*<void>*)DecodePointer((void*)(*(int*)__ponexitend_e));
					// used is in bytes. Shifting right by 2 gives the number of 4-byte entries
					// already stored.
					int used = (int)((byte*)end - (byte*)begin);
					// True when the entry count has reached the capacity in *__pexit_list_size.
					// Example: capacity 32 with 32 entries gives 31 < 32, so the table grows.
					if ((uint)(*(int*)__pexit_list_size - 1) < (uint)used >> 2)
					{
						try
						{
							uint size = (uint)(*(int*)__pexit_list_size * 4);
							// Grows by the current byte size, capped at 2048 bytes, and raises the
							// capacity to match. Example: 32 entries are 128 bytes, reallocated to
							// 256 bytes with capacity 64. At 600 entries, 2400 + 2048 = 4448
							// bytes, which is 1112 entries.
							uint grow = (size >= 2048u) ? 2048u : size;
							IntPtr newBlock = Marshal.ReAllocHGlobal(new IntPtr((void*)begin), new IntPtr((int)(size + grow)));
							end = (delegate*<void>*)((byte*)newBlock.ToPointer() + used);
							begin = (delegate*<void>*)newBlock.ToPointer();
							uint count = (uint)(*(int*)__pexit_list_size);
							uint extra = (512u >= count) ? count : 512u;
							*(int*)__pexit_list_size = (int)(count + extra);
						}
						catch (OutOfMemoryException)
						{
							// If the larger growth runs out of memory, it retries with room for
							// only four more entries, then rebuilds end from its offset in the
							// moved block.
							IntPtr newBlock = Marshal.ReAllocHGlobal(new IntPtr((void*)begin), new IntPtr(*(int*)__pexit_list_size * 4 + 16));
							end = (delegate*<void>*)((nint)newBlock.ToPointer() - (nint)begin + (nint)end);
							begin = (delegate*<void>*)newBlock.ToPointer();
							*(int*)__pexit_list_size = *(int*)__pexit_list_size + 4;
						}
					}
					*(int*)end = (int)(void*)func;
					end = (delegate*<void>*)((byte*)end + 4);
					// Recording func marks success. If an OutOfMemoryException escapes the retry,
					// this line is skipped and the function returns −1.
					registered = func;
					*(int*)__ponexitbegin_e = (int)EncodePointer((void*)begin);
					*(int*)__ponexitend_e = (int)EncodePointer((void*)end);
				}
				catch (OutOfMemoryException)
				{
				}
			}
			finally
			{
				// The lock is released on every path, including when an exception is being thrown.
				TryExitLock();
			}
			if (registered != null)
			{
				return 0;
			}
		}
		return -1;
	}

	/// <summary>
	/// Sets up an empty exit table of 128 bytes, which is 32 four-byte entries, with begin and end
	/// both at the start. It returns 1 only when a lock exists afterward.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static int _initatexit_m()
	{
		int result = 0;
		if (InitLockAndCheck())
		{
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			onExitBeginM = (delegate*<void>*)EncodePointer((void*)intPtr);
			onExitEndM = onExitBeginM;
			exitListSizeM = 32u;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Same setup for the per-appdomain table. It returns 1 even when no lock could be set up, in
	/// which case the table fields are not touched.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static int _initatexit_app_domain()
	{
		if (InitLockAndCheck())
		{
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			__onexitbegin_app_domain = (delegate*<void>*)EncodePointer((void*)intPtr);
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// Treats the pointer value as a metadata method token, resolves it in this module, and returns
	/// the method's native entry point.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
	{
		return (delegate*<void*>)GetThisModuleHandle().ResolveMethodHandle((int)(void*)methodToken).GetFunctionPointer().ToPointer();
	}
}

/*
 * Stand-in for Windows' wintrust.dll, which does not exist here. It exports only
 * WinVerifyTrust, the call VALVINOR.AS.Base.Guard makes, and answers every file with
 * TRUST_E_NOSIGNATURE: nothing is ever trusted, so the signature check stays in force.
 * Built into libwintrust.so beside the Guard assembly, where Mono looks for wintrust.dll.
 */
#define TRUST_E_NOSIGNATURE 0x800B0100u

unsigned int WinVerifyTrust(void *hwnd, void *action, void *data)
{
    (void)hwnd;
    (void)action;
    (void)data;
    return TRUST_E_NOSIGNATURE;
}

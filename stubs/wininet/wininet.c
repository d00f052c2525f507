/* Stand-in for the Windows library wininet.dll, which this machine does not have: it has no internet connection (only localhost), so InternetGetConnectedState reports offline. */

#define INTERNET_CONNECTION_OFFLINE 0x20

/* BOOL InternetGetConnectedState(LPDWORD lpdwFlags, DWORD dwReserved) */
int InternetGetConnectedState(int *lpdwFlags, int dwReserved)
{
    (void)dwReserved;
    if (lpdwFlags)
    {
        *lpdwFlags = INTERNET_CONNECTION_OFFLINE;
    }
    return 0;
}

namespace Imapi.Net.Interop
{
    /// <summary>
    /// Result codes that the exceptions read by name.
    /// </summary>
    internal enum Win32Error
    {
        IMAPI_E_INITIALIZE_ENDWRITE = unchecked((int)0x80040216),
        E_OUTOFMEMORY = unchecked((int)0x8007000E)
    }
}

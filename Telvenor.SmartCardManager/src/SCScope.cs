namespace Telvenor.SmartCardManager
{
    /// <summary>
    /// Scope of a PC/SC resource-manager context (SCARD_SCOPE_* of winscard / pcsc-lite).
    /// </summary>
    public enum SCScope
    {
        SCARD_SCOPE_USER,
        SCARD_SCOPE_TERMINAL,
        SCARD_SCOPE_SYSTEM
    }
}

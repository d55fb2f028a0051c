/*
 * Exposes the configuration-wipe flag under an uninstallation name by reading and writing
 * DorroVik.UserConfigurations.Wipe directly.
 */
namespace LansaRa
{
    internal static class UninstallationUserConfigurations
    {
        internal static bool RemoveConfigurations { get => DorroVik.UserConfigurations.Wipe; set => DorroVik.UserConfigurations.Wipe = value; }
    }
}

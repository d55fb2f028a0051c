/*
 * Outcomes that a prerequisite installation can report to the wizard pages.
 */
namespace DorroVik
{
    public enum OptInstallationResult
    {
        Success,
        SuccessRestartNeeded,
        Failed,
        Unavailable
    }
}

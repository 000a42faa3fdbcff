/*
 * Three reasons for validating input: saving request files, or opening activation.
 */
namespace Tc3LicReqGenLite.Enums
{
    public enum ValidateInputReason
    {
        SaveRequestFile,
        SaveVolumeRequestFile,
        OpenDlg_ActivateResponse
    }
}

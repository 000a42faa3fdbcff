namespace Tc3LicReqGenLite.Enums
{
    // index of the icon in the image list of the log view
    public enum LogMessageIcon
    {
        Error,
        Warning,
        Info
    }
}

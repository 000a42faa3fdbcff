/*
 * Kinds of action a license event can carry; the activation dialog sends ActivateLicenses.
 */
namespace Tc3LicReqGenLite.Enums
{
    public enum ResponseAction
    {
        RequestFileSave,
        ActivateLicenses,
        Message
    }
}

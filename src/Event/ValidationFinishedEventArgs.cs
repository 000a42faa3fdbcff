/*
 * Empty event data that Tc3LicenseManager raises when a validation run ends.
 */
using System;

namespace Tc3LicReqGenLite.Event
{
    public class ValidationFinishedEventArgs : EventArgs
    {
    }
}

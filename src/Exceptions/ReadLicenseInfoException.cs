/*
 * Exception with a fixed message for failed reading of license information.
 */
using System;

namespace Tc3LicReqGenLite.Exceptions
{
    public class ReadLicenseInfoException : Exception
    {
        public ReadLicenseInfoException()
            : base("Reading license information failed!")
        {
        }
    }
}

/*
 * Holds a message string and a LogMessageIcon as EventArgs, in the same shape as MessageEventArgs.
 * The constructor stores both values unchecked, and the setters let either one be replaced
 * afterwards.
 */
using System;
using Tc3LicReqGenLite.Enums;

namespace Tc3LicReqGenLite.Event
{
    public class Tc3LicenseManagerMessageEventArgs : EventArgs
    {
        private string message;

        private LogMessageIcon icon;

        public Tc3LicenseManagerMessageEventArgs(string message, LogMessageIcon icon)
        {
            this.message = message;
            this.icon = icon;
        }

        public string Message
        {
            get
            {
                return this.message;
            }
            set
            {
                this.message = value;
            }
        }

        public LogMessageIcon Icon
        {
            get
            {
                return this.icon;
            }
            set
            {
                this.icon = value;
            }
        }
    }
}

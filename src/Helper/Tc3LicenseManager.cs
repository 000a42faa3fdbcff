/*
 * Restarts the TwinCAT3 runtime through the ADS system service port and waits up to 30 seconds for
 * run mode. It then asks the license server port for the state of every License node in the given
 * response XML documents, all on one background thread. RestartValidation starts the thread, and
 * Validate runs the restart and then the validation in that order. ValidationFinished is raised at
 * the end after success or a caught error, but not after Abort. Results go out only through the
 * Message event, which is raised on the worker thread, so its handlers run off the UI thread.
 */
using System;
using System.Threading;
using System.Xml;
using Tc3LicReqGenLite.Enums;
using Tc3LicReqGenLite.Event;

namespace Tc3LicReqGenLite.Helper
{
    // restarts TwinCAT3 and validates the licenses of response files on a thread of its own
    public class Tc3LicenseManager
    {
        // ADS states of the system service
        private const ushort ADSSTATE_RESET = 2;
        private const ushort ADSSTATE_RUN = 5;

        // license state of a valid license
        private const uint LICENSESTATE_VALID = 1;

        // wait for run mode after restart
        private const int RUNMODE_TIMEOUT = 30000;
        /// <summary>
        /// With 30000 ms and 250 ms, the wait loop below polls at most 120 times and sleeps before
        /// each poll.
        /// </summary>
        private const int RUNMODE_POLLINTERVAL = 250;

        /// <summary>
        /// Only the most recent thread is kept: another RestartValidation call replaces this
        /// reference, and Abort then reaches only the newest thread.
        /// </summary>
        private Thread validationThread;

        public delegate void MessageDelegate(object sender, Tc3LicenseManagerMessageEventArgs e);
        public delegate void ValidationFinishedDelegate(object sender, ValidationFinishedEventArgs e);

        public event MessageDelegate Message;
        public event ValidationFinishedDelegate ValidationFinished;

        public void RestartValidation(XmlDocument[] responseFiles)
        {
            validationThread = new Thread(() => Validate(responseFiles));
            // A background thread does not keep the process alive once the application exits.
            validationThread.IsBackground = true;
            validationThread.Start();
        }

        // end a running validation
        public void Abort()
        {
            if (validationThread != null && validationThread.IsAlive)
            {
                // Abort raises ThreadAbortException in Validate, and Join blocks the caller until
                // the thread has unwound, including the finally blocks that close the ADS port.
                validationThread.Abort();
                validationThread.Join();
            }
        }

        /// <summary>
        /// RestartTwinCAT returns normally on a timeout, so the licenses are still queried after
        /// the warning; only an exception, such as an ADS error on the reset request, skips
        /// validation.
        /// </summary>
        private void Validate(XmlDocument[] responseFiles)
        {
            try
            {
                RestartTwinCAT();
                ValidateLicenses(responseFiles);
            }
            catch (ThreadAbortException)
            {
                // aborted: no more messages
            }
            catch (Exception ex)
            {
                OnMessage("License validation failed! Exception: \"" + ex.Message + "\"", LogMessageIcon.Error);
            }

            // Not reached after Abort: the runtime rethrows ThreadAbortException at the end of its
            // catch block, so this event follows only normal completion or a caught error.
            if (ValidationFinished != null)
            {
                ValidationFinished(this, new ValidationFinishedEventArgs());
            }
        }

        // restart TwinCAT3 through the system service and wait for run mode
        private void RestartTwinCAT()
        {
            // Each step opens a port and closes it in its own finally block, so the port is
            // released after errors and aborts too.
            SystemInfo.AmsAddr addr = SystemInfo.OpenPort(SystemInfo.AMSPORT_SYSTEMSERVICE);

            try
            {
                // Requests ADS state reset with device state 0 and no data; a nonzero return is an
                // ADS error code, and the exception it causes ends the whole run in Validate's
                // catch.
                int err = SystemInfo.AdsSyncWriteControlReq(ref addr, ADSSTATE_RESET, 0, 0, null);
                if (err != 0)
                {
                    throw new Exception(string.Format("TwinCAT3 system restart failed! ADS error: {0}", err));
                }

                OnMessage("TwinCAT3 system restart requested.", LogMessageIcon.Info);

                // Each pass sleeps first, so the first state read comes 250 ms after the request;
                // a failed read, or any state other than run, just keeps the loop waiting.
                for (int waited = 0; waited < RUNMODE_TIMEOUT; waited += RUNMODE_POLLINTERVAL)
                {
                    Thread.Sleep(RUNMODE_POLLINTERVAL);

                    ushort adsState;
                    ushort deviceState;

                    if (SystemInfo.AdsSyncReadStateReq(ref addr, out adsState, out deviceState) == 0 && adsState == ADSSTATE_RUN)
                    {
                        OnMessage("TwinCAT3 system is in run mode.", LogMessageIcon.Info);
                        return;
                    }
                }

                // 30000 / 1000 gives the 30 seconds shown in the warning.
                OnMessage(string.Format("TwinCAT3 system is not in run mode after {0} seconds.", RUNMODE_TIMEOUT / 1000), LogMessageIcon.Warning);
            }
            finally
            {
                SystemInfo.AdsPortClose();
            }
        }

        // ask the license server the state of each license of the response files
        private void ValidateLicenses(XmlDocument[] responseFiles)
        {
            SystemInfo.AmsAddr addr = SystemInfo.OpenPort(SystemInfo.AMSPORT_LICENSESERVER);

            try
            {
                foreach (XmlDocument responseFile in responseFiles)
                {
                    // The XPath starts at the document node, so it finds only License elements
                    // under a root TcLicenseInfo; a document without them adds no lines.
                    foreach (XmlNode license in responseFile.SelectNodes("TcLicenseInfo/LicenseInfo/License"))
                    {
                        // LicenseId must be present and hold GUID text; otherwise the exception
                        // ends the checks of all remaining licenses and is logged by Validate.
                        XmlNode licenseId = license.SelectSingleNode("LicenseId");
                        XmlNode name = license.SelectSingleNode("Name");
                        XmlNode orderNo = license.SelectSingleNode("OrderNo");

                        byte[] state = new byte[4];
                        // Sends the 16 bytes of the GUID as write data and reads 4 bytes of state
                        // back into the buffer.
                        int err = SystemInfo.AdsSyncReadWriteReq(ref addr, SystemInfo.ADSIGRP_LICENSE_STATE, 0, (uint)state.Length, state,
                                                                 16, new Guid(licenseId.InnerText).ToByteArray());

                        // A missing Name falls back to the license id and a missing OrderNo to
                        // "-", e.g. License "{id}" (-).
                        string text = string.Format("License \"{0}\" ({1})", name != null ? name.InnerText : licenseId.InnerText, orderNo != null ? orderNo.InnerText : "-");

                        // The state is read as a UInt32 in machine byte order, and only the value
                        // 1 counts as valid; an ADS error is reported the same way as an invalid
                        // license.
                        if (err == 0 && BitConverter.ToUInt32(state, 0) == LICENSESTATE_VALID)
                            OnMessage(text + " is valid.", LogMessageIcon.Info);
                        else
                            OnMessage(text + " is not valid!", LogMessageIcon.Error);
                    }
                }
            }
            finally
            {
                SystemInfo.AdsPortClose();
            }
        }

        /// <summary>
        /// Skips raising the event when Message has no subscribers.
        /// </summary>
        private void OnMessage(string message, LogMessageIcon icon)
        {
            if (Message != null)
            {
                Message(this, new Tc3LicenseManagerMessageEventArgs(message, icon));
            }
        }
    }
}

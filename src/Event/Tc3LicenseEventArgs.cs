/*
 * Defines plain data holders for license-related notifications. Tc3LicenseEventArgs pairs a sender
 * and a ResponseAction with an untyped Info payload. The other classes each wrap the values of one
 * kind of operation: response documents, saved request or response files, a platform id, a volume
 * number or a message. No class validates its input: constructors store what they receive and
 * every property has a public setter.
 */
using System.Xml;
using Tc3LicReqGenLite.Enums;

namespace Tc3LicReqGenLite.Event
{
    /// <summary>
    /// Unlike the message argument classes, this one does not derive from EventArgs. Info is typed
    /// as object and may be null, so a receiver must check or cast it to the holder type it
    /// expects.
    /// </summary>
    public class Tc3LicenseEventArgs
    {
        private object sender;

        private ResponseAction responseAction;

        private object info;

        public Tc3LicenseEventArgs(object sender, ResponseAction responseAction, object info)
        {
            this.sender = sender;
            this.info = info;
            this.responseAction = responseAction;
        }

        public object Sender
        {
            get
            {
                return sender;
            }
            set
            {
                sender = value;
            }
        }

        public ResponseAction ResponseAction
        {
            get
            {
                return responseAction;
            }
            set
            {
                responseAction = value;
            }
        }

        public object Info
        {
            get
            {
                return info;
            }
            set
            {
                info = value;
            }
        }
    }

    public class LicenseActivationInfo
    {
        /// <summary>
        /// The array reference is stored as given, not copied, so later changes to the caller's
        /// array show through ResponseFiles; null is accepted.
        /// </summary>
        private XmlDocument[] responseFiles;

        public LicenseActivationInfo(XmlDocument[] responseFiles)
        {
            this.responseFiles = responseFiles;
        }

        public XmlDocument[] ResponseFiles
        {
            get
            {
                return responseFiles;
            }
            set
            {
                responseFiles = value;
            }
        }
    }

    /// <summary>
    /// Groups one response file, given as a name and raw bytes, with sets of restored file names
    /// and restored file contents. The two restored arrays are stored separately, and nothing
    /// checks that their lengths agree.
    /// </summary>
    public class ResponseFileSaveInfo
    {
        private string responseFileName;
        private byte[] responseFile;
        private string[] restoredResponseFileNames;
        /// <summary>
        /// Jagged array: each element is the byte content of one restored file, and each inner
        /// array may have its own length.
        /// </summary>
        private byte[][] restoredResponseFiles;

        public ResponseFileSaveInfo(string responseFileName, byte[] responseFile, string[] restoredResponseFileNames, byte[][] restoredResponseFiles)
        {
            this.responseFileName = responseFileName;
            this.responseFile = responseFile;
            this.restoredResponseFileNames = restoredResponseFileNames;
            this.restoredResponseFiles = restoredResponseFiles;
        }

        public string ResponseFileName
        {
            get
            {
                return responseFileName;
            }
            set
            {
                responseFileName = value;
            }
        }

        public byte[] ResponseFile
        {
            get
            {
                return responseFile;
            }
            set
            {
                responseFile = value;
            }
        }

        public string[] RestoredResponseFileNames
        {
            get
            {
                return restoredResponseFileNames;
            }
            set
            {
                restoredResponseFileNames = value;
            }
        }

        public byte[][] RestoredResponseFiles
        {            
            get
            {
                return restoredResponseFiles;
            }
            set
            {
                restoredResponseFiles = value;
            }
        }
    }

    public class RequestFileSaveInfo
    {
        private string fileName;

        /// <summary>
        /// Held as the XmlDocument object itself rather than serialized bytes, so later edits to
        /// that document are visible here.
        /// </summary>
        private XmlDocument requestFile;

        public RequestFileSaveInfo(string fileName, XmlDocument requestFile)
        {
            this.fileName = fileName;
            this.requestFile = requestFile;
        }

        public string FileName
        {
            get
            {
                return fileName;
            }
            set
            {
                fileName = value;
            }
        }

        public XmlDocument RequestFile
        {
            get
            {
                return requestFile;
            }
            set
            {
                requestFile = value;
            }
        }
    }

    public class PlatformChangeInfo
    {
        private string platformId;

        public PlatformChangeInfo(string platformId)
        {
            this.platformId = platformId;
        }

        public string PlatformId
        {
            get
            {
                return platformId;
            }
            set
            {
                platformId = value;
            }
        }
    }

    public class VolumeIdBrandingInfo
    {
        /// <summary>
        /// Kept as a string, so its text is passed on unchanged and is neither parsed nor
        /// range-checked here.
        /// </summary>
        private string volumeNo;

        public VolumeIdBrandingInfo(string volumeNo)
        {
            this.volumeNo = volumeNo;
        }

        public string VolumeNo
        {
            get
            {
                return volumeNo;
            }
            set
            {
                volumeNo = value;
            }
        }
    }

    /// <summary>
    /// Holds the same message-and-icon pair as MessageEventArgs but does not derive from EventArgs,
    /// so it can be passed as a plain value such as an Info payload.
    /// </summary>
    public class MessageInfo
    {
        private LogMessageIcon icon;

        private string message;

        public MessageInfo(string message, LogMessageIcon icon)
        {
            this.message = message;
            this.icon = icon;
        }

        public LogMessageIcon Icon
        {
            get
            {
                return icon;
            }
            set
            {
                icon = value;
            }
        }

        public string Message
        {
            get
            {
                return message;
            }
            set
            {
                message = value;
            }
        }
    }
}

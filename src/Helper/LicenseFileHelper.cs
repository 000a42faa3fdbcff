/*
 * Reads license entries out of license-info XML and compares two such files by license id.
 * TryGetLicenseInfoFromResponse parses a byte buffer into one Tc3License per
 * TcLicenseInfo/LicenseInfo/License element and reports any failure as false.
 * RequestContainsLicenseMissingInResponse applies it to both files and turns a failed parse into
 * ReadLicenseInfoException before comparing.
 */
using System;
using System.Xml;
using System.IO;
using Tc3LicReqGenLite.Model;
using Tc3LicReqGenLite.Exceptions;

namespace Tc3LicReqGenLite.Helper
{
    public class LicenseFileHelper
    {
        public static bool TryGetLicenseInfoFromResponse(byte[] fileBuffer, out Tc3License[] licenses)
        {
            licenses = null;

            try
            {
                XmlDocument document = new XmlDocument();
                // Disables resolution of external resources such as DTDs, so loading does not
                // fetch anything the buffer refers to.
                document.XmlResolver = null;
                MemoryStream msIn = new MemoryStream(fileBuffer);
                document.Load(msIn);

                // The path starts at the document node, so a root not named TcLicenseInfo yields
                // zero nodes and an empty array while still returning true.
                XmlNodeList nodes = document.SelectNodes(@"TcLicenseInfo/LicenseInfo/License");
                // Any exception, such as one from a null buffer or malformed XML, lands in the
                // catch and returns false. If it happens after this line, licenses keeps this
                // partly filled array instead of null.
                licenses = new Tc3License[nodes.Count];

                for (int i = 0; i < nodes.Count; i++)
                {
                    Tc3License license = new Tc3License();

                    XmlNode orderNoNode = nodes[i].SelectSingleNode("OrderNo");
                    XmlNode nameNode = nodes[i].SelectSingleNode("Name");
                    XmlNode instancesNode = nodes[i].SelectSingleNode("Instances");
                    XmlNode licenseIdNode = nodes[i].SelectSingleNode("LicenseId");
                    
                    // A missing child element leaves that property at its default. A child element
                    // that is present but empty has no FirstChild, so reading Value throws and the
                    // whole call returns false.
                    if (licenseIdNode != null)
                    {
                        license.LicenseId = licenseIdNode.FirstChild.Value;
                    }

                    if (orderNoNode != null)
                    {
                        license.OrderNo = orderNoNode.FirstChild.Value;
                    }

                    if (nameNode != null)
                    {
                        license.DisplayName = nameNode.FirstChild.Value;
                    }

                    if (instancesNode != null)
                    {
                        license.Instances = instancesNode.FirstChild.Value;
                    }

                    licenses[i] = license;
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Checks a response file if one license is missing compared to the request file
        /// </summary>
        /// <param name="requestFile">the original request file</param>
        /// <param name="responseFile">the response file from the license manager</param>
        public static bool RequestContainsLicenseMissingInResponse(byte[] requestFile, byte[] responseFile)
        {
            bool missingLicense = false;

            Tc3License[] requestLicenses = null;
            Tc3License[] responseLicenses = null;

            if (!TryGetLicenseInfoFromResponse(requestFile, out requestLicenses))
            {
                throw new ReadLicenseInfoException();
            }

            if (!TryGetLicenseInfoFromResponse(responseFile, out responseLicenses))
            {
                throw new ReadLicenseInfoException();
            }

            // Stops at the first request id that has no ordinal, case-sensitive match among the
            // response ids. An empty request list gives false.
            foreach (Tc3License req in requestLicenses)
            {
                bool found = false;

                foreach (Tc3License resp in responseLicenses)
                {
                    if(resp.LicenseId.Equals(req.LicenseId))
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    missingLicense = true;
                    break;
                }         
            }

            return missingLicense;
        }
    }
}

/*
 * Reads license definitions out of XML files into Tc3License arrays. ReadTmc scans the
 * executable's folder for .tmc module files and reports which files parsed and which failed. It
 * keeps licenses only from files that parsed. ImportLicenseRequestFile and
 * ImportLicenseResponseFile each load one TcLicenseInfo document and return its system and
 * platform ids, purchase order, optional customer fields and licenses through out parameters. The
 * two import methods parse the header the same way and differ only in how strictly each License
 * element is read; all three methods are static and keep no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;
using Tc3LicReqGenLite.Model;
using System.Windows.Forms;

namespace Tc3LicReqGenLite.Helper
{
    public class Tc3LicenseInfo
    {
        /// <summary>
        /// Once the directory listing succeeds, each out array is set and is empty when nothing
        /// matched. Files are processed in the order Directory.GetFiles returns them. A license
        /// counts only when its License element has both a LicenseId and a DisplayName child.
        /// </summary>
        public static void ReadTmc(out Tc3License[] licenses, out string[] finishedTmcFiles, out string[] failedTmcFiles)
        {
            licenses = null;
            finishedTmcFiles = null;
            failedTmcFiles = null;
            string[] tmcFiles = null;
            // Only the folder of the running executable is searched, not its subfolders,
            // regardless of the current working directory.
            string assemblyPath = Path.GetDirectoryName(Application.ExecutablePath);
            try
            {
                tmcFiles = Directory.GetFiles(assemblyPath, "*.tmc");
            }
            catch (Exception)
            {
                // A failure to list the folder reaches the caller before any out array is filled,
                // so all three stay null.
                throw;
            }
            List<string> finished = new List<string>();
            List<string> failed = new List<string>();
            List<Tc3License> licenseList = new List<Tc3License>();
            foreach (string tmcFile in tmcFiles)
            {
                // Remembers the list length before this file, so a failure part way through can
                // roll back just this file's entries.
                int licenseCount = licenseList.Count;
                try
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, external DTDs and entities referenced by the file are not
                    // fetched while loading.
                    doc.XmlResolver = null;
                    doc.Load(tmcFile);
                    XmlNodeList licList = doc.SelectNodes("/TcModuleClass/Licenses/License");
                    foreach (XmlNode node in licList)
                    {
                        XmlNode nodeLicenseId = node.SelectSingleNode("LicenseId");
                        XmlNode nodeOrderNo = node.SelectSingleNode("OrderNo");
                        XmlNode nodeDisplayName = node.SelectSingleNode("DisplayName");

                        string orderNo = string.Empty;
                        string licenseId = string.Empty;
                        string displayName = string.Empty;
                        bool hasInstance = false;
                        int instanceBase = 0;
                        // Only an attribute named exactly Instances matters, and XML allows at
                        // most one per element, so instanceBase is set at most once.
                        foreach (XmlAttribute attribute in node.Attributes)
                        {
                            if (attribute.Name.Equals("Instances"))
                            {
                                // int.Parse throws on an empty or non-numeric value, which lands
                                // in the catch below and fails the whole file.
                                instanceBase = int.Parse(attribute.Value);
                                // A zero or negative count leaves the license single-instance; for
                                // example, Instances="0" gives hasInstance false and instanceBase
                                // 0.
                                if (instanceBase > 0)
                                {
                                    hasInstance = true;
                                }
                            }
                        }
                        if (nodeLicenseId != null)
                        {
                            // FirstChild is null for an empty element such as <LicenseId/>, so
                            // reading Value throws and the file is marked failed.
                            licenseId = nodeLicenseId.FirstChild.Value;
                            // OrderNo is optional and stays an empty string when it is absent.
                            if (nodeOrderNo != null)
                            {
                                orderNo = nodeOrderNo.FirstChild.Value;
                            }
                            // A License element without a DisplayName is skipped silently rather
                            // than failing the file.
                            if (nodeDisplayName != null)
                            {
                                displayName = nodeDisplayName.FirstChild.Value;
                                Tc3License license = new Tc3License();
                                license.OrderNo = orderNo;
                                license.DisplayName = displayName;
                                license.CanHaveMultipleInstances = hasInstance;
                                license.LicenseId = licenseId;
                                // InstanceBase is assigned only for a positive count, so any other
                                // value leaves whatever default Tc3License gives it.
                                if (instanceBase > 0)
                                {
                                    license.InstanceBase = instanceBase;
                                }
                                licenseList.Add(license);
                            }
                        }
                    }
                    finished.Add(tmcFile);
                }
                catch (Exception)
                {
                    failed.Add(tmcFile);
                    // Example: with 3 licenses in the list before this file and 2 added before the
                    // error, RemoveRange(3, 2) brings the count back to 3.
                    licenseList.RemoveRange(licenseCount, licenseList.Count - licenseCount); // drop what the failed file added
                    continue;
                }
                
            }
            licenses = licenseList.ToArray();
            finishedTmcFiles = finished.ToArray();
            failedTmcFiles = failed.ToArray();
        }

        /// <summary>
        /// Every out value starts as null, and any exception, including one from a missing required
        /// node, is rethrown to the caller. SystemId with its Level attribute and PurchaseOrder are
        /// required, as are LicenseId, Name and OrderNo in each License. CustomOrder, CustomComment
        /// and Instances are optional.
        /// </summary>
        public static void ImportLicenseRequestFile(string path, out Tc3License[] licenses, out string purchaseOrder,
                                               out string systemId, out string platformId, out string customerId,
                                               out string customerComment)
        {
            try
            {
                licenses = null;
                purchaseOrder = null;
                systemId = null;
                platformId = null;
                customerId = null;
                customerComment = null;
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(path);
                // A path without the leading slash is evaluated from the document node, so it
                // selects the same element as the absolute form used below.
                XmlNode nodeSystemId = doc.SelectSingleNode("TcLicenseInfo/LicenseInfo/SystemId");
                XmlAttribute attributeLevel = null;
                // A missing SystemId element makes nodeSystemId null, so this loop throws. A
                // missing Level attribute leaves attributeLevel null, and the read of its Value
                // further down throws.
                foreach (XmlAttribute attribute in nodeSystemId.Attributes)
                {
                    if (attribute.Name.Equals("Level"))
                    {
                        attributeLevel = attribute;
                        break;
                    }
                }
                XmlNode nodePurchaseOrder = doc.SelectSingleNode("/TcLicenseInfo/LicenseInfo/PurchaseOrder");
                systemId = nodeSystemId.FirstChild.Value;
                // Removes the last and then the first character of the SystemId text, so a
                // 6-character value keeps its middle 4. Text shorter than 2 characters makes
                // Remove throw.
                systemId = systemId.Remove(systemId.Length - 1, 1);
                systemId = systemId.Remove(0, 1);
                purchaseOrder = nodePurchaseOrder.FirstChild.Value;
                platformId = attributeLevel.Value;

                XmlNode nodeCustomOrder = doc.SelectSingleNode("/TcLicenseInfo/LicenseInfo/CustomOrder");
                if (nodeCustomOrder != null)
                {
                    // InnerText gives an empty string for an empty element, while an absent
                    // element leaves the value null.
                    customerId = nodeCustomOrder.InnerText;
                }
                XmlNode nodeCustomComment = doc.SelectSingleNode("/TcLicenseInfo/LicenseInfo/CustomComment");
                if (nodeCustomComment != null)
                {
                    customerComment = nodeCustomComment.InnerText;
                }
                XmlNodeList nodeLicenses = doc.SelectNodes("/TcLicenseInfo/LicenseInfo/License"); // LicenseInfo must be part of the path

                List<Tc3License> licenseList = new List<Tc3License>();
                for (int i = 0; i < nodeLicenses.Count; i++)
                {
                    XmlNode nodeLicense = nodeLicenses[i];
                    string id = nodeLicense.SelectSingleNode("LicenseId").FirstChild.Value;
                    string name = nodeLicense.SelectSingleNode("Name").FirstChild.Value;
                    string order = nodeLicense.SelectSingleNode("OrderNo").FirstChild.Value;
                    // Whether an Instances element is present, not its value, decides that true is
                    // passed as the last constructor argument. Its text is kept as a string.
                    XmlNode nodeInstances = nodeLicense.SelectSingleNode("Instances");
                    if (nodeInstances != null)
                    {
                        Tc3License license = new Tc3License(order,name, id, true);
                        license.Instances = nodeInstances.FirstChild.Value;
                        licenseList.Add(license);
                    }
                    else
                    {
                        Tc3License license = new Tc3License(order, name, id, false);
                        licenseList.Add(license);
                    }
                }
                licenses = licenseList.ToArray();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the same header fields with the same required nodes as ImportLicenseRequestFile,
        /// but each License child is optional here. LicenseId and Name default to empty strings.
        /// </summary>
        public static void ImportLicenseResponseFile(string path, out Tc3License[] licenses, out string purchaseOrder,
                                               out string systemId, out string platformId, out string customerId,
                                               out string customerComment)
        {
            try
            {
                licenses = null;
                purchaseOrder = null;
                systemId = null;
                platformId = null;
                customerId = null;
                customerComment = null;
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(path);
                XmlNode nodeSystemId = doc.SelectSingleNode("TcLicenseInfo/LicenseInfo/SystemId");
                XmlAttribute attributeLevel = null;
                foreach (XmlAttribute attribute in nodeSystemId.Attributes)
                {
                    if (attribute.Name.Equals("Level"))
                    {
                        attributeLevel = attribute;
                        break;
                    }
                }
                XmlNode nodePurchaseOrder = doc.SelectSingleNode("/TcLicenseInfo/LicenseInfo/PurchaseOrder");
                systemId = nodeSystemId.FirstChild.Value;
                systemId = systemId.Remove(systemId.Length - 1, 1);
                systemId = systemId.Remove(0, 1);
                purchaseOrder = nodePurchaseOrder.FirstChild.Value;
                platformId = attributeLevel.Value;

                XmlNode nodeCustomOrder = doc.SelectSingleNode("/TcLicenseInfo/LicenseInfo/CustomOrder");
                if (nodeCustomOrder != null)
                {
                    customerId = nodeCustomOrder.InnerText;
                }
                XmlNode nodeCustomComment = doc.SelectSingleNode("/TcLicenseInfo/LicenseInfo/CustomComment");
                if (nodeCustomComment != null)
                {
                    customerComment = nodeCustomComment.InnerText;
                }
                XmlNodeList nodeLicenses = doc.SelectNodes("/TcLicenseInfo/LicenseInfo/License");

                List<Tc3License> licenseList = new List<Tc3License>();
                for (int i = 0; i < nodeLicenses.Count; i++)
                {
                    XmlNode nodeLicense = nodeLicenses[i];
                    XmlNode nodeLicenseId = nodeLicense.SelectSingleNode("LicenseId");
                    XmlNode nodeName = nodeLicense.SelectSingleNode("Name");
                    XmlNode nodeOrderNo = nodeLicense.SelectSingleNode("OrderNo");
                    string id = string.Empty;
                    string name = string.Empty;
                    string order = string.Empty;
                    if (nodeLicenseId != null)
                    {
                        id = nodeLicenseId.FirstChild.Value;
                    }
                    if (nodeName != null)
                    {                        
                        name = nodeName.FirstChild.Value;
                    }
                    // Only licenses with an OrderNo reach the list, so the returned array can be
                    // shorter than the number of License elements.
                    if (nodeOrderNo != null)
                    {
                        order = nodeOrderNo.FirstChild.Value;
                        XmlNode nodeInstances = nodeLicense.SelectSingleNode("Instances");
                        if (nodeInstances != null)
                        {
                            Tc3License license = new Tc3License(order, name, id, true);
                            license.Instances = nodeInstances.FirstChild.Value;
                            licenseList.Add(license);
                        }
                        else
                        {
                            Tc3License license = new Tc3License(order, name, id, false);
                            licenseList.Add(license);
                        }
                    }
                }
                licenses = licenseList.ToArray();
            }
            catch (Exception)
            {
                throw;
            }
        }
    }    
}

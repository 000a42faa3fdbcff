/*
 * Builds TcLicenseInfo request documents as XmlDocument objects in four variants: an order for a
 * list of licenses, a restore request with no license entries, and two single-entry command
 * requests carrying a volume number or a platform id. Each variant has an XML declaration, a
 * TcLicenseInfo root with an xsi schema-location attribute, and a TargetInfo block of empty
 * placeholder elements. It also has a LicenseInfo block with SystemId, PurchaseOrder, IssueTime
 * and any License elements. Three builders share CreateLicenseReqXmlDocument and AddTargetInfo,
 * which must run in that order; BuildRestoreLicenseReqXml builds the same skeleton inline.
 */
using System;
using System.Xml;
using Tc3LicReqGenLite.Model;
using System.Globalization;

namespace Tc3LicReqGenLite.Helper
{
    public class LicenseRequestHelper
    {
        /// <summary>
        /// Returns a document holding only the declaration and the TcLicenseInfo root. The root is
        /// attached before returning so that later SelectSingleNode("TcLicenseInfo") calls can find
        /// it.
        /// </summary>
        private static XmlDocument CreateLicenseReqXmlDocument()
        {
            XmlDocument document = new XmlDocument();

            XmlDeclaration decl = document.CreateXmlDeclaration("1.0", "utf-8", null);
            document.AppendChild(decl);

            // Created with an empty namespace URI, so TcLicenseInfo and every element below it are
            // in no namespace, matching the noNamespaceSchemaLocation attribute.
            XmlNode root = document.CreateNode(XmlNodeType.Element, "TcLicenseInfo", "");

            // Creating an attribute with the literal name xmlns:xsi adds the namespace declaration
            // for the xsi prefix, which the next attribute then uses.
            XmlAttribute attrXsi = document.CreateAttribute("xmlns:xsi");
            attrXsi.Value = "http://www.w3.org/2001/XMLSchema-instance";
            root.Attributes.Append(attrXsi);

            // Built from prefix, local name and namespace URI so that it serializes as
            // xsi:noNamespaceSchemaLocation; setting InnerText on an attribute sets its value.
            XmlAttribute attrNameSpaceLocation = document.CreateAttribute("xsi", "noNamespaceSchemaLocation", "http://www.w3.org/2001/XMLSchema-instance");
            attrNameSpaceLocation.InnerText = @"http://www.beckhoff.com/schemas/2011/11/TcLicenseInfo";
            root.Attributes.Append(attrNameSpaceLocation);

            document.AppendChild(root);

            return document;
        }

        /// <summary>
        /// Appends a TargetInfo element under the existing TcLicenseInfo root. Its TargetType,
        /// TargetVersion, TargetFeatures, Hardware and OsImage children and all their sub-elements
        /// are created empty, so the request carries only this structure and no target values.
        /// </summary>
        private static void AddTargetInfo(XmlDocument document)
        {
            XmlNode targetInfo = document.CreateNode(XmlNodeType.Element, "TargetInfo", "");

            XmlNode tcTargetDesc = document.CreateNode(XmlNodeType.Element, "TcTargetDesc", "");

            XmlNode targetType = document.CreateNode(XmlNodeType.Element, "TargetType", "");
            // Each child is appended right after it is created, so the order of calls here is the
            // element order in the serialized output.
            tcTargetDesc.AppendChild(targetType);

            XmlNode targetVersion = document.CreateNode(XmlNodeType.Element, "TargetVersion", "");

            XmlNode version = document.CreateNode(XmlNodeType.Element, "Version", "");
            targetVersion.AppendChild(version);

            XmlNode revision = document.CreateNode(XmlNodeType.Element, "Revision", "");
            targetVersion.AppendChild(revision);

            XmlNode build = document.CreateNode(XmlNodeType.Element, "Build", "");
            targetVersion.AppendChild(build);

            tcTargetDesc.AppendChild(targetVersion);

            XmlNode targetFeatures = document.CreateNode(XmlNodeType.Element, "TargetFeatures", "");

            XmlNode level = document.CreateNode(XmlNodeType.Element, "Level", "");
            targetFeatures.AppendChild(level);

            XmlNode netId = document.CreateNode(XmlNodeType.Element, "NetId", "");
            targetFeatures.AppendChild(netId);

            tcTargetDesc.AppendChild(targetFeatures);

            XmlNode hardware = document.CreateNode(XmlNodeType.Element, "Hardware", "");

            XmlNode model = document.CreateNode(XmlNodeType.Element, "Model", "");
            hardware.AppendChild(model);

            XmlNode serialNo = document.CreateNode(XmlNodeType.Element, "SerialNo", "");
            hardware.AppendChild(serialNo);

            XmlNode cpuVersion = document.CreateNode(XmlNodeType.Element, "CPUVersion", "");
            hardware.AppendChild(cpuVersion);

            XmlNode date = document.CreateNode(XmlNodeType.Element, "Date", "");
            hardware.AppendChild(date);

            XmlNode cpuArchitecture = document.CreateNode(XmlNodeType.Element, "CPUArchitecture", "");
            hardware.AppendChild(cpuArchitecture);

            tcTargetDesc.AppendChild(hardware);

            XmlNode osImage = document.CreateNode(XmlNodeType.Element, "OsImage", "");

            XmlNode imageDevice = document.CreateNode(XmlNodeType.Element, "ImageDevice", "");
            osImage.AppendChild(imageDevice);

            XmlNode imageVersion = document.CreateNode(XmlNodeType.Element, "ImageVersion", "");
            osImage.AppendChild(imageVersion);

            XmlNode imageLevel = document.CreateNode(XmlNodeType.Element, "ImageLevel", "");
            osImage.AppendChild(imageLevel);

            XmlNode osName = document.CreateNode(XmlNodeType.Element, "OsName", "");
            osImage.AppendChild(osName);

            XmlNode osVersion = document.CreateNode(XmlNodeType.Element, "OsVersion", "");
            osImage.AppendChild(osVersion);

            tcTargetDesc.AppendChild(osImage);

            targetInfo.AppendChild(tcTargetDesc);

            // The root is looked up by name from the document node, so TcLicenseInfo must already
            // be attached, as CreateLicenseReqXmlDocument does. Otherwise this returns null and
            // the AppendChild call throws a NullReferenceException.
            XmlNode xmlRoot = document.SelectSingleNode("TcLicenseInfo");
            xmlRoot.AppendChild(targetInfo);
        }

        /// <summary>
        /// Builds an order request with one License element per entry in licenses, in array order.
        /// A null array throws at licenses.Length, and an empty array gives a LicenseInfo block
        /// with no License elements.
        /// </summary>
        public static void BuildLicenseReqXml(Tc3License[] licenses, string purchaseOrder, string platformId, string systemId, string customerId, string customerComment, out XmlDocument licenseRequestXml)
        {
            licenseRequestXml = null;

            XmlDocument document = CreateLicenseReqXmlDocument();

            // Must follow CreateLicenseReqXmlDocument, because AddTargetInfo looks up the root
            // that call attaches; as a result TargetInfo comes before LicenseInfo in the output.
            AddTargetInfo(document);
                         
            //Now add the license info nodes
            XmlNode licenseInfo = document.CreateNode(XmlNodeType.Element, "LicenseInfo", "");
                        
            XmlNode systemIdNode = document.CreateNode(XmlNodeType.Element, "SystemId", "");            
            // The platform id goes into the SystemId element's Level attribute, while the system
            // id becomes the element's content.
            XmlAttribute attrLevel = document.CreateAttribute("Level");
            attrLevel.Value = platformId;
            systemIdNode.Attributes.Append(attrLevel);
            // The system id is wrapped in braces, so an id abc becomes {abc}. InnerXml parses the
            // result as markup, so a value containing < or & must already be well-formed XML or
            // the assignment throws.
            systemIdNode.InnerXml = @"{" + systemId + @"}";
            licenseInfo.AppendChild(systemIdNode);

            XmlNode poNode = document.CreateNode(XmlNodeType.Element, "PurchaseOrder", "");
            // PurchaseOrder, CustomOrder and CustomComment use CDATA sections, so their text is
            // written without escaping and may hold characters that would break the InnerXml
            // assignments used for other values.
            XmlCDataSection poCData = document.CreateCDataSection(purchaseOrder);
            poNode.AppendChild(poCData);
            licenseInfo.AppendChild(poNode);

            // A null or empty customerId leaves out CustomOrder entirely rather than writing an
            // empty element; customerComment and CustomComment follow the same rule.
            if ((customerId != null) && (customerId != string.Empty))
            {
                XmlNode customNode = document.CreateNode(XmlNodeType.Element, "CustomOrder", "");
                XmlCDataSection customCData = document.CreateCDataSection(customerId);
                customNode.AppendChild(customCData);
                licenseInfo.AppendChild(customNode);
            }

            if ((customerComment != null) && (customerComment != string.Empty))
            {
                XmlNode commentNode = document.CreateNode(XmlNodeType.Element, "CustomComment", "");
                XmlCDataSection customCData = document.CreateCDataSection(customerComment);
                commentNode.AppendChild(customCData);
                licenseInfo.AppendChild(commentNode);
            }
            
            // IssueTime is stamped when the document is built, so two calls with identical
            // arguments give documents that differ in this element.
            XmlNode timeNode = document.CreateNode(XmlNodeType.Element, "IssueTime", "");
            // The "s" format is the sortable pattern yyyy-MM-ddTHH:mm:ss, which is the same in
            // every culture. It uses local time from DateTime.Now and carries no time-zone offset.
            timeNode.InnerText = DateTime.Now.ToString("s", new CultureInfo("de-DE"));
            licenseInfo.AppendChild(timeNode);

            for (int i = 0; i < licenses.Length; i++)
            {
                Tc3License license = licenses[i];

                XmlNode licenseNode = document.CreateNode(XmlNodeType.Element, "License", "");
                // Every License element built here gets ManuallyAdded="true"; the command builders
                // further down leave this attribute out.
                XmlAttribute attrManuallyAdded = document.CreateAttribute("ManuallyAdded");
                attrManuallyAdded.Value = "true";
                licenseNode.Attributes.Append(attrManuallyAdded);    

                XmlNode licenseIdNode = document.CreateNode(XmlNodeType.Element, "LicenseId", "");
                // LicenseId, Name and OrderNo are set through InnerXml, so the Tc3License values
                // are parsed as markup rather than escaped as text.
                licenseIdNode.InnerXml = license.LicenseId;
                licenseNode.AppendChild(licenseIdNode);

                XmlNode nameNode = document.CreateNode(XmlNodeType.Element, "Name", "");
                nameNode.InnerXml = license.DisplayName;
                licenseNode.AppendChild(nameNode);

                XmlNode orderNo = document.CreateNode(XmlNodeType.Element, "OrderNo", "");
                orderNo.InnerXml = license.OrderNo;
                licenseNode.AppendChild(orderNo);

                // Instances is written only when CanHaveMultipleInstances is true; otherwise the
                // element is left out even if Instances holds a value.
                if(license.CanHaveMultipleInstances)
                {
                    XmlNode instancesNode = document.CreateNode(XmlNodeType.Element, "Instances", "");
                    instancesNode.InnerXml = license.Instances;
                    licenseNode.AppendChild(instancesNode);
                }
                
                licenseInfo.AppendChild(licenseNode);
            }

            XmlNode xmlRoot = document.SelectSingleNode("TcLicenseInfo");
            // LicenseInfo is appended after TargetInfo, which AddTargetInfo already placed under
            // the root, and this fixes the order of the two blocks.
            xmlRoot.AppendChild(licenseInfo);
            document.AppendChild(xmlRoot);

            licenseRequestXml = document;
        }

        /// <summary>
        /// Builds a restore request with the same root, TargetInfo and LicenseInfo header elements
        /// as BuildLicenseReqXml, but with no License elements. It builds the skeleton inline
        /// instead of calling the shared helpers, and attaches the root to the document only at the
        /// end.
        /// </summary>
        public static void BuildRestoreLicenseReqXml(string purchaseOrder, string platformId, string systemId, string customerId, string customerComment, out XmlDocument licenseRequestXml)
        {
            licenseRequestXml = null;

            XmlDocument document = new XmlDocument();

            XmlDeclaration decl = document.CreateXmlDeclaration("1.0", "utf-8", null);
            document.AppendChild(decl);

            XmlNode root = document.CreateNode(XmlNodeType.Element, "TcLicenseInfo", "");

            XmlAttribute attrXsi = document.CreateAttribute("xmlns:xsi");
            attrXsi.Value = "http://www.w3.org/2001/XMLSchema-instance";
            root.Attributes.Append(attrXsi);

            XmlAttribute attrNameSpaceLocation = document.CreateAttribute("xsi", "noNamespaceSchemaLocation", "http://www.w3.org/2001/XMLSchema-instance");
            attrNameSpaceLocation.InnerText = @"http://www.beckhoff.com/schemas/2011/11/TcLicenseInfo";
            root.Attributes.Append(attrNameSpaceLocation);

            // Builds the same empty placeholder tree as AddTargetInfo; editing one copy does not
            // change the other.
            XmlNode targetInfo = document.CreateNode(XmlNodeType.Element, "TargetInfo", "");

            XmlNode tcTargetDesc = document.CreateNode(XmlNodeType.Element, "TcTargetDesc", "");

            XmlNode targetType = document.CreateNode(XmlNodeType.Element, "TargetType", "");
            tcTargetDesc.AppendChild(targetType);

            XmlNode targetVersion = document.CreateNode(XmlNodeType.Element, "TargetVersion", "");

            XmlNode version = document.CreateNode(XmlNodeType.Element, "Version", "");
            targetVersion.AppendChild(version);

            XmlNode revision = document.CreateNode(XmlNodeType.Element, "Revision", "");
            targetVersion.AppendChild(revision);

            XmlNode build = document.CreateNode(XmlNodeType.Element, "Build", "");
            targetVersion.AppendChild(build);

            tcTargetDesc.AppendChild(targetVersion);

            XmlNode targetFeatures = document.CreateNode(XmlNodeType.Element, "TargetFeatures", "");

            XmlNode level = document.CreateNode(XmlNodeType.Element, "Level", "");
            targetFeatures.AppendChild(level);

            XmlNode netId = document.CreateNode(XmlNodeType.Element, "NetId", "");
            targetFeatures.AppendChild(netId);

            tcTargetDesc.AppendChild(targetFeatures);

            XmlNode hardware = document.CreateNode(XmlNodeType.Element, "Hardware", "");

            XmlNode model = document.CreateNode(XmlNodeType.Element, "Model", "");
            hardware.AppendChild(model);

            XmlNode serialNo = document.CreateNode(XmlNodeType.Element, "SerialNo", "");
            hardware.AppendChild(serialNo);

            XmlNode cpuVersion = document.CreateNode(XmlNodeType.Element, "CPUVersion", "");
            hardware.AppendChild(cpuVersion);

            XmlNode date = document.CreateNode(XmlNodeType.Element, "Date", "");
            hardware.AppendChild(date);

            XmlNode cpuArchitecture = document.CreateNode(XmlNodeType.Element, "CPUArchitecture", "");
            hardware.AppendChild(cpuArchitecture);

            tcTargetDesc.AppendChild(hardware);

            XmlNode osImage = document.CreateNode(XmlNodeType.Element, "OsImage", "");

            XmlNode imageDevice = document.CreateNode(XmlNodeType.Element, "ImageDevice", "");
            osImage.AppendChild(imageDevice);

            XmlNode imageVersion = document.CreateNode(XmlNodeType.Element, "ImageVersion", "");
            osImage.AppendChild(imageVersion);

            XmlNode imageLevel = document.CreateNode(XmlNodeType.Element, "ImageLevel", "");
            osImage.AppendChild(imageLevel);

            XmlNode osName = document.CreateNode(XmlNodeType.Element, "OsName", "");
            osImage.AppendChild(osName);

            XmlNode osVersion = document.CreateNode(XmlNodeType.Element, "OsVersion", "");
            osImage.AppendChild(osVersion);

            tcTargetDesc.AppendChild(osImage);

            targetInfo.AppendChild(tcTargetDesc);

            // Appended to the detached root directly, so no SelectSingleNode lookup is needed
            // here, unlike in AddTargetInfo.
            root.AppendChild(targetInfo);

            //Now add the license info nodes
            XmlNode licenseInfo = document.CreateNode(XmlNodeType.Element, "LicenseInfo", "");

            XmlNode systemIdNode = document.CreateNode(XmlNodeType.Element, "SystemId", "");
            XmlAttribute attrLevel = document.CreateAttribute("Level");
            attrLevel.Value = platformId;
            systemIdNode.Attributes.Append(attrLevel);
            systemIdNode.InnerXml = @"{" + systemId + @"}";
            licenseInfo.AppendChild(systemIdNode);

            XmlNode poNode = document.CreateNode(XmlNodeType.Element, "PurchaseOrder", "");
            XmlCDataSection poCData = document.CreateCDataSection(purchaseOrder);
            poNode.AppendChild(poCData);
            licenseInfo.AppendChild(poNode);

            if ((customerId != null) && (customerId != string.Empty))
            {
                XmlNode customNode = document.CreateNode(XmlNodeType.Element, "CustomOrder", "");
                XmlCDataSection customCData = document.CreateCDataSection(customerId);
                customNode.AppendChild(customCData);
                licenseInfo.AppendChild(customNode);
            }

            if ((customerComment != null) && (customerComment != string.Empty))
            {
                XmlNode commentNode = document.CreateNode(XmlNodeType.Element, "CustomComment", "");
                XmlCDataSection customCData = document.CreateCDataSection(customerComment);
                commentNode.AppendChild(customCData);
                licenseInfo.AppendChild(commentNode);
            }

            // Restore requests carry only the header elements; no License element follows
            // IssueTime.
            XmlNode timeNode = document.CreateNode(XmlNodeType.Element, "IssueTime", "");
            timeNode.InnerText = DateTime.Now.ToString("s", new CultureInfo("de-DE"));
            licenseInfo.AppendChild(timeNode);

            root.AppendChild(licenseInfo);

            // The root is attached only now, after the declaration, so the serialized output still
            // starts with the declaration followed by TcLicenseInfo.
            document.AppendChild(root);

            licenseRequestXml = document;
        }

        /// <summary>
        /// Builds a command request with a single License entry whose LicenseId and Name are fixed
        /// and whose Instances element carries volumeNumber. The SystemId element is filled from
        /// systemId and platformId as in the other builders.
        /// </summary>
        public static void BuildVolumeIdBrandingCommandReqXml(string volumeSystemId, string volumeNumber, string systemId, string platformId, out XmlDocument licenseRequestXml)
        {
            licenseRequestXml = null;

            XmlDocument document = CreateLicenseReqXmlDocument();            

            AddTargetInfo(document);

            //Now add the license info nodes
            XmlNode licenseInfo = document.CreateNode(XmlNodeType.Element, "LicenseInfo", "");

            XmlNode systemIdNode = document.CreateNode(XmlNodeType.Element, "SystemId", "");
            XmlAttribute attrLevel = document.CreateAttribute("Level");
            attrLevel.Value = platformId;
            systemIdNode.Attributes.Append(attrLevel);
            systemIdNode.InnerXml = @"{" + systemId + @"}";
            licenseInfo.AppendChild(systemIdNode);

            XmlNode poNode = document.CreateNode(XmlNodeType.Element, "PurchaseOrder", "");
            // PurchaseOrder holds a fixed literal here instead of a caller-supplied value, and no
            // CustomOrder or CustomComment elements are written.
            XmlCDataSection poCData = document.CreateCDataSection("__SystemId__");
            poNode.AppendChild(poCData);
            licenseInfo.AppendChild(poNode);

            XmlNode timeNode = document.CreateNode(XmlNodeType.Element, "IssueTime", "");
            timeNode.InnerText = DateTime.Now.ToString("s", new CultureInfo("de-DE"));
            licenseInfo.AppendChild(timeNode);

            // This License element gets no ManuallyAdded attribute, and Instances is always
            // written, whatever any CanHaveMultipleInstances flag says.
            XmlNode licenseNode = document.CreateNode(XmlNodeType.Element, "License", "");

            XmlNode licenseIdNode = document.CreateNode(XmlNodeType.Element, "LicenseId", "");
            licenseIdNode.InnerXml = "{F74C3CA7-00F7-4825-A654-98EBBD9AEC70}";
            licenseNode.AppendChild(licenseIdNode);

            XmlNode nameNode = document.CreateNode(XmlNodeType.Element, "Name", "");
            nameNode.InnerXml = "VolumeId";
            licenseNode.AppendChild(nameNode);

            XmlNode instancesNode = document.CreateNode(XmlNodeType.Element, "Instances", "");
            // InnerXml parses volumeNumber as markup, so it becomes the element content as given,
            // with no escaping.
            instancesNode.InnerXml = volumeNumber;
            licenseNode.AppendChild(instancesNode);

            licenseInfo.AppendChild(licenseNode);

            XmlNode xmlRoot = document.SelectSingleNode("TcLicenseInfo");
            xmlRoot.AppendChild(licenseInfo);
            document.AppendChild(xmlRoot);

            licenseRequestXml = document;
        }

        /// <summary>
        /// Builds a command request with a single fixed License entry whose Instances element
        /// repeats platformId, which is also written to the SystemId element's Level attribute.
        /// Otherwise the structure matches BuildVolumeIdBrandingCommandReqXml.
        /// </summary>
        public static void BuildPlatformChangeCommandRequestXml(string platformId, string systemId, out XmlDocument licenseRequestXml)
        {
            licenseRequestXml = null;

            XmlDocument document = CreateLicenseReqXmlDocument();
                       
            AddTargetInfo(document);

            //Now add the license info nodes
            XmlNode licenseInfo = document.CreateNode(XmlNodeType.Element, "LicenseInfo", "");

            XmlNode systemIdNode = document.CreateNode(XmlNodeType.Element, "SystemId", "");
            XmlAttribute attrLevel = document.CreateAttribute("Level");
            attrLevel.Value = platformId;
            systemIdNode.Attributes.Append(attrLevel);
            systemIdNode.InnerXml = @"{" + systemId + @"}";
            licenseInfo.AppendChild(systemIdNode);

            // Uses the same fixed PurchaseOrder literal as the volume request and likewise writes
            // no optional customer elements.
            XmlNode poNode = document.CreateNode(XmlNodeType.Element, "PurchaseOrder", "");
            XmlCDataSection poCData = document.CreateCDataSection("__SystemId__");
            poNode.AppendChild(poCData);
            licenseInfo.AppendChild(poNode);

            XmlNode timeNode = document.CreateNode(XmlNodeType.Element, "IssueTime", "");
            timeNode.InnerText = DateTime.Now.ToString("s", new CultureInfo("de-DE"));
            licenseInfo.AppendChild(timeNode);

            XmlNode licenseNode = document.CreateNode(XmlNodeType.Element, "License", "");

            XmlNode licenseIdNode = document.CreateNode(XmlNodeType.Element, "LicenseId", "");
            // The id and name of this entry are fixed; unlike in the order builder, neither comes
            // from a Tc3License.
            licenseIdNode.InnerXml = "{16F498E7-AA0F-425B-B0CF-5135BF4B9F49}";
            licenseNode.AppendChild(licenseIdNode);

            XmlNode nameNode = document.CreateNode(XmlNodeType.Element, "Name", "");
            nameNode.InnerXml = "PlatformId";
            licenseNode.AppendChild(nameNode);

            XmlNode instancesNode = document.CreateNode(XmlNodeType.Element, "Instances", "");
            // The same platformId value appears twice in the output: once as the Level attribute
            // and once here as License content.
            instancesNode.InnerXml = platformId;
            licenseNode.AppendChild(instancesNode);

            licenseInfo.AppendChild(licenseNode);

            XmlNode xmlRoot = document.SelectSingleNode("TcLicenseInfo");
            xmlRoot.AppendChild(licenseInfo);
            document.AppendChild(xmlRoot);

            licenseRequestXml = document;
        }

    }
}

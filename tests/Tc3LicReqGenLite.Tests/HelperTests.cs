/*
 * Tests the static helpers without any form: building request XML, reading licenses from a
 * response, comparing a request against a response, and the Scrolling event of ListViewEx.
 * LicenseFile produces UTF-8 license info bytes for given IDs, and Read returns the inner text at
 * a path below TcLicenseInfo/LicenseInfo. Each builder or reader is called once per case, and its
 * output is compared field by field.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Tc3LicReqGen;
using Tc3LicReqGenLite.Exceptions;
using Tc3LicReqGenLite.Helper;
using Tc3LicReqGenLite.Model;
using Xunit;

namespace Tc3LicReqGenLite.Tests
{
    public class HelperTests
    {
        private static byte[] LicenseFile(params string[] licenseIds)
        {
            // Each ID becomes a license with name N plus the ID, order number O plus the ID, and 4
            // instances; for example, "A" gives LicenseId A, Name NA, OrderNo OA.
            return Encoding.UTF8.GetBytes("<TcLicenseInfo><LicenseInfo>" +
                string.Concat(licenseIds.Select(id => "<License><LicenseId>" + id + "</LicenseId><Name>N" + id + "</Name><OrderNo>O" + id + "</OrderNo><Instances>4</Instances></License>")) +
                "</LicenseInfo></TcLicenseInfo>");
        }

        private static string Read(XmlDocument document, string path)
        {
            // A missing path returns null from SelectSingleNode, so the test fails there with a
            // NullReferenceException.
            return document.SelectSingleNode("TcLicenseInfo/LicenseInfo/" + path).InnerText;
        }

        [Fact]
        public void BuildRestoreLicenseRequestHoldsCustomerDataAndNoLicense()
        {
            XmlDocument request;
            LicenseRequestHelper.BuildRestoreLicenseReqXml("PO-1", "50", "ABC", "C1", "note", out request);

            // The builder wraps the System ID in braces, so "ABC" is written as "{ABC}".
            Assert.Equal(new[] { "{ABC}", "50", "PO-1", "C1", "note" },
                         new[] { Read(request, "SystemId"), Read(request, "SystemId/@Level"), Read(request, "PurchaseOrder"), Read(request, "CustomOrder"), Read(request, "CustomComment") });
            Assert.Empty(request.SelectNodes("TcLicenseInfo/LicenseInfo/License"));
            Assert.NotNull(request.SelectSingleNode("TcLicenseInfo/TargetInfo/TcTargetDesc/Hardware"));
        }

        [Fact]
        public void BuildCommandRequestsCarryVolumeAndPlatformAsInstances()
        {
            XmlDocument volume;
            XmlDocument platform;
            LicenseRequestHelper.BuildVolumeIdBrandingCommandReqXml("VOL", "7", "ABC", "50", out volume);
            LicenseRequestHelper.BuildPlatformChangeCommandRequestXml("90", "ABC", out platform);

            // "VOL" is not checked; PurchaseOrder is fixed to "__SystemId__", and the volume
            // number 7 is written as the Instances of a VolumeId license.
            Assert.Equal(new[] { "{ABC}", "__SystemId__", "VolumeId", "7" },
                         new[] { Read(volume, "SystemId"), Read(volume, "PurchaseOrder"), Read(volume, "License/Name"), Read(volume, "License/Instances") });
            // The platform level 90 appears twice, as the Level attribute and as the Instances of
            // a PlatformId license.
            Assert.Equal(new[] { "90", "PlatformId", "90" },
                         new[] { Read(platform, "SystemId/@Level"), Read(platform, "License/Name"), Read(platform, "License/Instances") });
        }

        [Fact]
        public void TryGetLicenseInfoFromResponseReadsLicensesOrFails()
        {
            Tc3License[] licenses;

            Assert.True(LicenseFileHelper.TryGetLicenseInfoFromResponse(LicenseFile("A", "B"), out licenses));
            Assert.Equal(new[] { "A NA OA 4", "B NB OB 4" }, licenses.Select(l => string.Join(" ", l.LicenseId, l.DisplayName, l.OrderNo, l.Instances)));

            // Input that is not XML yields false rather than an exception.
            Assert.False(LicenseFileHelper.TryGetLicenseInfoFromResponse(Encoding.UTF8.GetBytes("no xml"), out licenses));
        }

        [Fact]
        public void RequestContainsLicenseMissingInResponse()
        {
            // A is requested but absent from the response, so the result is true; in the next
            // line, order and an extra C in the response do not matter.
            Assert.True(LicenseFileHelper.RequestContainsLicenseMissingInResponse(LicenseFile("A", "B"), LicenseFile("B")));
            Assert.False(LicenseFileHelper.RequestContainsLicenseMissingInResponse(LicenseFile("A", "B"), LicenseFile("B", "A", "C")));
            // An unreadable response throws ReadLicenseInfoException instead of returning false.
            Assert.Throws<ReadLicenseInfoException>(() => LicenseFileHelper.RequestContainsLicenseMissingInResponse(LicenseFile("A"), Encoding.UTF8.GetBytes("no xml")));
        }

        [Fact]
        public void ListViewExRaisesScrollingOnScrollMessagesOnly()
        {
            using (ListViewEx list = new ListViewEx())
            {
                int scrolled = 0;
                list.Scrolling += (sender, e) => scrolled++;
                // WndProc is protected, so it is called through reflection.
                MethodInfo wndProc = typeof(ListViewEx).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);

                foreach (int msg in new[] { 0x114, 0x115, 0x200 })
                {
                    // Reading list.Handle creates the native window the messages are addressed to.
                    wndProc.Invoke(list, new object[] { Message.Create(list.Handle, msg, IntPtr.Zero, IntPtr.Zero) });
                }

                // Three messages are sent, and exactly two of them may raise Scrolling.
                Assert.Equal(2, scrolled);
            }
        }
    }
}

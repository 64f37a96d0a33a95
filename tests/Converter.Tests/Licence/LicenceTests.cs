/*
 * Checks licence activation and the update check against a StandInServer on PORT. A stored licence
 * that the server refuses must end in a WebException carrying 403 and leave the program in its
 * free version, and CheckUpdate must answer according to the version the server reports.
 */
using System;
using System.IO;
using System.Net;
using Converter.Common;
using StandIns;
using Xunit;

namespace Converter.Tests.Licence
{
    public class LicenceTests
    {
        // The port of the stand-in servers in this project's App.config.
        private const int PORT = 8471;

        [Fact]
        public void StoredLicenceRefusedByServerAtStartLeavesFree()
        {
            // Each run gets a fresh temp file name, so the licence saved here is the only one
            // ActivateStored can read; the file is deleted at the end.
            Common.Licence.fileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            new Common.Licence { Name = "Teszt Elek", TaxNumber = "12345678-1-42", ActivationCode = "ABCD-1234" }.Save();
            using (new StandInServer(PORT, Program.versionNumber))
            {
                var exception = Assert.Throws<WebException>(Common.Licence.ActivateStored);
                Assert.Equal(HttpStatusCode.Forbidden, ((HttpWebResponse)exception.Response).StatusCode);
            }
            File.Delete(Common.Licence.fileName);
            // This is checked after the server is gone, so it shows the state the refused
            // activation left behind.
            Assert.Equal(ProgramVersion.FREE, Program.programVersion);
            Assert.True(Program.isFree);
        }

        [Fact]
        public void UpdateOfferedOnlyForNewerVersion()
        {
            using (new StandInServer(PORT, "26.2.0"))
            {
                Assert.True(Util.CheckUpdate());
            }
            using (new StandInServer(PORT, Program.versionNumber))
            {
                Assert.False(Util.CheckUpdate());
            }
        }
    }
}

/*
 * Runs the zip executable as a separate mono process with SOURCE: and ZIP: arguments, then checks
 * its result on disk, reading the archive with SharpZipLib. Each test works in its own temporary
 * folder named by a new Guid.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace VALVIDEX.Tests.Win
{
    public class ZipTests
    {
        private static void Lancer(params string[] pArguments)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VALVIDEX.Global.Zip.exe");
            // Every argument is wrapped in quotes so a path holding spaces stays one argument.
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", pArguments.Select(a => "\"" + a + "\"")));
            info.UseShellExecute = false;
            using (Process p = Process.Start(info))
            {
                // Fails the test if the process is still running after 60000 ms, one minute; the
                // exit code is not checked.
                Assert.True(p.WaitForExit(60000));
            }
        }

        [Fact]
        public void Zip_SourceEtZip_EcritLesFichiersEtSousDossiers()
        {
            string dossier = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            string source = Path.Combine(dossier, "source");
            string zip = Path.Combine(dossier, "archive.zip");
            Directory.CreateDirectory(Path.Combine(source, "sous"));
            File.WriteAllText(Path.Combine(source, "a.txt"), "A");
            File.WriteAllText(Path.Combine(source, "sous", "b.txt"), "B");

            Lancer("SOURCE:" + source, "ZIP:" + zip);

            using (ZipFile archive = new ZipFile(zip))
            {
                // Backslashes are turned into slashes and names sorted, so the check holds
                // whatever separator or entry order the archive uses.
                Assert.Equal(new[] { "a.txt", "sous/b.txt" }, archive.Cast<ZipEntry>().Select(e => e.Name.Replace('\\', '/')).OrderBy(n => n));
            }
            Directory.Delete(dossier, true);
        }

        [Fact]
        public void Zip_SourceAbsente_NeFaitRien()
        {
            string dossier = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dossier);
            string zip = Path.Combine(dossier, "archive.zip");

            Lancer("SOURCE:" + Path.Combine(dossier, "absent"), "ZIP:" + zip);

            Assert.False(File.Exists(zip));
            Directory.Delete(dossier, true);
        }
    }
}

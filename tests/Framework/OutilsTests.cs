/*
 * Exercises the framework helpers for compression, hashing, symmetric encryption, XML
 * serialization, logging and stream copying through round trips on real files and streams. Each
 * test instance gets its own folder under the temp path. The constructor creates it and Dispose
 * deletes it, so files written by one test never meet another's. The tests check both the boolean
 * results the helpers return and the content read back afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Commun.Outils;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Supervision.Exceptions;
using Xunit;

namespace VALVIDEX.Tests.Framework
{
    public class OutilsTests : IDisposable
    {
        /// <summary>
        /// A GUID in N form gives 32 hex digits with no hyphens, so the name is unique. xUnit
        /// builds one instance per test, so each test gets its own folder.
        /// </summary>
        private readonly string _dossier = Path.Combine(Path.GetTempPath(), "vx-fw-" + Guid.NewGuid().ToString("N"));

        public OutilsTests()
        {
            Directory.CreateDirectory(_dossier);
        }

        public void Dispose()
        {
            // The recursive delete removes the archives, extracted folders and XML files the tests
            // leave behind.
            Directory.Delete(_dossier, true);
        }

        [Fact]
        public void CompresserRepertoire_PuisDecompresser_RestitueLesFichiers()
        {
            string source = Path.Combine(_dossier, "source");
            // Creating the nested folder also creates source itself. The subfolder checks that
            // relative paths survive the round trip.
            Directory.CreateDirectory(Path.Combine(source, "sous"));
            File.WriteAllText(Path.Combine(source, "a.txt"), "contenu a");
            File.WriteAllText(Path.Combine(source, "sous", "b.txt"), "contenu b");
            string archive = Path.Combine(_dossier, "archive.zip");
            string sortie = Path.Combine(_dossier, "sortie");

            Assert.True(CompressionOutil.CompresserRepertoire(source, archive));
            // The output folder does not exist beforehand, so Decompresser is expected to create
            // it along with sous.
            Assert.True(CompressionOutil.Decompresser(archive, sortie));

            Assert.Equal("contenu a", File.ReadAllText(Path.Combine(sortie, "a.txt")));
            Assert.Equal("contenu b", File.ReadAllText(Path.Combine(sortie, "sous", "b.txt")));
        }

        [Fact]
        public void Decompresser_EntreeHorsDuRepertoire_EstRefusee()
        {
            string archive = Path.Combine(_dossier, "piege.zip");
            // The archive is built directly with SharpZipLib because its one entry name starts
            // with .., which points one level above the extraction folder, that is at _dossier
            // itself.
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(archive)))
            {
                zip.PutNextEntry(new ZipEntry("../evade.txt"));
                byte[] octets = Encoding.ASCII.GetBytes("x");
                zip.Write(octets, 0, octets.Length);
            }

            // Extraction must report false and, as checked next, leave no evade.txt in _dossier,
            // the parent of the target folder.
            Assert.False(CompressionOutil.Decompresser(archive, Path.Combine(_dossier, "sortie")));
            Assert.False(File.Exists(Path.Combine(_dossier, "evade.txt")));
        }

        [Fact]
        public void CryptageOutil_Empreintes_EtCryptageAllerRetour()
        {
            // The expected values are fixed lowercase hexadecimal digests of the ASCII string abc.
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", CryptageOutil.CalculerMd5("abc"));
            using (MemoryStream flux = new MemoryStream(Encoding.ASCII.GetBytes("abc")))
            {
                Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", CryptageOutil.CalculeSha1(flux));
                // Seeking to the end before the second hash checks that the stream overload hashes
                // from the start, not from the current position. It must give the same digest as
                // the string overload.
                flux.Seek(0, SeekOrigin.End);
                Assert.Equal("900150983cd24fb0d6963f7d28e17f72", CryptageOutil.CalculerMd5(flux));
            }

            // The plaintext holds a non-ASCII letter, so the round trip also checks text encoding.
            // The ciphertext must differ from the input and decrypt back exactly.
            string crypte = CryptageOutil.Crypte<RijndaelManaged>("mot de passe é");

            Assert.NotEqual("mot de passe é", crypte);
            Assert.Equal("mot de passe é", CryptageOutil.Decrypte<RijndaelManaged>(crypte));
        }

        [Fact]
        public void XmlOutil_Notification_AllerRetourParFichier()
        {
            string fichier = Path.Combine(_dossier, "notification.xml");

            // Serializer returns true on success. The enum level is written and read back along
            // with two strings, one of them accented.
            Assert.True(XmlOutil.Serializer<Notification>(new Notification("Sujet", "Détail", VALVIDEXLogLevel.Warning), fichier));
            Notification relue = XmlOutil.DeSerializer<Notification>(fichier);

            Assert.Equal("Sujet", relue.Sujet);
            Assert.Equal("Détail", relue.Detail);
            Assert.Equal(VALVIDEXLogLevel.Warning, relue.Niveau);
        }

        [Fact]
        public void XmlOutil_FichierAbsent_LeveVALVIDEXFrameworkException()
        {
            // Assert.Throws matches the exact type, so an IO exception or a subclass would fail
            // the test.
            Assert.Throws<VALVIDEXFrameworkException>(() => XmlOutil.DeSerializer<Notification>(Path.Combine(_dossier, "absent.xml")));
        }

        [Fact]
        public void Loggers_Default_EcritLaLigneASonNiveauDansSonFichier()
        {
            // A unique marker lets the test find its own line in a log file that other calls also
            // write to.
            string message = "test-journal-" + Guid.NewGuid().ToString("N");

            Loggers.Default.Warning("{0} {1}", message, 42);

            // Array.Find returns null when no line holds the marker, and the next assertion
            // catches that.
            string ligne = Array.Find(File.ReadAllLines(Loggers.Default.Fichier), l => l.Contains(message));
            Assert.NotNull(ligne);
            // The expected text shows the line format: the level name in brackets, a space, then
            // the format string filled with both arguments, here the marker and 42.
            Assert.Contains("[" + VALVIDEXLogLevel.Warning + "] " + message + " 42", ligne);
        }
        [Fact]
        public void XmlOutil_DictionnaireSerialisable_AllerRetourParFichier()
        {
            string fichier = Path.Combine(_dossier, "dictionnaire.xml");
            VALVIDEXSerializableDictionary<VALVIDEXLogLevel, List<string>> dictionnaire = new VALVIDEXSerializableDictionary<VALVIDEXLogLevel, List<string>>();
            dictionnaire.Add(VALVIDEXLogLevel.Debug, new List<string> { "a", "b" });
            // An empty list checks that an empty value reads back as an empty list rather than
            // being dropped.
            dictionnaire.Add(VALVIDEXLogLevel.Fatal, new List<string>());

            // The return value is not checked here; the read-back assertions fail if serialization
            // did.
            XmlOutil.Serializer<VALVIDEXSerializableDictionary<VALVIDEXLogLevel, List<string>>>(dictionnaire, fichier);
            VALVIDEXSerializableDictionary<VALVIDEXLogLevel, List<string>> relu = XmlOutil.DeSerializer<VALVIDEXSerializableDictionary<VALVIDEXLogLevel, List<string>>>(fichier);

            Assert.Equal(new[] { "a", "b" }, relu[VALVIDEXLogLevel.Debug]);
            Assert.Empty(relu[VALVIDEXLogLevel.Fatal]);
        }

        [Fact]
        public void StreamOutil_CopieToutLeFluxAtraversRemotingStream()
        {
            byte[] contenu = Encoding.ASCII.GetBytes("contenu du document");
            MemoryStream source = new MemoryStream(contenu);
            // Leaving source at its end checks that StreamOutil.Copier copies from the start,
            // because the final assertion expects every byte.
            source.Seek(0, SeekOrigin.End);
            RemotingStream distant = new RemotingStream(new MemoryStream());
            MemoryStream cible = new MemoryStream();

            StreamOutil.Copier(source, distant);
            // distant wraps its own MemoryStream, and its Copier writes what the first copy put
            // there into cible.
            distant.Copier(cible);

            Assert.Equal(contenu, cible.ToArray());
        }
    }
}

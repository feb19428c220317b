// Stand-in for the SQL Server that receives the usage statistics (Persistance, procedure dbo.Log_AddStat).
// SQL Server is not on these machines: this small TDS listener on 127.0.0.1 answers the pre-login and
// login of System.Data.SqlClient (no encryption), takes the stored-procedure calls (RPC) it is sent,
// keeps the procedure name and its parameter values, and answers one row affected.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ServeurSql
{
    /// <summary>
    /// Un appel de procédure reçu : son nom et ses paramètres.
    /// </summary>
    public class AppelProcedure
    {
        public string Procedure { get; set; }
        public Dictionary<string, object> Parametres { get; } = new Dictionary<string, object>();
    }

    public class ServeurTds
    {
        private readonly TcpListener _ecoute;

        public ServeurTds(int pPort)
        {
            _ecoute = new TcpListener(IPAddress.Loopback, pPort);
        }

        /// <summary>
        /// Appels de procédures reçus, dans l'ordre.
        /// </summary>
        public List<AppelProcedure> Appels { get; } = new List<AppelProcedure>();

        public void Demarrer()
        {
            _ecoute.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient client = _ecoute.AcceptTcpClient();
                        new Thread(() => Servir(client)) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true }.Start();
        }

        public void Arreter()
        {
            _ecoute.Stop();
        }

        private void Servir(TcpClient pClient)
        {
            using (pClient)
            {
                NetworkStream flux = pClient.GetStream();
                try
                {
                    while (true)
                    {
                        byte type;
                        byte[] message = LireMessage(flux, out type);
                        if (message == null)
                            return;
                        switch (type)
                        {
                            case 0x12: // PRELOGIN : version, pas de chiffrement, instance par défaut, pas de MARS
                                // The same fixed reply is sent whatever the client's pre-login
                                // offered, so no option is negotiated, unlike a real server, which
                                // answers according to the client's request.
                                EnvoyerPaquet(flux, new byte[] { 0x00, 0x00, 0x15, 0x00, 0x06, 0x01, 0x00, 0x1B, 0x00, 0x01, 0x02, 0x00, 0x1C, 0x00, 0x01,
                                    0x04, 0x00, 0x1D, 0x00, 0x01, 0xFF, 0x0F, 0x00, 0x00, 0x00, 0x00, 0x00, 0x02, 0x00, 0x00 });
                                break;
                            case 0x10: // LOGIN7
                                // The login is accepted without reading the user name or password,
                                // where a real server checks the credentials and refuses a bad
                                // login with an error.
                                EnvoyerPaquet(flux, ReponseConnexion());
                                break;
                            case 0x03: // RPC
                                lock (Appels)
                                    Appels.Add(LireAppel(message));
                                // The procedure is never run: each call gets the same answer of
                                // one row affected and return status 0, whatever its name or
                                // parameters, unlike a real server, which reports the procedure's
                                // own count and status.
                                EnvoyerPaquet(flux, ReponseAppel());
                                break;
                            default:
                                // Other requests, such as a SQL batch, only get an empty DONE and
                                // are not executed, where a real server runs them and sends back
                                // their results or errors.
                                EnvoyerPaquet(flux, Fin(0xFD, 0x00, 0));
                                break;
                        }
                    }
                }
                catch (IOException) { }
            }
        }

        private static byte[] LireMessage(Stream pFlux, out byte pType)
        {
            MemoryStream message = new MemoryStream();
            pType = 0;
            while (true)
            {
                byte[] entete = Lire(pFlux, 8);
                if (entete == null)
                    return null;
                pType = entete[0];
                int longueur = (entete[2] << 8) | entete[3];
                byte[] donnees = Lire(pFlux, longueur - 8);
                if (donnees == null)
                    return null;
                message.Write(donnees, 0, donnees.Length);
                if ((entete[1] & 0x01) != 0)
                    return message.ToArray();
            }
        }

        private static byte[] Lire(Stream pFlux, int pNombre)
        {
            byte[] tampon = new byte[pNombre];
            int lus = 0;
            while (lus < pNombre)
            {
                int n = pFlux.Read(tampon, lus, pNombre - lus);
                if (n <= 0)
                    return null;
                lus += n;
            }
            return tampon;
        }

        private static void EnvoyerPaquet(Stream pFlux, byte[] pDonnees)
        {
            int longueur = pDonnees.Length + 8;
            byte[] entete = { 0x04, 0x01, (byte)(longueur >> 8), (byte)longueur, 0x00, 0x00, 0x01, 0x00 };
            pFlux.Write(entete, 0, 8);
            pFlux.Write(pDonnees, 0, pDonnees.Length);
            pFlux.Flush();
        }

        private static byte[] ReponseConnexion()
        {
            MemoryStream reponse = new MemoryStream();
            BinaryWriter ecriture = new BinaryWriter(reponse);
            byte[] nom = Encoding.Unicode.GetBytes("ServeurSql");
            ecriture.Write((byte)0xAD); // LOGINACK
            ecriture.Write((ushort)(1 + 4 + 1 + nom.Length + 4));
            ecriture.Write((byte)1);
            ecriture.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 }); // TDS 7.4
            ecriture.Write((byte)(nom.Length / 2));
            ecriture.Write(nom);
            ecriture.Write(new byte[] { 13, 0, 0, 0 });
            ecriture.Write(new byte[] { 0xE3, 0x08, 0x00, 0x07, 0x05, 0x09, 0x04, 0xD0, 0x00, 0x34, 0x00 }); // ENVCHANGE : collation
            ecriture.Write(Fin(0xFD, 0x00, 0));
            return reponse.ToArray();
        }

        private static byte[] ReponseAppel()
        {
            MemoryStream reponse = new MemoryStream();
            BinaryWriter ecriture = new BinaryWriter(reponse);
            ecriture.Write(Fin(0xFF, 0x11, 1)); // DONEINPROC : une ligne insérée
            ecriture.Write((byte)0x79); // RETURNSTATUS
            ecriture.Write(0);
            ecriture.Write(Fin(0xFE, 0x00, 0)); // DONEPROC
            return reponse.ToArray();
        }

        private static byte[] Fin(byte pJeton, ushort pEtat, long pLignes)
        {
            MemoryStream fin = new MemoryStream();
            BinaryWriter ecriture = new BinaryWriter(fin);
            ecriture.Write(pJeton);
            ecriture.Write(pEtat);
            ecriture.Write((ushort)0);
            ecriture.Write(pLignes);
            return fin.ToArray();
        }

        private static AppelProcedure LireAppel(byte[] pMessage)
        {
            BinaryReader lecture = new BinaryReader(new MemoryStream(pMessage));
            lecture.ReadBytes(lecture.ReadInt32() - 4); // ALL_HEADERS
            AppelProcedure appel = new AppelProcedure();
            int longueurNom = lecture.ReadUInt16();
            appel.Procedure = longueurNom == 0xFFFF ? "#" + lecture.ReadUInt16() : Encoding.Unicode.GetString(lecture.ReadBytes(longueurNom * 2));
            lecture.ReadUInt16(); // options
            while (lecture.BaseStream.Position < lecture.BaseStream.Length)
            {
                string nom = Encoding.Unicode.GetString(lecture.ReadBytes(lecture.ReadByte() * 2));
                lecture.ReadByte(); // statut
                appel.Parametres[nom] = LireValeur(lecture);
            }
            return appel;
        }

        private static object LireValeur(BinaryReader pLecture)
        {
            byte type = pLecture.ReadByte();
            switch (type)
            {
                case 0xE7: // NVARCHAR
                    ushort max = pLecture.ReadUInt16();
                    pLecture.ReadBytes(5); // collation
                    if (max == 0xFFFF)
                        return LirePlp(pLecture);
                    ushort longueur = pLecture.ReadUInt16();
                    return longueur == 0xFFFF ? null : Encoding.Unicode.GetString(pLecture.ReadBytes(longueur));
                case 0x6F: // DATETIMN
                    pLecture.ReadByte();
                    if (pLecture.ReadByte() == 0)
                        return null;
                    int jours = pLecture.ReadInt32();
                    uint trois = pLecture.ReadUInt32();
                    return new DateTime(1900, 1, 1).AddDays(jours).AddMilliseconds(trois * 10 / 3.0);
                case 0x26: // INTN
                    pLecture.ReadByte();
                    switch (pLecture.ReadByte())
                    {
                        case 0: return null;
                        case 1: return (int)pLecture.ReadByte();
                        case 2: return (int)pLecture.ReadInt16();
                        case 4: return pLecture.ReadInt32();
                        default: return pLecture.ReadInt64();
                    }
                default:
                    // A parameter of any other type throws here, and Servir catches it and closes
                    // the connection without an answer, whereas a real server accepts every
                    // standard parameter type.
                    throw new IOException("Type TDS non pris en charge : " + type);
            }
        }

        private static string LirePlp(BinaryReader pLecture)
        {
            if (pLecture.ReadUInt64() == ulong.MaxValue)
                return null;
            MemoryStream texte = new MemoryStream();
            for (int morceau = pLecture.ReadInt32(); morceau > 0; morceau = pLecture.ReadInt32())
                texte.Write(pLecture.ReadBytes(morceau), 0, morceau);
            return Encoding.Unicode.GetString(texte.ToArray());
        }
    }
}

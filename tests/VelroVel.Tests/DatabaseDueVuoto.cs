/*
 * Serves a minimal TDS endpoint on a loopback port so that SQL client code under test can connect,
 * log in and run commands against an empty DUE database. Accetta takes each connection on its own
 * task. Servi reads whole messages with LeggiMessaggio, answers each message type with fixed bytes
 * through Scrivi, and records every batch or RPC text in Comandi. For RPC commands, Riga adds one
 * row from Righe when the command text contains one of its keys; otherwise the answer carries no
 * rows. Tests fill Righe before the code runs and read Comandi afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace VelroVel.Tests
{
    /// <summary>
    /// Un database DUE vuoto per i test: risponde in TDS, su 127.0.0.1, all'accesso e a ogni comando senza righe, così
    /// che il codice che legge le opzioni o le chiavi trovi null, o la riga di Righe per un comando che ne contiene la
    /// chiave. Registra il testo dei comandi ricevuti.
    /// </summary>
    public sealed class DatabaseDueVuoto : IDisposable
    {
        /// <summary>
        /// Port 0 lets the OS choose a free port; DataSource reads the chosen port back in the
        /// host,port form.
        /// </summary>
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);

        public DatabaseDueVuoto()
        {
            _listener.Start();
            Task.Run(Accetta);
        }

        public string DataSource => $"127.0.0.1,{((IPEndPoint)_listener.LocalEndpoint).Port}";

        /// <summary>
        /// Filled from the connection tasks under a lock on the list itself, so readers that run
        /// while connections are still open should take the same lock.
        /// </summary>
        public List<string> Comandi { get; } = new List<string>();

        /// <summary>
        /// Per un testo che il comando contiene, la riga che riceve: colonne e valori, come nvarchar.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> Righe { get; } = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// Stopping the listener makes the pending accept in Accetta throw, which ends its loop;
        /// open connections end when their client closes.
        /// </summary>
        public void Dispose() => _listener.Stop();

        private async Task Accetta()
        {
            try
            {
                while (true)
                {
                    var client = await _listener.AcceptTcpClientAsync();
                    // Each connection gets its own task, so a client that keeps its connection
                    // open does not block new ones.
                    _ = Task.Run(() => Servi(client));
                }
            }
            catch (ObjectDisposedException)
            {
            }
            catch (SocketException)
            {
            }
        }

        private void Servi(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            {
                try
                {
                    // Loops until the client closes. Leggi then throws EndOfStreamException, a
                    // subclass of IOException, which is caught below.
                    while (true)
                    {
                        var (tipo, dati) = LeggiMessaggio(stream);
                        switch (tipo)
                        {
                            case 0x12: // PRELOGIN: versione, nessuna cifratura
                                Scrivi(stream, new byte[] { 0x00, 0, 11, 0, 6, 0x01, 0, 17, 0, 1, 0xFF, 15, 0, 0x07, 0xD0, 0, 0, 0x02 });
                                break;
                            case 0x10: // LOGIN7: collation (ENVCHANGE), LOGINACK e DONE
                                var accesso = new MemoryStream();
                                accesso.Write(new byte[] { 0xE3, 8, 0, 7, 5, 0x09, 0x04, 0xD0, 0x00, 0x34, 0 }, 0, 11);
                                var nome = Encoding.Unicode.GetBytes("DUE");
                                accesso.WriteByte(0xAD);
                                accesso.Write(BitConverter.GetBytes((short)(1 + 4 + 1 + nome.Length + 4)), 0, 2);
                                accesso.Write(new byte[] { 0x01, 0x74, 0x00, 0x00, 0x04, 3 }, 0, 6);
                                accesso.Write(nome, 0, nome.Length);
                                accesso.Write(new byte[] { 15, 0, 0x07, 0xD0 }, 0, 4);
                                accesso.Write(Done(0xFD), 0, 13);
                                Scrivi(stream, accesso.ToArray());
                                break;
                            case 0x01: // SQL batch
                                // The batch begins with a block whose length is its first four
                                // bytes, and SaltaIntestazioni returns that offset. For example, a
                                // value of 22 makes the text start at byte 22, and the remaining
                                // bytes are decoded as UTF-16.
                                lock (Comandi) Comandi.Add(Encoding.Unicode.GetString(dati, SaltaIntestazioni(dati), dati.Length - SaltaIntestazioni(dati)));
                                Scrivi(stream, Done(0xFD));
                                break;
                            case 0x03: // RPC (sp_executesql): il testo è il primo parametro
                                // The whole RPC payload is decoded as UTF-16, non-text bytes
                                // included. The recorded text is only searched with Contains, so
                                // the extra characters around the statement do not matter.
                                var testo = Encoding.Unicode.GetString(dati);
                                lock (Comandi) Comandi.Add(testo);
                                var rpc = new MemoryStream();
                                // Riga writes nothing when no key of Righe matches, which leaves
                                // only the fixed bytes and the final DONE.
                                Riga(rpc, testo);
                                rpc.Write(new byte[] { 0x79, 0, 0, 0, 0 }, 0, 5);
                                rpc.Write(Done(0xFE), 0, 13);
                                Scrivi(stream, rpc.ToArray());
                                break;
                            default:
                                Scrivi(stream, Done(0xFD));
                                break;
                        }
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        /// <summary>
        /// COLMETADATA e ROW della riga di Righe che il comando chiede, poi il DONE della SELECT; niente per gli altri.
        /// </summary>
        private void Riga(MemoryStream risposta, string comando)
        {
            // The first entry whose key occurs in the command wins, so two keys found in the same
            // command select only one row.
            var riga = Righe.Where(x => comando.Contains(x.Key)).Select(x => x.Value).FirstOrDefault();
            if (riga == null) return;

            var writer = new BinaryWriter(risposta);
            writer.Write((byte)0x81);
            // Writes the column count, then for each column the fixed bytes and its name. The
            // name's length is written as a single byte that counts UTF-16 characters, not bytes.
            writer.Write((ushort)riga.Count);
            foreach (var colonna in riga.Keys)
            {
                writer.Write(0);
                writer.Write((ushort)1);
                writer.Write(new byte[] { 0xE7, 0x40, 0x1F, 0x09, 0x04, 0xD0, 0x00, 0x34, (byte)colonna.Length });
                writer.Write(Encoding.Unicode.GetBytes(colonna));
            }

            writer.Write((byte)0xD1);
            // Values follow in the dictionary's order, the same order as the Keys written above.
            // Each value is prefixed by its UTF-16 byte length, so "12" gives 4.
            foreach (var valore in riga.Values.Select(Encoding.Unicode.GetBytes))
            {
                writer.Write((ushort)valore.Length);
                writer.Write(valore);
            }

            writer.Write(Done(0xFF));
        }

        /// <summary>
        /// A payload shorter than four bytes gives offset 0, so the whole payload is decoded.
        /// </summary>
        private static int SaltaIntestazioni(byte[] dati) => dati.Length >= 4 ? BitConverter.ToInt32(dati, 0) : 0;

        /// <summary>
        /// Builds a 13-byte reply with the given token first and every other byte zero.
        /// </summary>
        private static byte[] Done(byte token)
        {
            var done = new byte[13];
            done[0] = token;
            return done;
        }

        private static (byte Tipo, byte[] Dati) LeggiMessaggio(Stream stream)
        {
            var dati = new MemoryStream();
            byte tipo;
            byte stato;
            // Packets are appended until one has status bit 0x01 set, so a message split over
            // several packets is returned whole.
            do
            {
                var intestazione = Leggi(stream, 8);
                tipo = intestazione[0];
                stato = intestazione[1];
                // The 16-bit length is big-endian and counts the 8-byte header. For example, bytes
                // 0x00 0x20 give 32, which means a 24-byte body.
                var lunghezza = (intestazione[2] << 8) | intestazione[3];
                var corpo = Leggi(stream, lunghezza - 8);
                dati.Write(corpo, 0, corpo.Length);
            }
            while ((stato & 0x01) == 0);

            return (tipo, dati.ToArray());
        }

        private static byte[] Leggi(Stream stream, int quanti)
        {
            var buffer = new byte[quanti];
            for (var letti = 0; letti < quanti;)
            {
                var n = stream.Read(buffer, letti, quanti - letti);
                // A zero-byte read means the client closed the connection partway through a header
                // or a body.
                if (n == 0) throw new EndOfStreamException();
                letti += n;
            }

            return buffer;
        }

        private static void Scrivi(Stream stream, byte[] corpo)
        {
            var pacchetto = new byte[corpo.Length + 8];
            pacchetto[0] = 0x04;
            pacchetto[1] = 0x01;
            // Writes the same big-endian length that LeggiMessaggio reads, header included, so a
            // 13-byte DONE gives 21, bytes 0x00 0x15. Status 0x01 marks each reply as a single,
            // final packet, matching the loop condition in LeggiMessaggio.
            pacchetto[2] = (byte)(pacchetto.Length >> 8);
            pacchetto[3] = (byte)pacchetto.Length;
            pacchetto[6] = 1;
            Buffer.BlockCopy(corpo, 0, pacchetto, 8, corpo.Length);
            stream.Write(pacchetto, 0, pacchetto.Length);
        }
    }
}

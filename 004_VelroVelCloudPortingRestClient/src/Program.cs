using System;
using System.Collections.Generic;
using System.Threading;

namespace VelroVel.Cloud.Porting.RestClient
{
    /// <summary>
    /// Il processo residente che lo scheduler avvia: l'upload, l'upload dei documenti e il download, ognuno nel suo
    /// thread (CtUp, CtUpDocumenti, CtDown), che ripete il suo Execute con una pausa tra una passata e l'altra finché il
    /// processo non viene fermato. Cosa fa ogni passata lo decide l'inizializzazione, dalla configurazione.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// La pausa di ogni thread tra una passata e la successiva.
        /// </summary>
        public static readonly TimeSpan PausaTraLePassate = TimeSpan.FromMinutes(1);

        public static void Main(string[] args)
        {
            AutoMapper.Mapper.Initialize(configuration => configuration.CreateMissingTypeMaps = true);

            var threads = new List<Thread>
            {
                new Thread(() => Ripeti(StartPortingUpload.Execute)),
                new Thread(() => Ripeti(StartPortingUploadDocumenti.Execute)),
                new Thread(() => Ripeti(StartPortingDownload.Execute))
            };

            threads.ForEach(thread => thread.Start());
            threads.ForEach(thread => thread.Join());
        }

        private static void Ripeti(Action passata)
        {
            while (true)
            {
                passata();
                Thread.Sleep(PausaTraLePassate);
            }
        }
    }
}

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
        private static readonly TimeSpan PausaTraLePassate = TimeSpan.FromMinutes(1);

        public static void Main(string[] args)
        {
            InizializzaAutoMapper();

            var threads = new List<Thread>
            {
                new Thread(() => Ripeti(StartPortingUpload.Execute)),
                new Thread(() => Ripeti(StartPortingUploadDocumenti.Execute)),
                new Thread(() => Ripeti(StartPortingDownload.Execute))
            };

            threads.ForEach(thread => thread.Start());
            threads.ForEach(thread => thread.Join());
        }

        /// <summary>
        /// Lo statico Mapper.Map dei servizi: le mappe create al primo uso, senza chiedere una sorgente per i membri che
        /// il chiamante imposta dopo (IsAggiornaChiaveRaccordoNotTracking).
        /// </summary>
        public static void InizializzaAutoMapper()
        {
            AutoMapper.Mapper.Initialize(configuration =>
            {
                configuration.CreateMissingTypeMaps = true;
                configuration.ValidateInlineMaps = false;
            });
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

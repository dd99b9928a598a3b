using System.Collections.Generic;
using System.Threading;
using VelroVel.Cloud.Porting.Services.Config;

namespace VelroVel.Cloud.Porting.RestClient
{
    /// <summary>
    /// L'avvio schedulato del client: l'upload, e l'upload dei documenti e il download quando la configurazione li
    /// abilita, ognuno nel suo thread (CtUp, CtUpDocumenti, CtDown), e attende che finiscano.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            AutoMapper.Mapper.Initialize(configuration => configuration.CreateMissingTypeMaps = true);

            var configReader = new ConfigReader();
            configReader.Load();
            var configuration = configReader.Config?.VelroVelCloudPorting?.Configuration;

            var threads = new List<Thread> { new Thread(StartPortingUpload.Execute) };
            if (configuration?.IsAbilitaUploadDocumenti == true)
            {
                threads.Add(new Thread(StartPortingUploadDocumenti.Execute));
            }

            if (configuration?.IsAbilitaDownload == true)
            {
                threads.Add(new Thread(StartPortingDownload.Execute));
            }

            threads.ForEach(thread => thread.Start());
            threads.ForEach(thread => thread.Join());
        }
    }
}

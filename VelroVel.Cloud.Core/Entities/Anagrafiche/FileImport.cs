/*
 * Tracks a full file path, an optional process identifier, and a flag for whether the file was
 * imported.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class FileImport : BaseAziendaAnagraficaEntity
    {
        public string FullFilePath { get; set; }

        public long? ProcessIdentifier { get; set; }

        public bool IsImported { get; set; }
    }
}

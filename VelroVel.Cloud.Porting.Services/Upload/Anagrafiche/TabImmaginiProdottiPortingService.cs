using System;
using System.IO;
using System.Linq;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Immagine;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le immagini dei prodotti (tabImmaginiProdotti): immagini generiche dell'entità Articolo del cloud, per l'articolo
    /// della riga. Il file è quello del percorso della riga (PathImmagineRaccordo), mandato in base64 con il suo nome;
    /// un file che non si può leggere lascia il nome vuoto, e il rest service scarta l'immagine.
    /// </summary>
    public class TabImmaginiProdottiPortingService : BaseUploadPortingService<ImmagineDtoSave, ImmagineDtoSave, ImmagineDto>
    {
        public TabImmaginiProdottiPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabImmaginiProdotti";

        protected override string[] ChiaviTabellaDue => new[] { "idImmagine" };

        protected override string ColonneDto => "ISNULL((SELECT IdCloud FROM tabArticoli WHERE IdArticolo = t.idArticolo), 0) AS RecordId, 2 AS ImmagineType";

        public override ImmagineDtoSave FromDbToDtoInsert(DueKeyWrapper dueKeyWrapper, ImmagineDto entityDto = null)
        {
            var immagineDtoSave = base.FromDbToDtoInsert(dueKeyWrapper, entityDto);
            if (immagineDtoSave == null)
            {
                return null;
            }

            immagineDtoSave.EntitaId = _optionManagerIdentifier?.EntitaDto?.FirstOrDefault(x => x.Codice == "Articolo")?.Id ?? 0;
            immagineDtoSave.NomeOriginaleImmagine = null;
            try
            {
                immagineDtoSave.Base64ImageUpload = Convert.ToBase64String(File.ReadAllBytes(immagineDtoSave.PathImmagineRaccordo));
                immagineDtoSave.NomeOriginaleImmagine = Path.GetFileName(immagineDtoSave.PathImmagineRaccordo);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException)
            {
            }

            return immagineDtoSave;
        }

        public override ImmagineDtoSave FromDbToDtoUpdate(DueKeyWrapper dueKeyWrapper, ImmagineDto entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }
    }
}

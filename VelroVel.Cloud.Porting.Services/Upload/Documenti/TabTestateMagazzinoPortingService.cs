using VelroVel.Cloud.Core.Dto.Documenti.MovimentoMagazzino;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ORM;

namespace VelroVel.Cloud.Porting.Services.Upload.Documenti
{
    /// <summary>
    /// Le testate dei movimenti di magazzino (tabTestateMagazzino). Quando un movimento ha il suo IdCloud, la fattura accompagnatoria che lo cita si ricarica.
    /// </summary>
    public class TabTestateMagazzinoPortingService : BaseUploadPortingService<MovimentoMagazzinoDtoSave, MovimentoMagazzinoDtoSave, MovimentoMagazzinoDto>
    {
        public TabTestateMagazzinoPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabTestateMagazzino";

        protected override string[] ChiaviTabellaDue => new[] { "IdTestata" };

        protected override string ColonneDto => string.Join(", ",
            DocumentiDue.Testata,
            DocumentiDue.Rif("MagazzinoId", "tabMagazzini", "IdMagazzino", "idMagazzinoPartenza"),
            DocumentiDue.Rif("DestinazioneId", "tabDestinazioni", "idDestinazione", "IdDestinazione"));

        /// <summary>
        /// La riga DUE del movimento; null se non c'è più.
        /// </summary>
        public tabTestateMagazzino GetRecordDue(DueKeyWrapper dueKeyWrapper)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            return rigaDue == null ? null : Popola(new tabTestateMagazzino(), rigaDue);
        }

        /// <summary>
        /// Tocca, senza contesto di change tracking, la fattura accompagnatoria del movimento (IdTestataMagazzino): il prossimo caricamento la porta con il riferimento al movimento nel cloud.
        /// </summary>
        public void RefreshFatturaAccompagnatoria(int idTestata)
        {
            EseguiDue("UPDATE tabTestateFatture SET IdTestataMagazzino = IdTestataMagazzino WHERE IdTestataMagazzino = @Id", new { Id = idTestata });
        }
    }
}

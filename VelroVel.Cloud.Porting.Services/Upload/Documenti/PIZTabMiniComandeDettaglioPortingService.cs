/*
 * Describes the PIZ_tabMiniComande_Dettaglio rows, keyed by id, for upload as order-ticket line
 * DTOs, and can rebuild a row as a PIZ_tabMiniComande_Dettaglio entity from the local data.
 */
using VelroVel.Cloud.Core.Dto.MiniComanda;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ORM;

namespace VelroVel.Cloud.Porting.Services.Upload.Documenti
{
    /// <summary>
    /// Le righe delle comande (PIZ_tabMiniComande_Dettaglio): pietanze e variazioni.
    /// </summary>
    public class PIZTabMiniComandeDettaglioPortingService : BaseUploadPortingService<MiniComandaDettaglioDtoSave, MiniComandaDettaglioDtoSave, MiniComandaDettaglioDto>
    {
        public PIZTabMiniComandeDettaglioPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "PIZ_tabMiniComande_Dettaglio";

        protected override string[] ChiaviTabellaDue => new[] { "id" };

        /// <summary>
        /// MiniComandaId is 0 when the ticket or its IdCloud is missing. ProdottoId comes from the
        /// dish (IdPietanza) and, only when that gives NULL, from the variation (IdVariazioneAna).
        /// CategoriaId reads the Cat column.
        /// </summary>
        protected override string ColonneDto => string.Join(", ",
            DocumentiDue.RifNonNullo("MiniComandaId", "PIZ_tabMiniComande", "idComanda", "IdComanda"),
            "ISNULL((SELECT IdCloudProdotto FROM PIZ_tabPietanze WHERE idPietanza = t.IdPietanza), (SELECT IdCloudProdotto FROM PIZ_tabVariazioni WHERE idVariazione = t.IdVariazioneAna)) AS ProdottoId",
            DocumentiDue.Rif("CategoriaId", "PIZ_tabCategorie", "idCategoria", "Cat"),
            DocumentiDue.Imposta);

        /// <summary>
        /// La riga DUE della comanda; null se non c'è più.
        /// </summary>
        public PIZ_tabMiniComande_Dettaglio GetRecordDue(DueKeyWrapper dueKeyWrapper)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            // Popola copies the row from GetRigaDue onto a fresh entity; a vanished row returns
            // null instead of an empty entity.
            return rigaDue == null ? null : Popola(new PIZ_tabMiniComande_Dettaglio(), rigaDue);
        }
    }
}

using System.Collections.Generic;
using VelroVel.Cloud.Core.Dto.MiniComanda;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ORM;

namespace VelroVel.Cloud.Porting.Services.Upload.Documenti
{
    /// <summary>
    /// Le comande (PIZ_tabMiniComande). Quando una comanda ha il suo IdCloud, i documenti che la citano si ricaricano.
    /// </summary>
    public class PIZTabMiniComandePortingService : BaseUploadPortingService<MiniComandaDtoSave, MiniComandaDtoSave, MiniComandaDto>
    {
        public PIZTabMiniComandePortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "PIZ_tabMiniComande";

        protected override string[] ChiaviTabellaDue => new[] { "idComanda" };

        protected override string ColonneDto => string.Join(", ",
            DocumentiDue.Rif("ClienteId", "tabClienti", "IdCliente", "IdCliente"),
            DocumentiDue.Rif("ZonaId", "tabZone", "IdZona", "IdZona"),
            DocumentiDue.Fattorino,
            DocumentiDue.Posizione,
            DocumentiDue.Rif("FidelityId", "tabFidelity_Tessere", "ID", "IdTesseraFidelity"),
            DocumentiDue.Rif("OrigineId", "PIZ_tabOrigini", "idOrigine", "OrigineComanda"),
            DocumentiDue.Rif("TipologiaConsegnaId", "PIZ_tabTipologieConsegna", "id", "IdTipologiaConsegna"));

        /// <summary>
        /// La riga DUE della comanda; null se non c'è più.
        /// </summary>
        public PIZ_tabMiniComande GetRecordDue(DueKeyWrapper dueKeyWrapper)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            return rigaDue == null ? null : Popola(new PIZ_tabMiniComande(), rigaDue);
        }

        /// <summary>
        /// Tocca, senza contesto di change tracking, le testate dei documenti della comanda: il prossimo caricamento le porta con il riferimento alla comanda nel cloud.
        /// </summary>
        public void RefreshDocumentiPerMiniComanda(int idComanda)
        {
            EseguiDue("UPDATE tabTestateScontrini SET IdComanda = IdComanda WHERE IdComanda = @Id; UPDATE tabTestatePreconti SET IdComanda = IdComanda WHERE IdComanda = @Id; " +
                "UPDATE tabTestateRicevute SET IdComanda = IdComanda WHERE IdComanda = @Id; UPDATE tabTestateFatture SET IdComanda = IdComanda WHERE IdComanda = @Id", new { Id = idComanda });
        }

        public List<int> GetIdPIZTabMiniComandeDettaglioFromIdComanda(DueKeyWrapper dueKeyWrapper)
        {
            return LeggiColonnaDue<int>("SELECT id FROM PIZ_tabMiniComande_Dettaglio WHERE IdComanda = @Id", new { Id = dueKeyWrapper.IntKeys[0] });
        }
    }
}

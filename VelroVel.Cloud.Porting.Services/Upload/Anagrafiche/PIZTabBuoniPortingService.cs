/*
 * Uploads the voucher types as a pair of DTOs built from one DUE row, keyed on idTipoBuono, with
 * the id as text for Codice. Every conversion entry point ends in FromDbToDtoInsert.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.Buono;
using VelroVel.Cloud.Core.Dto.Anagrafiche.OggettoGrafico;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// I tipi di buono (PIZ_tabBuoni), con il loro oggetto grafico.
    /// </summary>
    public class PIZTabBuoniPortingService : BaseUploadPortingService<BuonoDtoSaves, BuonoDtoSaves, BuonoDtos>
    {
        public PIZTabBuoniPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "PIZ_tabBuoni";

        protected override string[] ChiaviTabellaDue => new[] { "idTipoBuono" };

        protected override string ColonneDto => "CAST(t.idTipoBuono AS nvarchar(20)) AS Codice";

        /// <summary>
        /// Reads the DUE row for the key and returns null when there is none. Otherwise both DTOs
        /// come from that same row, each over its own part of the cloud pair; that part is null
        /// when entityDto is null.
        /// </summary>
        public override BuonoDtoSaves FromDbToDtoInsert(DueKeyWrapper dueKeyWrapper, BuonoDtos entityDto = null)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            return rigaDue == null ? null : new BuonoDtoSaves
            {
                BuonoDtoSave = FromRigaDue<BuonoDtoSave>(rigaDue, entityDto?.BuonoDto),
                OggettoGraficoDtoSave = FromRigaDue<OggettoGraficoDtoSave>(rigaDue, entityDto?.OggettoGraficoDto)
            };
        }

        /// <summary>
        /// Insert and update build the same result.
        /// </summary>
        public override BuonoDtoSaves FromDbToDtoUpdate(DueKeyWrapper dueKeyWrapper, BuonoDtos entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }

        public BuonoDtoSaves FromDbToDtoInsertData(DueKeyWrapper dueKeyWrapper, BuonoDtos entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }

        /// <summary>
        /// Same as insert, though here entityDto has no default and must be passed.
        /// </summary>
        public BuonoDtoSaves FromDbToDtoUpdateData(DueKeyWrapper dueKeyWrapper, BuonoDtos entityDto)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }
    }
}

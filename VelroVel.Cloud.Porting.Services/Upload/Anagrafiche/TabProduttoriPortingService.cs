/*
 * Maps producer rows of tabProduttori, keyed by the integer IdProduttore, to cloud producer DTOs.
 * It also exposes each row's Codice and Descrizione, read from the same row lookup.
 */
using System;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Produttore;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// I produttori (tabProduttori); uno senza IdCloud si cerca nel cloud per codice o, senza codice, per descrizione.
    /// </summary>
    public class TabProduttoriPortingService : BaseUploadPortingService<ProduttoreDtoSave, ProduttoreDtoSave, ProduttoreDto>
    {
        public TabProduttoriPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabProduttori";

        protected override string[] ChiaviTabellaDue => new[] { "IdProduttore" };

        /// <summary>
        /// Reads Codice from the row, matching the column name case-insensitively. The
        /// null-conditional access returns null when no row matches the key.
        /// </summary>
        public string GetCodiceFromChiaveTabellaDue(DueKeyWrapper dueKeyWrapper)
        {
            return (string)GetRigaDue(dueKeyWrapper)?.GetValue("Codice", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Does the same lookup for Descrizione, and also returns null when the row is missing.
        /// </summary>
        public string GetDescrizioneFromChiaveTabellaDue(DueKeyWrapper dueKeyWrapper)
        {
            return (string)GetRigaDue(dueKeyWrapper)?.GetValue("Descrizione", StringComparison.OrdinalIgnoreCase);
        }
    }
}

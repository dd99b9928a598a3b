/*
 * Turns one DUE setting row into a partial update of the company's address. The row's descrizione
 * picks the target DTO property, and the row's Valore becomes that property's value. Settings
 * whose description is missing or not in the table give null, and update behaves exactly like
 * insert.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using VelroVel.Cloud.Core.Dto.Anagrafiche.SoggettoIndirizzo;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le impostazioni di DUE (tabImpostazioni) con l'indirizzo dell'azienda: ognuna aggiorna la proprietà dell'indirizzo del soggetto dell'azienda che le corrisponde. Le altre impostazioni danno null.
    /// </summary>
    public class TabImpostazioniDatiAziendaSoggettoIndirizzoIndirizzoPortingService : BaseUploadPortingService<SoggettoIndirizzoDtoSave, SoggettoIndirizzoDtoSave, SoggettoIndirizzoDto>
    {
        /// <summary>
        /// Maps setting descriptions to address DTO property names. Three of them are renamed, for
        /// example Citta becomes ComuneString.
        /// </summary>
        private static readonly Dictionary<string, string> ProprietaImpostazioni = new Dictionary<string, string>
        {
            { "Indirizzo", "Indirizzo" }, { "CAP", "CAP" }, { "Citta", "ComuneString" }, { "Provincia", "ProvinciaString" }, { "Nazione", "StatoString" }
        };

        public TabImpostazioniDatiAziendaSoggettoIndirizzoIndirizzoPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabImpostazioni";

        protected override string[] ChiaviTabellaDue => new[] { "idImpostazione" };

        public override SoggettoIndirizzoDtoSave FromDbToDtoInsert(DueKeyWrapper dueKeyWrapper, SoggettoIndirizzoDto entityDto = null)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            // The column is read case-insensitively, but the dictionary lookup uses the default
            // case-sensitive comparer. A null descrizione becomes the empty string, which matches
            // no key and leads to null.
            if (rigaDue == null || !ProprietaImpostazioni.TryGetValue((string)rigaDue.GetValue("descrizione", StringComparison.OrdinalIgnoreCase) ?? string.Empty, out var proprieta))
            {
                return null;
            }

            // The DTO is built from an empty row and the existing entity, then Popola applies a
            // single-property object. For example, descrizione "Citta" with Valore "Roma" gives
            // {ComuneString: "Roma"}.
            return Popola(FromRigaDue<SoggettoIndirizzoDtoSave>(new JObject(), entityDto), new JObject { [proprieta] = rigaDue.GetValue("Valore", StringComparison.OrdinalIgnoreCase) });
        }

        public override SoggettoIndirizzoDtoSave FromDbToDtoUpdate(DueKeyWrapper dueKeyWrapper, SoggettoIndirizzoDto entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }
    }
}

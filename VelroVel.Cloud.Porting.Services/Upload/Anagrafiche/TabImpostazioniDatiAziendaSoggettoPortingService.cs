/*
 * Turns one DUE setting row into a partial update of the company's subject. The row's descrizione
 * picks the subject property, and the row's Valore becomes its value. Descriptions outside the
 * table give null, and update behaves exactly like insert.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Soggetto;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le impostazioni di DUE (tabImpostazioni) con i dati dell'azienda: ognuna aggiorna la proprietà del soggetto dell'azienda che le corrisponde. Le altre impostazioni danno null.
    /// </summary>
    public class TabImpostazioniDatiAziendaSoggettoPortingService : BaseUploadPortingService<SoggettoDtoSave, SoggettoDtoSave, SoggettoDto>
    {
        /// <summary>
        /// Maps setting descriptions to subject property names. Only EmailPEC is renamed, to Pec;
        /// the others keep their names.
        /// </summary>
        private static readonly Dictionary<string, string> ProprietaImpostazioni = new Dictionary<string, string>
        {
            { "RagioneSociale", "RagioneSociale" }, { "PartitaIva", "PartitaIva" }, { "CodiceFiscale", "CodiceFiscale" }, { "Telefono", "Telefono" }, { "Fax", "Fax" }, { "Email", "Email" }, { "EmailPEC", "Pec" }, { "SitoInternet", "SitoInternet" }
        };

        public TabImpostazioniDatiAziendaSoggettoPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabImpostazioni";

        protected override string[] ChiaviTabellaDue => new[] { "idImpostazione" };

        public override SoggettoDtoSave FromDbToDtoInsert(DueKeyWrapper dueKeyWrapper, SoggettoDto entityDto = null)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            // The lookup is case-sensitive on the description. A missing description becomes the
            // empty string and gives null.
            if (rigaDue == null || !ProprietaImpostazioni.TryGetValue((string)rigaDue.GetValue("descrizione", StringComparison.OrdinalIgnoreCase) ?? string.Empty, out var proprieta))
            {
                return null;
            }

            // Only the chosen property is filled from the row. For example, descrizione "EmailPEC"
            // gives {Pec: Valore}.
            return Popola(FromRigaDue<SoggettoDtoSave>(new JObject(), entityDto), new JObject { [proprieta] = rigaDue.GetValue("Valore", StringComparison.OrdinalIgnoreCase) });
        }

        public override SoggettoDtoSave FromDbToDtoUpdate(DueKeyWrapper dueKeyWrapper, SoggettoDto entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }
    }
}

/*
 * Read and save shapes for a RegistrazioneIncasso, tied to a RegistrazioneTestata by a nullable
 * id. The save shape repeats every field of the read shape except Codice and Descrizione, which it
 * does not declare.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.RegistrazioneIncasso
{
    public class RegistrazioneIncassoDto : BaseAziendaEntityDto
    {
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public long? RegistrazioneTestataId { get; set; }
        public FwkEnumeratori.RegistrazioneIncassoPagamentoType RegistrazioneIncassoPagamentoType { get; set; }
        /// <summary>
        /// NumeroPagamenti and Importo are non-nullable, so an unset value reads as 0 and can't be
        /// told apart from an explicit zero.
        /// </summary>
        public int NumeroPagamenti { get; set; }
        public bool IsFlagExport { get; set; }
        public long? ValutaId { get; set; }
        public decimal Importo { get; set; }
        /// <summary>
        /// Both dates are nullable, and nothing here requires DataChiusura to come after
        /// DataIncasso.
        /// </summary>
        public DateTime? DataIncasso { get; set; }
        public DateTime? DataChiusura { get; set; }
    }

    public class RegistrazioneIncassoDtoSave : BaseCodiceDescrizioneEmptyAllowedDtoSave
    {
        public long? RegistrazioneTestataId { get; set; }
        public FwkEnumeratori.RegistrazioneIncassoPagamentoType RegistrazioneIncassoPagamentoType { get; set; }
        public int NumeroPagamenti { get; set; }
        public bool IsFlagExport { get; set; }
        public long? ValutaId { get; set; }
        public decimal Importo { get; set; }
        public DateTime? DataIncasso { get; set; }
        public DateTime? DataChiusura { get; set; }
    }
}

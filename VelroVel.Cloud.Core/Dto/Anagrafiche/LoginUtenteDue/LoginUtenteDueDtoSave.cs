/*
 * Save shape with exactly the same properties as LoginUtenteDueDto, description strings included.
 * It builds on BaseEntityDtoSave rather than a base that carries a code.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using System;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.LoginUtenteDue
{
    public class LoginUtenteDueDtoSave : BaseEntityDtoSave
    {
        public long? CassaId { get; set; }
        public long? MagazzinoId { get; set; }
        public long? IdCassaDue { get; set; }
        /// <summary>
        /// Description text is accepted on save here, unlike the other save shapes in this set,
        /// which leave flattened strings out.
        /// </summary>
        public string CassaDescrizione { get; set; }
        public long? IdMagazzinoDue { get; set; }
        public string MagazzinoDescrizione { get; set; }
        public string Nome { get; set; }
        public string Cognome { get; set; }
        public string UtenteDueDescrizione { get; set; }
        public string PersonaDescrizione { get; set; }
        /// <summary>
        /// Non-nullable long, so omitting it sends 0.
        /// </summary>
        public long IdOperazioneDue { get; set; }
        public string OperazioneDescrizioneDue { get; set; }
        public DateTime? DataOraOperazioneDue { get; set; }
        public DateTime? DataCreazDue { get; set; }
        public DateTime? DataAggDue { get; set; }
        public string UtenteUltimoAccessoDue { get; set; }
    }
}

/*
 * Read model for a user login record. It holds optional Cassa and Magazzino links in two id forms,
 * person names, the last operation with its time, and creation and update times.
 */
using VelroVel.Cloud.Core.Dto.Base;
using System;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.LoginUtenteDue
{
    public class LoginUtenteDueDto : BaseAziendaEntityDto
    {
        public long? CassaId { get; set; }
        public long? MagazzinoId { get; set; }
        /// <summary>
        /// IdCassaDue is a separate nullable id beside CassaId, and nothing here keeps the two
        /// equal.
        /// </summary>
        public long? IdCassaDue { get; set; }
        public string CassaDescrizione { get; set; }
        public long? IdMagazzinoDue { get; set; }
        public string MagazzinoDescrizione { get; set; }
        public string Nome { get; set; }
        public string Cognome { get; set; }
        public string UtenteDueDescrizione { get; set; }
        public string PersonaDescrizione { get; set; }
        /// <summary>
        /// Non-nullable, so an unset operation id reads as 0.
        /// </summary>
        public long IdOperazioneDue { get; set; }
        public string OperazioneDescrizioneDue { get; set; }
        public DateTime? DataOraOperazioneDue { get; set; }
        public DateTime? DataCreazDue { get; set; }
        public DateTime? DataAggDue { get; set; }
        public string UtenteUltimoAccessoDue { get; set; }
    }
}

using VelroVel.Cloud.Core.Entities.Base;
using System;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public partial class LoginUtenteDue : BaseAziendaEntity
    {

        //virtual Cassa
        public virtual Cassa Cassa { get; set; }
        //NOT required
        public long? CassaId { get; set; }

        //virtual Magazzino
        public virtual Magazzino Magazzino { get; set; }
        //NOT required
        public long? MagazzinoId { get; set; }




        //NOT required
        public long? IdCassaDue { get; set; }

        //NOT required
        public string CassaDescrizione { get; set; }

        //NOT required
        public long? IdMagazzinoDue { get; set; }

        //NOT required
        public string MagazzinoDescrizione { get; set; }

        //NOT required
        public string Nome { get; set; }

        //NOT required
        public string Cognome { get; set; }

        //NOT required
        public string UtenteDueDescrizione { get; set; }

        //NOT required
        public string PersonaDescrizione { get; set; }

        //NOT required
        public long IdOperazioneDue { get; set; }

        //NOT required
        public string OperazioneDescrizioneDue { get; set; }

        //NOT required
        public DateTime? DataOraOperazioneDue { get; set; }

        //NOT required
        public DateTime? DataCreazDue { get; set; }

        //NOT required
        public DateTime? DataAggDue { get; set; }

        //NOT required
        public string UtenteUltimoAccessoDue { get; set; }

    }
}

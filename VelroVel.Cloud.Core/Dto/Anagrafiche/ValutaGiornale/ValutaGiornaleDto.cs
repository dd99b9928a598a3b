/*
 * A ValutaGiornale as read, with Codice, Descrizione and nullable DataOraInizioValidita and
 * DataOraFineValidita values.
 */
using VelroVel.Cloud.Core.Dto.Base;
using System;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.ValutaGiornale
{
    public class ValutaGiornaleDto : BaseAziendaEntityDto
    {
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public DateTime? DataOraInizioValidita { get; set; }
        public DateTime? DataOraFineValidita { get; set; }
    }
}

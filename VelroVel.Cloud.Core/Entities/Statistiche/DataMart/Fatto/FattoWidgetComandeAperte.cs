/*
 * Fact row of open comande for one Azienda and PosizioneSala on a DataGiornoCompetenza, with
 * string esercizio bounds and decimal totals and counts.
 */
using System;
using VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Base;

namespace VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Fatto
{
    public class FattoWidgetComandeAperte : BaseFattoDataMart
    {
        public long? AziendaId { get; set; }
        public long? PosizioneSalaId { get; set; }
        public DateTime? DataGiornoCompetenza { get; set; }
        public string OrarioEsercizioDa { get; set; }
        public string OrarioEsercizioA { get; set; }
        public decimal TotaleComandeAperteIvato { get; set; }
        public decimal NumeroComandeAperte { get; set; }
        public decimal NumeroCopertiAPagamentoGiornaliero { get; set; }
    }
}

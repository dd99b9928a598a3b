/*
 * Serves as the read-side shape of one payment row of a non-fiscal receipt, derived from
 * BaseAziendaEntityDto. It has a ModalitaIncassoDescrizione display field beside
 * ModalitaIncassoId.
 */
using System;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Documenti.ScontrinoNonFiscalePagamento
{
    public class ScontrinoNonFiscalePagamentoDto : BaseAziendaEntityDto
    {
		public string ModalitaIncassoDescrizione  { get; set; } 
		 
		/// <summary>
		/// Unlike the line rows, the parent id here is non-nullable, so it reads 0 when unset.
		/// </summary>
		public long ScontrinoNonFiscaleId  { get; set; }  
		public long ModalitaIncassoId  { get; set; }  
		public System.DateTime? DataScadenza  { get; set; }  
		public decimal ImportoIncassato  { get; set; }  
		public decimal ImportoDaIncassare  { get; set; }  
		public long? BuonoId  { get; set; }  
		public System.DateTime? DataIncasso  { get; set; }  
		/// <summary>
		/// This flag is set independently of the two amounts above.
		/// </summary>
		public bool IsSaldatoPagamento  { get; set; }  
		public string IngenicoAuthCode { get; set; }  
		public string IngenicoTicket { get; set; }  
		public int? IngenicoTipoCard { get; set; }  
		public string Note  { get; set; }  
		public int? Priorita  { get; set; }  

	}
}

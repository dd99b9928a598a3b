/*
 * Serves as the input shape for one payment row saved with ScontrinoNonFiscaleDtoIudSave. It has
 * the same fields as the read type, minus the description.
 */
using System;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Core.Dto.Base.DtoIudSave;

namespace VelroVel.Cloud.Core.Dto.Documenti.ScontrinoNonFiscalePagamento
{
    public class ScontrinoNonFiscalePagamentoDtoIudSave : BaseEntityDtoIudSave
    {
		public long ScontrinoNonFiscaleId  { get; set; }  
		public long ModalitaIncassoId  { get; set; }  
		/// <summary>
		/// Both dates are nullable and stay null unless set.
		/// </summary>
		public System.DateTime? DataScadenza  { get; set; }  
		public decimal ImportoIncassato  { get; set; }  
		public decimal ImportoDaIncassare  { get; set; }  
		public long? BuonoId  { get; set; }  
		public System.DateTime? DataIncasso  { get; set; }  
		/// <summary>
		/// Nothing here compares this flag with ImportoIncassato or ImportoDaIncassare.
		/// </summary>
		public bool IsSaldatoPagamento  { get; set; }  
		public string IngenicoAuthCode { get; set; }  
		public string IngenicoTicket { get; set; }  
		public int? IngenicoTipoCard { get; set; }  
		public string Note  { get; set; }  
		public int? Priorita  { get; set; }  

    }
}

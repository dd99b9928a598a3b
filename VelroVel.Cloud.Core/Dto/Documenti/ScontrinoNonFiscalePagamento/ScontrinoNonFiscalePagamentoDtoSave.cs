/*
 * Serves as the input shape for one payment row, derived from BaseEntityDtoSave, with the same
 * fields as ScontrinoNonFiscalePagamentoDtoIudSave. ScontrinoNonFiscaleDtoSave holds no collection
 * of this type.
 */
using System;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Documenti.ScontrinoNonFiscalePagamento
{
    public class ScontrinoNonFiscalePagamentoDtoSave : BaseEntityDtoSave
    {
		/// <summary>
		/// This is non-nullable, so a row built without a parent id reads 0.
		/// </summary>
		public long ScontrinoNonFiscaleId  { get; set; }  
		public long ModalitaIncassoId  { get; set; }  
		public System.DateTime? DataScadenza  { get; set; }  
		public decimal ImportoIncassato  { get; set; }  
		public decimal ImportoDaIncassare  { get; set; }  
		public long? BuonoId  { get; set; }  
		public System.DateTime? DataIncasso  { get; set; }  
		public bool IsSaldatoPagamento  { get; set; }  
		public string IngenicoAuthCode { get; set; }  
		public string IngenicoTicket { get; set; }  
		public int? IngenicoTipoCard { get; set; }  
		public string Note  { get; set; }  
		public int? Priorita  { get; set; }  

	}
}

/*
 * Carries a contact import request. CodiceLista is marked Required, so DataAnnotations validation
 * rejects a null or empty value. The two subject lists start empty rather than null.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Soggetto;
using VelroVel.Cloud.Core.Dto.Anagrafiche.SoggettoIndirizzo;

namespace VelroVel.Cloud.Core.Dto.SendInBlue
{
	public partial class ImportContactDto
	{
		#region Public Properties

		[Required]
		public string CodiceLista { get; set; }
		public string BackendCurrentUrl { get; set; }
		public long? CouponRegolaId { get; set; }
		public List<SoggettoDto> SoggettiDto { get; set; } = new List<SoggettoDto>();
		public List<SoggettoIndirizzoDto> SoggettiIndirizziDto { get; set; } = new List<SoggettoIndirizzoDto>();

		#endregion
	}
}

/*
 * Pairs a recipient list with one subject. The read model flattens the subject's contact data and
 * its four consent flags, each with an optional start and end date. The save model holds only the
 * two foreign keys.
 */
using VelroVel.Cloud.Core.Dto.Base;
using System;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.ListaDestinatarioDettaglio
{
    public class ListaDestinatarioDettaglioDto : BaseAziendaEntityDto
    {
        public string SoggettoDescrizione { get; set; }
        public string SoggettoEmail { get; set; }
        public string SoggettoTelefono { get; set; }
        public string SoggettoTelefono2 { get; set; }
        public bool SoggettoIsConsensoNotifiche { get; set; }
        /// <summary>
        /// Each consent has a flag plus a nullable start and end date, and nothing here checks that
        /// the start comes before the end or that dates exist when the flag is true.
        /// </summary>
        public DateTime? SoggettoConsensoNotificheDataInizio { get; set; }
        public DateTime? SoggettoConsensoNotificheDataFine { get; set; }
        public bool SoggettoIsConsensoTrattamentoDati { get; set; }
        public DateTime? SoggettoConsensoTrattamentoDatiDataInizio { get; set; }
        public DateTime? SoggettoConsensoTrattamentoDatiDataFine { get; set; }
        public bool SoggettoIsConsensoEmail { get; set; }
        public DateTime? SoggettoConsensoEmailDataInizio { get; set; }
        public DateTime? SoggettoConsensoEmailDataFine { get; set; }
        public bool SoggettoIsConsensoSms { get; set; }
        public DateTime? SoggettoConsensoSmsDataInizio { get; set; }
        public DateTime? SoggettoConsensoSmsDataFine { get; set; }
        public string Codice { get; set; }
        /// <summary>
        /// Both keys are non-nullable longs, so an unset key reads 0.
        /// </summary>
        public long ListaDestinatarioId { get; set; }
        public long SoggettoId { get; set; }
    }

    /// <summary>
    /// Only the list id and subject id can be written. The consent and contact fields of the read
    /// model are not saved through this class.
    /// </summary>
    public class ListaDestinatarioDettaglioDtoSave : Core.Dto.Base.DtoSave.BaseCodiceDtoSave
    {
        public long ListaDestinatarioId { get; set; }
        public long SoggettoId { get; set; }
    }
}

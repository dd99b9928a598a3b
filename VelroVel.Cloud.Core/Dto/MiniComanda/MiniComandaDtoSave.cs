/*
 * Defines the read and save shapes of a mini-comanda header. MiniComandaDto builds on
 * BaseAziendaEntityDto and adds display text for related records next to their ids: the zone, the
 * fattorino's description, name parts and ragione sociale, and the comanda type description.
 * MiniComandaDtoSave builds on BaseEntityDtoSave and carries only the ids and the header's own
 * fields. Apart from those display fields, the two classes list the same properties with the same
 * defaults, so an edit to one usually has to be repeated in the other. The lines of a comanda are
 * held in MiniComandaDettaglioDto, which points back through MiniComandaId.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using System;

namespace VelroVel.Cloud.Core.Dto.MiniComanda
{
    public class MiniComandaDto : BaseAziendaEntityDto
    {
        /// <summary>
        /// This field and the ones below it, down to TipoComandaTypeDescrizione, have no
        /// counterpart in MiniComandaDtoSave.
        /// </summary>
        public string ZonaDescrizione { get; set; }

        public string FattorinoDescrizione { get; set; }

        public string FattorinoNome { get; set; }

        public string FattorinoCognome { get; set; }

        public string FattorinoRagioneSociale { get; set; }

        public string TipoComandaTypeDescrizione { get; set; }

        public long? ZonaId { get; set; }

        public long? FattorinoId { get; set; }

        public DateTime? DataPreparazione { get; set; }

        public DateTime? DataConsegna { get; set; }

        public DateTime? DurataConsegna { get; set; }

        public string Note { get; set; }

        public bool IsConsegnata { get; set; }

        public long? FidelityId { get; set; }

        /// <summary>
        /// Stored as given; nothing in this class sums it from the line prices.
        /// </summary>
        public decimal TotaleDocumento { get; set; }

        public long? ClienteId { get; set; }

        /// <summary>
        /// Cliente_RagioneSociale is a separate field on both DTOs, so a name can be carried even
        /// when ClienteId is null.
        /// </summary>
        public string Cliente_RagioneSociale { get; set; }

        /// <summary>
        /// TipoConsegnaType and TipoComandaType are non-nullable enums, so an unset value is the
        /// enum's zero member rather than null.
        /// </summary>
        public FwkEnumeratori.TipoConsegnaType TipoConsegnaType { get; set; }

        /// <summary>
        /// A plain count set by whoever fills the DTO; nothing here keeps it in step with the
        /// number of MiniComandaDettaglioDto lines.
        /// </summary>
        public int NumeroPietanzeInComanda { get; set; }

        public bool IsPagata { get; set; } = false;

        public bool IsDocumentoEmesso { get; set; } = false;

        public long? OrigineId { get; set; }

        public DateTime? DataProduzione { get; set; }

        public decimal PesoAsporto { get; set; }

        public bool IsComandaEliminata { get; set; }

        public long? TipologiaConsegnaId { get; set; }

        public FwkEnumeratori.TipoComandaType TipoComandaType { get; set; }

        /// <summary>
        /// The asporto address is split across the Indirizzo, Cap, Citta, Provincia, Civico,
        /// Interno, Piano and Scala strings, with TelefonoAsporto alongside; none of them is
        /// validated here.
        /// </summary>
        public string IndirizzoAsporto { get; set; }

        public string TelefonoAsporto { get; set; }

        public long? PosizioneId { get; set; }

        public int? NumeroComanda { get; set; }

        public string CapAsporto { get; set; }

        public string CittaAsporto { get; set; }

        public string ProvinciaAsporto { get; set; }

        public string CivicoAsporto { get; set; }

        public string InternoAsporto { get; set; }

        public string PianoAsporto { get; set; }

        public string ScalaAsporto { get; set; }

        /// <summary>
        /// DataInvio, DataArrivo and the comanda's creation and change times are four separate
        /// nullable timestamps, and the class sets none of them.
        /// </summary>
        public DateTime? DataInvio { get; set; }

        public DateTime? DataArrivo { get; set; }

        public DateTime? DataCreazioneComanda { get; set; }

        public DateTime? DataModificaComanda { get; set; }

        public string TagUtm { get; set; }
    }

    public class MiniComandaDtoSave : BaseEntityDtoSave
    {
        public long? ZonaId { get; set; }

        public long? FattorinoId { get; set; }

        public DateTime? DataPreparazione { get; set; }

        public DateTime? DataConsegna { get; set; }

        public DateTime? DurataConsegna { get; set; }

        public string Note { get; set; }

        public bool IsConsegnata { get; set; }

        public long? FidelityId { get; set; }

        public decimal TotaleDocumento { get; set; }

        public long? ClienteId { get; set; }

        public string Cliente_RagioneSociale { get; set; }

        public FwkEnumeratori.TipoConsegnaType TipoConsegnaType { get; set; }

        public int NumeroPietanzeInComanda { get; set; }

        public bool IsPagata { get; set; } = false;

        public bool IsDocumentoEmesso { get; set; } = false;

        public long? OrigineId { get; set; }

        public DateTime? DataProduzione { get; set; }

        public decimal PesoAsporto { get; set; }

        public bool IsComandaEliminata { get; set; }

        public long? TipologiaConsegnaId { get; set; }

        public FwkEnumeratori.TipoComandaType TipoComandaType { get; set; }

        public string IndirizzoAsporto { get; set; }

        public string TelefonoAsporto { get; set; }

        public long? PosizioneId { get; set; }

        public int? NumeroComanda { get; set; }

        public string CapAsporto { get; set; }

        public string CittaAsporto { get; set; }

        public string ProvinciaAsporto { get; set; }

        public string CivicoAsporto { get; set; }

        public string InternoAsporto { get; set; }

        public string PianoAsporto { get; set; }

        public string ScalaAsporto { get; set; }

        public DateTime? DataInvio { get; set; }

        public DateTime? DataArrivo { get; set; }

        public DateTime? DataCreazioneComanda { get; set; }

        public DateTime? DataModificaComanda { get; set; }

        public string TagUtm { get; set; }
    }
}

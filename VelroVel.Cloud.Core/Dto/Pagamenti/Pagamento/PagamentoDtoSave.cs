/*
 * Defines the read and save shapes of a pagamento. PagamentoDto shows the linked
 * ModalitaIncassoDiRiferimento by its code, description and both spese priority enums. It also
 * carries the pagamento's own flags, excluded months, spese and appoggio bancario type.
 * PagamentoDtoSave carries the same own fields, plus IsEliminato, IsAttivo and IsBloccato, which
 * the read DTO does not declare.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Pagamenti.Pagamento
{
    public class PagamentoDto : BaseAziendaEntityDto
    {
        public string PagamentoAppoggioBancarioTypeDescrizione { get; set; }

        public string ModalitaIncassoDiRiferimentoCodice { get; set; }


        public string ModalitaIncassoDiRiferimentoDescrizione { get; set; }

        public FwkEnumeratori.PrioritaSpeseIncassoPagamentoType ModalitaIncassoDiRiferimentoPrioritaSpeseIncassoPagamentoType { get; set; }

        public FwkEnumeratori.PrioritaSpeseBolloPagamentoType ModalitaIncassoDiRiferimentoPrioritaSpeseBolloPagamentoType { get; set; }

        public string Codice { get; set; }

        public string Descrizione { get; set; }

        public bool IsConsideraInChiusura { get; set; }

        public bool IsMutuabile { get; set; }

        public bool IsVisibileFrontend { get; set; }

        public bool IsVisibileBackend { get; set; }

        /// <summary>
        /// Free text; nothing in the DTO fixes its format or checks which months it names.
        /// </summary>
        public string MesiEsclusi { get; set; }

        public bool IsScadenzaFineMese { get; set; }

        public bool IsConcorreAFido { get; set; }

        public FwkEnumeratori.PagamentoAppoggioBancarioType PagamentoAppoggioBancarioType { get; set; }

        /// <summary>
        /// Nullable, so a pagamento can be handled without a reference modalità incasso.
        /// </summary>
        public long? ModalitaIncassoDiRiferimentoId { get; set; }

        /// <summary>
        /// Both spese fields are nullable, so a value that was never set (null) stays distinct from
        /// an explicit zero.
        /// </summary>
        public decimal? SpeseIncasso { get; set; }

        public decimal? SpeseBollo { get; set; }

        public bool IsSaldaScadenza { get; set; }
    }

    public class PagamentoDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public bool IsEliminato { get; set; }

        public bool IsAttivo { get; set; }

        public bool IsBloccato { get; set; }

        public bool IsConsideraInChiusura { get; set; }

        public bool IsMutuabile { get; set; }

        public bool IsVisibileFrontend { get; set; }

        public bool IsVisibileBackend { get; set; }

        public string MesiEsclusi { get; set; }

        public bool IsScadenzaFineMese { get; set; }

        public bool IsConcorreAFido { get; set; }

        public FwkEnumeratori.PagamentoAppoggioBancarioType PagamentoAppoggioBancarioType { get; set; }

        public long? ModalitaIncassoDiRiferimentoId { get; set; }

        public decimal? SpeseIncasso { get; set; }

        public decimal? SpeseBollo { get; set; }

        public bool IsSaldaScadenza { get; set; }
    }
}

/*
 * Carries a Buono record: Codice, Descrizione, an amount with tax, optional supplier and tax ids,
 * a discount held as text, a BuonoType and an optional validity window, plus three display
 * strings.
 */
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Buono
{
    public class BuonoDto : BaseAziendaEntityDto
    {

        public string SoggettoFornitoreBuonoDescrizione { get; set; }

        public string ImpostaDescrizione { get; set; }

        public string BuonoTypeDescrizione { get; set; }

        public string Codice { get; set; }

        public string Descrizione { get; set; }

        public decimal ImportoConImposta { get; set; }

        public long? SoggettoFornitoreBuonoId { get; set; }

        public long? ImpostaId { get; set; }

        public string Sconto { get; set; }

        /// <summary>
        /// BuonoType is a non-nullable enum, so an unset value reads as the enum's zero member.
        /// </summary>
        public BuonoType BuonoType { get; set; }

        /// <summary>
        /// Both validity dates are nullable, so either bound can be absent independently.
        /// </summary>
        public DateTime? DataInizioValidita { get; set; }

        public DateTime? DataFineValidita { get; set; }

    }
}

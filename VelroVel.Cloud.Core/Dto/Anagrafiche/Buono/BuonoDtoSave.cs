/*
 * Save shape for a Buono: the Codice/Descrizione base plus the same amount, ids, Sconto text,
 * BuonoType and validity dates as BuonoDto, without its three display strings.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Buono{
	public class BuonoDtoSave : BaseCodiceDescrizioneDtoSave
    {   


        public decimal ImportoConImposta { get; set; }

        public long? SoggettoFornitoreBuonoId { get; set; }
        
        public long? ImpostaId { get; set; }

        /// <summary>
        /// Sconto is a plain string; nothing here parses or checks its content.
        /// </summary>
        public string Sconto { get; set; }

        public BuonoType BuonoType { get; set; }

        public DateTime? DataInizioValidita { get; set; }

        public DateTime? DataFineValidita { get; set; }


	}
}

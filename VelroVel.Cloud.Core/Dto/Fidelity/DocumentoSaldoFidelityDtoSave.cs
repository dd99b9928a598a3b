/*
 * A document's currency plus its rows, and the constructor starts the row list empty. ValutaId is
 * Required, but as a long an omitted value passes as 0.
 */
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Dto.Fidelity
{
    public class DocumentoSaldoFidelityDtoSave
    {
        public DocumentoSaldoFidelityDtoSave()
        {
            this.DocumentoDettagliDtoSave = new List<DocumentoDettaglioSaldoFidelityDtoSave>();
        }

        [Required]
        public long ValutaId { get; set; }
        
        public List<DocumentoDettaglioSaldoFidelityDtoSave> DocumentoDettagliDtoSave { get; set; }
    }
}

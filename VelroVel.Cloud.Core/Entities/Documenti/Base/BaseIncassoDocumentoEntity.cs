/*
 * Records one incasso with its date and amount. It references a ModalitaIncasso, a Valuta and a
 * ValutaGiornale, each held as a navigation property beside a non-nullable long id. None of these
 * navigation properties is virtual, so a subclass cannot override them.
 */
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Pagamenti;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Documenti.Fattura;

namespace VelroVel.Cloud.Core.Entities.Documenti.Base
{
    public class BaseIncassoDocumentoEntity : BaseAziendaEntity
    {
        public DateTime DataIncasso { get; set; }
        public decimal ImportoConImposta { get; set; }
        public ModalitaIncasso ModalitaIncasso { get; set; }
        public long ModalitaIncassoId { get; set; }

        public Valuta Valuta { get; set; }
        public long ValutaId { get; set; }

        public ValutaGiornale ValutaGiornale { get; set; }
        public long ValutaGiornaleId { get; set; }
    }
}

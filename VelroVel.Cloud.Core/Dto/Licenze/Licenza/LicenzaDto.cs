/*
 * Models a licence as a header with nature type, code, description, TipoSoftwareId and SoggettoId
 * that owns a collection of detail rows. Read and save classes each hold their own detail DTO
 * type, so a licence and its details move as one graph.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using VelroVel.Cloud.Core.Dto.Licenze.LicenzaDettaglio;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Dto.Licenze.Licenza
{
    public class LicenzaDto : BaseAziendaEntityDto
    {
        public LicenzaNaturaType LicenzaNaturaType { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public long TipoSoftwareId { get; set; }
        public long SoggettoId { get; set; }

        public virtual ICollection<LicenzaDettaglioDto> LicenzeDettagliDto { get; set; }

        public LicenzaDto()
        {
            // Starts as an empty HashSet, so the collection is not null after construction; adding
            // a detail the set already holds by its equality comparison leaves it unchanged.
            LicenzeDettagliDto = new HashSet<LicenzaDettaglioDto>();
        }
    }

    public class LicenzaDtoSave : BaseCodiceDescrizioneDtoSave
    { 
        public LicenzaNaturaType LicenzaNaturaType { get; set; }
        public long TipoSoftwareId { get; set; }
        public long SoggettoId { get; set; }

        public virtual ICollection<LicenzaDettaglioDtoSave> LicenzeDettagliDtoSave { get; set; }

        public LicenzaDtoSave()
        {
            // Same empty HashSet start as the read class, so details can be added straight away.
            LicenzeDettagliDtoSave = new HashSet<LicenzaDettaglioDtoSave>();
        }
    }
}

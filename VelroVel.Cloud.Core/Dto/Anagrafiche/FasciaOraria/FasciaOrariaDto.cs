/*
 * Pairs a read shape for a FasciaOraria, with its own Codice, Descrizione and nullable OraDa and
 * OraA, with a save shape that declares only the two times.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using System;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.FasciaOraria
{
    public class FasciaOrariaDto : BaseAziendaEntityDto
    {
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public DateTime? OraDa { get; set; }
        public DateTime? OraA { get; set; }
    }

    public class FasciaOrariaDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public DateTime? OraDa { get; set; }
        public DateTime? OraA { get; set; }
    }
}
